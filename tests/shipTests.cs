/*
 * Checks the ship side of the game by playing text commands and reading what they show. It covers
 * part buying, grids, weapon reload and split volleys, shot flight and lifetime, and what
 * collisions and ageing leave behind. Each test plays into the scene inherited from played, counts
 * clones by exact name, and reads volley headings through turns. The number passed to frames is
 * part of each check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The ship editor, the weapons, the shots, the asteroids and their particles.</summary>
public class shipTests : played
{
	/// <summary>
	/// Rounds the z turns of all objects with this name to whole degrees and sorts them, so a
	/// volley compares the same whatever its spawn order. Unity gives these angles in 0 to 360, so
	/// a shot turned -6 degrees reads 354.
	/// </summary>
	static float[] turns(string name)
	{
		return Scene.objects.Where(o => o.name == name).Select(o => (float)System.Math.Round(o.transform.rotation.eulerAngles.z)).OrderBy(z => z).ToArray();
	}

	[Fact]
	public void partsAreBoughtAndSelected()
	{
		Assert.Equal("bodiesLevel1Menu active at 0,0,0 turn 0", run("frames; show bodiesLevel1Menu"));
		Assert.Equal("enginesButtonBuy active at -1,4,-0.1 turn 0", run("click enginesButton; show enginesButtonBuy"));
		// Kascade falling from 1200 to 200 prices the engines at 1000. Selecting level 2 then
		// replaces the level 1 bodies menu with the level 2 engines menu.
		run("set player.Kascade 1200; click enginesButtonBuy; set player.selectedLevel 2; frames");
		Assert.Equal("200\nenginesButtonBuy inactive at -1,4,-0.1 turn 0\npartIndicator active at -1,4,0 turn 0\nenginesLevel2Menu active at 0,0,0 turn 0\nbodiesLevel1Menu inactive at 0,0,0 turn 0",
			run("get player.Kascade; show enginesButtonBuy; show partIndicator; show enginesLevel2Menu; show bodiesLevel1Menu"));
		Assert.Equal("enginesLevel2Menu inactive at 0,0,0 turn 0\nbodiesLevel2Menu active at 0,0,0 turn 0", run("click bodiesButton; frames; show enginesLevel2Menu; show bodiesLevel2Menu"));
	}

	[Fact]
	public void theBuyPromptTimesOutAndNeedsTheMoney()
	{
		Assert.Equal("wingsBuyPeriod active at 0,0,0 turn 0 scale 10.6,1,1", run("set player.Kascade 999; click wingsButton; frames 15; click wingsButtonBuy; show wingsBuyPeriod"));
		// At 999 Kascade the money and purchasedWings stay unchanged. Counted from the wings tab
		// click, the buy button is still up after 29 frames and gone after 31.
		Assert.Equal("999\n0\nwingsButtonBuy active at 1,4,-0.1 turn 0", run("frames 14; get player.Kascade; get partMenuButtons.purchasedWings; show wingsButtonBuy"));
		Assert.Equal("wingsButtonBuy inactive at 1,4,-0.1 turn 0", run("frames 2; show wingsButtonBuy"));
		Assert.StartsWith("wingsBuyPeriod inactive", run("show wingsBuyPeriod"));
	}

	[Fact]
	public void gridsShowByLevelAndHideUnderAShipEdge()
	{
		Assert.Equal("level2Grid inactive at 0,0,0 turn 0\nlevel3Grid active at 0,0,0 turn 0", run("set player.level3Bought 1; frames; show level2Grid; show level3Grid"));
		run("spawn shipEdge");
		Assert.Equal("gridTile inactive at 0,0,0 turn 0", run("enter gridTile shipEdge(Clone); show gridTile"));
	}

	[Fact]
	public void theGunFiresEachTimeTheBarReloads()
	{
		// After the shot the bar reads 0, still reads 0 two frames later and reads 1 on the third,
		// so at fire rate 0.25 the reload spans three frames here.
		run("set itemStorage.energyEquip 1; set projectileSpawn.energyFireRate 0.25; press Fire; frames; release Fire");
		Assert.Equal("0", run("get statusBarScale.energyReloaded"));
		Assert.Equal(1, count("energyShot(Clone)"));
		Assert.Equal("0", run("frames 2; get statusBarScale.energyReloaded"));
		Assert.Equal("1", run("frames; get statusBarScale.energyReloaded"));
		run("set itemStorage.missileEquip 1; press Fire; frames");	// both weapons fire, each on its own reload
		Assert.Equal(2, count("energyShot(Clone)"));
		Assert.Equal(1, count("missileShot(Clone)"));
	}

	[Fact]
	public void splitLevelsFanTheirShotsBySpread()
	{
		// Split 1 with spread 3 gives two shots at +6 and -6 degrees and no centre shot. After
		// both are destroyed, split 2 adds a centre shot at 0.
		run("set itemStorage.energyEquip 1; set projectileSpawn.energySpread 3; set projectileSpawn.energySplit 1; press Fire; frames");
		Assert.Equal(new float[] { 6, 354 }, turns("energyShot(Clone)"));
		run("destroy energyShot(Clone); destroy energyShot(Clone); set projectileSpawn.energySplit 2; frames");
		Assert.Equal(new float[] { 0, 6, 354 }, turns("energyShot(Clone)"));
		run("set itemStorage.energyEquip 0; set itemStorage.missileEquip 1; set projectileSpawn.missileSplit 4; set projectileSpawn.missileSpread 1; frames");
		// Split 4 with spread 1 gives 0, ±8 and ±24 degrees. Fire is still held, yet three more
		// frames at split 3 add no missile, so the five counted are one volley.
		Assert.Equal(new float[] { 0, 8, 24, 336, 352 }, turns("missileShot(Clone)"));
		run("set projectileSpawn.missileSplit 3; frames 3");
		Assert.Equal(5, count("missileShot(Clone)"));
	}

	[Fact]
	public void shotsFlyTheirHeadingAndBreakOnAsteroids()
	{
		run("set itemStorage.energyEquip 1; set projectileSpawn.energySpread 3; set projectileSpawn.energySplit 1; press Fire; frames; release Fire");
		Scene.objects.Find(o => o.name == "ship").transform.rotation = Quaternion.Euler(0, 0, 90);	// a shot in flight keeps its heading
		run("frames");
		Assert.Equal("energyShot(Clone) active at -9.9,0.99,0 turn 354\nenergyShot(Clone) active at -10.1,0.99,0 turn 6", run("show energyShot(Clone)"));
		run("frames 18");
		Assert.Equal(2, count("energyShot(Clone)"));
		// Both fired shots are gone by this count. The spawned shot survives touching the ship,
		// but not the asteroid, which also disappears and leaves dust and particles.
		run("frames; spawn energyShot; spawn smallAsteroid; enter energyShot(Clone) ship");
		Assert.Equal(1, count("energyShot(Clone)"));
		run("enter energyShot(Clone) smallAsteroid(Clone)");
		Assert.Equal(new[] { 0, 51, 11, 0 }, new[] { count("energyShot(Clone)"), count("weaponDust(Clone)"), count("weaponParticle(Clone)"), count("smallAsteroid(Clone)") });
	}

	[Fact]
	public void aShotAddsTheShipsSpeedByItsAlignment()
	{
		// Speed 2 and speedVector 0,5 stay fixed. The shot moves 2, then 1.5, then 1 along y per
		// frame as playerDirection goes from its start to 90 and then 180.
		run("set player.Speed 2; set player.speedVector 0,5; spawn energyShot");
		Assert.Equal("energyShot(Clone) active at 0,2,0 turn 0", run("frames; show energyShot(Clone)"));
		Assert.Equal("energyShot(Clone) active at 0,3.5,0 turn 0", run("set player.playerDirection 90; frames; show energyShot(Clone)"));
		Assert.Equal("energyShot(Clone) active at 0,4.5,0 turn 0", run("set player.playerDirection 180; frames; show energyShot(Clone)"));
	}

	[Fact]
	public void asteroidsBreakAndTakeALostShipWithThem()
	{
		run("spawn smallAsteroid; spawn mediumAsteroid; enter smallAsteroid(Clone) ship");
		Assert.Equal(new[] { 0, 51 }, new[] { count("smallAsteroid(Clone)"), count("dust(Clone)") });
		Assert.Equal(0, count("shipPiece0(Clone)"));
		// At currentHealth 0 the hit leaves 201 shipPiece0 clones, where the healthy ship left
		// none.
		run("set player.currentHealth 0; enter mediumAsteroid(Clone) ship");
		Assert.Equal(201, count("shipPiece0(Clone)"));
		// Pieces 1 to 9 are checked only by the totals of the bands 1 to 3, 4 to 6 and 7 to 9.
		foreach (int band in new[] { 2, 5, 8 })
			Assert.InRange(count("shipPiece" + (band - 1) + "(Clone)") + count("shipPiece" + band + "(Clone)") + count("shipPiece" + (band + 1) + "(Clone)"), 1, 50);
	}

	[Fact]
	public void debrisCountsFollowTheAsteroidsSize()
	{
		int band(int slot) { return count("debris" + slot + "(Clone)") + count("debris" + (slot + 1) + "(Clone)") + count("debris" + (slot + 2) + "(Clone)"); }
		var sizes = new (string name, string dust, int[] least, int[] most)[]
		{
			("smallAsteroid", "dust", new[] { 3, 0, 0 }, new[] { 8, 0, 0 }),
			("mediumAsteroid", "dust", new[] { 3, 3, 0 }, new[] { 4, 4, 0 }),
			("largeAsteroid", "dustLarge", new[] { 3, 2, 2 }, new[] { 4, 3, 3 }),
			("asteroidPiece3", "dust", new[] { 2, 0, 0 }, new[] { 4, 0, 0 }),
			("asteroidPieceLarge2", "dust", new[] { 3, 2, 0 }, new[] { 6, 3, 0 }),
		};
		foreach (var size in sizes)
		{
			// Uses fresh.command because run would play into game. The exact 51 asserted on each
			// pass needs the clones of earlier sizes to be gone from Scene.objects.
			var fresh = new scene();
			fresh.command("spawn " + size.name);
			fresh.command("enter " + size.name + "(Clone) foundryRing1");
			Assert.Equal(51, count(size.dust + "(Clone)"));
			for (int i = 0; i < 3; i++) Assert.InRange(band(1 + 3 * i), size.least[i], size.most[i]);
		}
	}

	[Fact]
	public void particlesArePushedAndLiveByTheirTag()
	{
		run("spawn shipPiece0; spawn weaponParticle; spawn dust; spawn dustLarge; spawn debris1; spawn debris3; frames");
		foreach (var name in new[] { "shipPiece0", "weaponParticle", "dust", "dustLarge", "debris1", "debris3" })
			Assert.True(((Rigidbody2D)Scene.objects.Find(o => o.name == name + "(Clone)").GetComponent(typeof(Rigidbody2D))).velocity.y > 0, name);
		run("frames 10");
		// Counting from spawn, weaponParticle is gone by frame 11 and dustLarge by frame 21.
		// shipPiece0 and dust are gone by frame 42, while both debris kinds remain.
		Assert.Equal(new[] { 0, 1, 1 }, new[] { count("weaponParticle(Clone)"), count("dust(Clone)"), count("dustLarge(Clone)") });
		run("frames 10");
		Assert.Equal(0, count("dustLarge(Clone)"));
		run("frames 21");
		Assert.Equal(new[] { 0, 0, 1, 1 }, new[] { count("shipPiece0(Clone)"), count("dust(Clone)"), count("debris1(Clone)"), count("debris3(Clone)") });
	}
}
