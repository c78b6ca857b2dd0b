using UnityEngine;
using Xunit;

public class shipTests
{
	static GameObject ship()
	{
		new scene();
		Scene.clear();
		player.Kascade = 80; player.HealthBonus = 0; player.currentHealth = 100; player.HullBonus = 0; player.currentHull = 0;
		var ship = new GameObject("ship") { tag = "shipPart" };
		ship.AddComponent<player>();
		ship.AddComponent<playerMovement>();
		ship.AddComponent<Rigidbody2D>();
		ship.AddComponent<Collider2D>();
		return ship;
	}

	[Fact]
	public void shotWaitsForReload()
	{
		var ship = shipTests.ship();
		var spawn = new GameObject("gun").AddComponent<projectileSpawn>();
		spawn.PlayerObject = ship;
		spawn.barScalerObject = new GameObject("barScaler");
		spawn.barScalerObject.AddComponent<statusBarScale>();
		spawn.bottomGUI = new GameObject("bottomGUI");
		spawn.bottomGUI.AddComponent<itemStorage>();
		projectileSpawn.EnergyWeapon = new GameObject("energyShot", true);
		projectileSpawn.energyFireRate = 0.25f;
		itemStorage.energyEquip = 1;
		statusBarScale.energyReloaded = 1;
		Input.held.Add("Fire");
		Scene.step(0.1f);
		Assert.Equal(0, statusBarScale.energyReloaded);
		Assert.NotNull(Scene.objects.Find(o => o.name == "energyShot(Clone)"));
		Input.held.Remove("Fire");
		Scene.step(0.1f);
		Assert.Equal(0, statusBarScale.energyReloaded);
		Scene.step(0.1f);
		Assert.Equal(1, statusBarScale.energyReloaded);
	}
}
