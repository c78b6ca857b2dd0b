/*
 * Plays the foundry and the store through text commands and checks money, stats, menus and
 * repairs. played gives each test its own scene in game. Its run method splits a command string at
 * ';', plays the pieces in order and joins the non-empty results with newlines, and count searches
 * the static Scene.objects by exact name. Scene.objects and itemStorage are static and the tests
 * write to them, so parallel test runs are turned off.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new start of the game, played through the start program's scene and commands.</summary>
public abstract class played
{
	protected readonly scene game = new scene();

	/// <summary>Plays commands split at ';' and returns what they show, a line each.</summary>
	protected string run(string commands)
	{
		// Commands with no output, such as set, click or frames, drop out. For example, 'get
		// player.Kascade; frames; show store' yields two lines.
		return string.Join("\n", commands.Split(';').Select(game.command).Where(shown => shown.Length > 0));
	}

	protected static int count(string name)
	{
		// Names must match exactly, so clones are asked for with their (Clone) suffix.
		return Scene.objects.Count(o => o.name == name);
	}
}

/// <summary>The foundry and store jobs.</summary>
public class storeTests : played
{

	[Fact]
	public void dockingOpensTheMenuAndSlowsTheShip()
	{
		// Entering foundryCenter opens the foundry menu and hides the locator. One frame later the
		// ship's drag is 1, and leaving resets it to 0.
		Assert.Equal("foundryMenu active at 0,0,0 turn 0\nfoundryLocator inactive at 0,0,0 turn 0", run("enter ship foundryCenter; show foundryMenu; show foundryLocator"));
		Assert.EndsWith("drag 1", run("frames; show ship"));
		run("enter ship foundryInnerCollider; click storeButton; click sellOreButton");
		Assert.Equal("store active at 0,0,0 turn 0", run("show store"));
		run("exit ship foundryInnerCollider; exit ship foundryCenter; frames");
		Assert.Equal("store inactive at 0,0,0 turn 0\nfoundryMenu inactive at 0,0,0 turn 0\nfoundryOreMenu inactive at 0,0,0 turn 0\nfoundryLocator active at 0,0,0 turn 270",
			run("show store; show foundryMenu; show foundryOreMenu; show foundryLocator"));
		Assert.EndsWith("drag 0", run("show ship"));
	}

	[Fact]
	public void theFoundryTurns()
	{
		Assert.Equal("foundryCenter active at 0,0,0 turn 0 velocity 0,0 spin 2 drag 0\nfoundryRing1 active at 0,0,0 turn 0 velocity 0,0 spin -3 drag 0",
			run("frames; show foundryCenter; show foundryRing1"));
	}

	[Fact]
	public void theLocatorPointsAtTheFoundryUntilTheShipIsLost()
	{
		Assert.Equal("foundryLocator active at 0,0,0 turn 270", run("frames; show foundryLocator"));
		Assert.Equal("foundryLocator active at 0,-2,0 turn 270", run("destroy ship; frames; show foundryLocator"));
	}

	[Fact]
	public void theFoundryMenuOpensTheStoreOnlyInsideTheInnerCollider()
	{
		// Outside foundryInnerCollider the store button leaves the store shut. Inside, it opens
		// the store and hides largeMenu.
		Assert.Equal("store inactive at 0,0,0 turn 0", run("click storeButton; show store"));
		Assert.Equal("store active at 0,0,0 turn 0\nlargeMenu inactive at 0,0,0 turn 0", run("enter ship foundryInnerCollider; click storeButton; show store; show largeMenu"));
		Assert.Equal("store inactive at 0,0,0 turn 0", run("click storeCloseButton; show store"));
		Assert.Equal("foundryOreMenu active at 0,0,0 turn 0", run("click sellOreButton; show foundryOreMenu"));
		Assert.Equal("foundryOreMenu inactive at 0,0,0 turn 0", run("click oreBack; show foundryOreMenu"));
	}

	[Fact]
	public void sellingOre()
	{
		// Selling 3 gold and 2 copper yields 32 and empties the hold. Two single fluorite sells
		// then add 1000, 500 each, taking Fluorite from 2 to 0.
		Assert.Equal("32\n0", run("set player.Gold 3; set player.Copper 2; set player.heldOre 5; click sellAllButton; get player.Kascade; get player.heldOre"));
		Assert.Equal("1032\n0\n0", run("set player.Fluorite 2; set player.heldOre 2; click fluoriteOneButton; click fluoriteOneButton; get player.Kascade; get player.Fluorite; get player.heldOre"));
	}

	[Fact]
	public void singleSellsOnAnEmptyHoldDoNothing()
	{
		// With nothing held, every single-sell button leaves Kascade and heldOre at 0.
		foreach (var ore in new[] { "copper", "silver", "gold", "diamond", "uranium", "silicon", "crystal", "magnesium", "fluorite" }) run("click " + ore + "OneButton");
		Assert.Equal("0\n0", run("get player.Kascade; get player.heldOre"));
	}

	[Fact]
	public void storeTabsShowTheirPageAndClosingHidesThem()
	{
		run("click shipUpgradesButton; frames; click weaponShopButton; frames 2");
		Assert.Equal("weaponShopActive active at 0,0,0 turn 0\nweaponShop active at 0,0,0 turn 0\nshipUpgradesActive inactive at 0,0,0 turn 0\nshipUpgrades inactive at 0,0,0 turn 0",
			run("show weaponShopActive; show weaponShop; show shipUpgradesActive; show shipUpgrades"));
		// Closing the store also hides the upgrades page and the hull repair page opened from it.
		run("click shipUpgradesButton; frames 2; enter ship foundryInnerCollider; click storeButton; click shipRepairHullButton; click storeCloseButton");
		Assert.Equal("shipUpgradesActive inactive at 0,0,0 turn 0\nshipUpgrades inactive at 0,0,0 turn 0\nhullRepair inactive at 0,0,0 turn 0",
			run("show shipUpgradesActive; show shipUpgrades; show hullRepair"));
	}

	[Fact]
	public void shipLevelsNeedBuying()
	{
		// An unbought level keeps selectedLevel at 1 and shows the buy prompt. The x of
		// levelIndicator follows the selected level.
		Assert.Equal("1\nlevelBuy active at 0,0,0 turn 0", run("click level3Button; get player.selectedLevel; show levelBuy"));
		Assert.Equal("2\nlevelIndicator active at 2,0,0 turn 0", run("set player.level2Bought 1; click level2Button; get player.selectedLevel; show levelIndicator"));
		Assert.Equal("1\nlevelIndicator active at 1,0,0 turn 0", run("click level1Button; get player.selectedLevel; show levelIndicator"));
	}

	[Fact]
	public void upgradesBuyAndRefundSteps()
	{
		// A health step costs 80 and raises total and current health to 150. A shield step bought
		// and then returned nets -40, which is half the 80 price. The health refund brings Kascade
		// back to 920 and total health back to 100.
		Assert.Equal("920\n150\n150", run("set player.Kascade 1000; click healthIncrement; frames; get player.Kascade; get player.totalHealth; get player.currentHealth"));
		Assert.Equal("880\n0\n0", run("click shieldIncrement; click shieldDecrement; frames; get player.Kascade; get player.totalShield; get player.currentShield"));
		Assert.Equal("920\n100", run("click healthDecrement; frames; get player.Kascade; get player.totalHealth"));
	}

	[Fact]
	public void upgradePricesRiseByTierAndNeedTheirLevel()
	{
		// Step prices follow the current bonus: 80 from bonus 3, 200 from bonus 4 once level 2 is
		// bought, and 500 from bonus 10 once level 3 is bought. Without the needed level, at bonus
		// 20, or with too little money, a click changes nothing.
		Assert.Equal("920", run("set player.Kascade 1000; set player.AttackBonus 3; click attackIncrement; get player.Kascade"));
		Assert.Equal("920\n4", run("click attackIncrement; get player.Kascade; get player.AttackBonus"));
		Assert.Equal("720", run("set player.level2Bought 1; click attackIncrement; get player.Kascade"));
		Assert.Equal("720", run("set player.AttackBonus 10; click attackIncrement; get player.Kascade"));
		Assert.Equal("220", run("set player.level3Bought 1; click attackIncrement; get player.Kascade"));
		Assert.Equal("220\n20", run("set player.AttackBonus 20; click attackIncrement; get player.Kascade; get player.AttackBonus"));
		Assert.Equal("20\n1", run("set player.Kascade 20; set player.AttackBonus 1; click attackIncrement; get player.Kascade; get player.AttackBonus"));
	}

	[Fact]
	public void refundsAreHalfTheStepAndKeepTheShipAlive()
	{
		// A step refunds half the price of the tier it leaves: 250 from bonus 20 and 100 from
		// bonus 10. From bonus 4 down to 0 each step refunds 40, and the fifth click adds nothing,
		// so 350 plus 160 makes 510.
		Assert.Equal("250\n19", run("set player.CargoBonus 20; click cargoDecrement; get player.Kascade; get player.CargoBonus"));
		Assert.Equal("350", run("set player.CargoBonus 10; click cargoDecrement; get player.Kascade"));
		Assert.Equal("510\n0", run("set player.CargoBonus 4; click cargoDecrement; click cargoDecrement; click cargoDecrement; click cargoDecrement; click cargoDecrement; get player.Kascade; get player.CargoBonus"));
		// Dropping the health step leaves current health at 1 rather than 0, while hull can reach
		// 0.
		Assert.Equal("1", run("set player.HealthBonus 1; set player.currentHealth 30; click healthDecrement; get player.currentHealth"));
		Assert.Equal("0", run("set player.HullBonus 1; click hullDecrement; get player.currentHull"));
	}

	[Fact]
	public void repairsChargeForWhatIsMissing()
	{
		Assert.Equal("healthRepair active at 0,0,0 turn 0", run("click shipRepairHealthButton; show healthRepair"));
		Assert.Equal("healthRepair inactive at 0,0,0 turn 0", run("click shipRepairHealthBackButton; show healthRepair"));
		run("set player.Kascade 1000; set player.HealthBonus 2; set player.currentHealth 50; set player.HullBonus 3; set player.ShieldBonus 2; frames");
		// Prices are per missing point: 150 health points at 1 each, 3 hull points at 50 each, and
		// 2 shield points at 50 each. The later repair-all click pays 100 for 2 hull and 100 for 2
		// shield, taking Kascade from 800 to 600.
		Assert.Equal("150\n150\n100", run("get player.repairHealthPrice; get player.repairHullPrice; get player.repairShieldPrice"));
		Assert.Equal("950\n100", run("click shipRepair50HealthButton; get player.Kascade; get player.currentHealth"));
		Assert.Equal("900\n1", run("click shipRepair1HullButton; get player.Kascade; get player.currentHull"));
		Assert.Equal("800\n200", run("frames; click shipRepairAllHealthButton; get player.Kascade; get player.currentHealth"));
		Assert.Equal("600\n3\n2", run("frames; click shipRepairAllButton; get player.Kascade; get player.currentHull; get player.currentShield"));
	}

	[Fact]
	public void repairsStopAtTheMaximum()
	{
		// At full stats nothing is charged. From health 90, the 50-point repair still takes 50
		// while health stops at 100.
		Assert.Equal("1000\n100\n0\n0", run("set player.Kascade 1000; frames; click shipRepairAllButton; click shipRepair50HealthButton; click shipRepair1HullButton; click shipRepair1ShieldButton; get player.Kascade; get player.currentHealth; get player.currentHull; get player.currentShield"));
		Assert.Equal("950\n100", run("set player.currentHealth 90; click shipRepair50HealthButton; get player.Kascade; get player.currentHealth"));
		// At the hull maximum of 1, the second hull repair costs nothing.
		Assert.Equal("900\n1", run("set player.HullBonus 1; frames; click shipRepair1HullButton; click shipRepair1HullButton; get player.Kascade; get player.currentHull"));
	}

	[Fact]
	public void theHudShowsStatsMoneyOreAndRepairPrice()
	{
		run("set player.Kascade 1234; set player.Gold 7; set player.Crystal 12; set player.HealthBonus 1; set player.HullBonus 3; click shipUpgradesButton; frames");
		string[] labels = run("gui").Split('\n');
		// Labels read 'x,y text'. The first nine are stats, showing 150 health and 3 hull from the
		// bonuses, followed by 1234 Kascade, and gold is padded to two digits as 07.
		Assert.Equal(new[] { "725,279 150", "725,293 0", "725,307 0", "725,321 0", "725,349 3", "725,363 0", "725,377 0", "725,391 0", "164,575 1234" }, labels.Take(9));
		Assert.Contains("468,560 07", labels);
		Assert.Contains("560,547 12", labels);
		// The last label, 200, matches 50 missing health points at 1 each plus 3 hull points at 50
		// each.
		Assert.Equal("466,177 200", labels.Last());
	}

	[Fact]
	public void itemSlotsAreClearedOnLoadAndOpenSlotFindsTheFirstEmpty()
	{
		itemStorage.itemArray[0] = 5;
		itemStorage.energyEquip = 1;
		// Building a scene resets the static slots to eight zeros and sets energyEquip to 0.
		// openSlot then returns 2, the first zero after the filled slots 0 and 1.
		var loaded = new scene();
		Assert.Equal(new int[8], itemStorage.itemArray);
		Assert.Equal(0, itemStorage.energyEquip);
		itemStorage.itemArray[0] = 5;
		itemStorage.itemArray[1] = 2;
		var slots = (itemStorage)Scene.objects.Find(o => o.name == "bottomGUI").GetComponent(typeof(itemStorage));
		Assert.Equal(2, slots.openSlot());
	}
}
