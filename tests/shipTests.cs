using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class shipTests
{
	static GameObject ship()
	{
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
	public void upgradeRaisesTotalAndRepairPricesFollowDamage()
	{
		var ship = shipTests.ship();
		var button = new GameObject("healthIncrement");
		button.AddComponent<shipUpgradeButtons>().PlayerObject = ship;
		Scene.send(button, "OnMouseDown");
		Scene.step(0.1f);
		Assert.Equal(150, player.totalHealth);
		player.currentHealth = 120;
		player.HullBonus = 2;
		Scene.step(0.1f);
		Assert.Equal(30, player.repairHealthPrice);
		Assert.Equal(100, player.repairHullPrice);
	}

	[Fact]
	public void dockingSlowsTheShip()
	{
		var ship = shipTests.ship();
		var center = new GameObject("foundryCenter");
		center.AddComponent<Rigidbody2D>();
		var dock = center.AddComponent<foundry>();
		dock.foundryMenuObject = dock.foundryOreMenuObject = dock.foundryLocatorObject = new GameObject("menu");
		var body = (Rigidbody2D)ship.GetComponent(typeof(Rigidbody2D));
		Scene.send(center, "OnTriggerEnter2D", ship.GetComponent(typeof(Collider2D)));
		Scene.step(0.1f);
		Assert.Equal(1, body.drag);
		Scene.send(center, "OnTriggerExit2D", ship.GetComponent(typeof(Collider2D)));
		Scene.step(0.1f);
		Assert.Equal(0, body.drag);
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
