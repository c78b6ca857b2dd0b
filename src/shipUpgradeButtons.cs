/*
 * One script serves every stat up/down button and every repair button in the upgrade menu,
 * choosing its behavior by the GameObject's name. Start fixes whether the button raises or lowers
 * a stat. A click reads the named bonus from player, charges or refunds Kascade by tier, then
 * applies the change and adjusts the matching current value. Repair names then open or close their
 * submenu or buy repairs, each only while that current value is below its total. All state is in
 * static player fields, so every button shares one pool of currency and stats.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public  class shipUpgradeButtons : MonoBehaviour
{
	public  GameObject PlayerObject;
	private  player playerScript;
	public  GameObject tempMenuObject;
	private  int localStat;
	/// <summary>
	/// Names matching neither list leave this at its default 0, so repair buttons take the down
	/// path, but with localStat still 0 no down tier applies.
	/// </summary>
	private  int buttonDirection;				// 0 = down,   1 = up

	public  void Start()
	{
		playerScript = (player) PlayerObject.GetComponent(typeof(player));

		// determining button stat and up/down
		if ( name == "healthIncrement" || name == "shieldIncrement" || name == "attackIncrement" || name == "mobilityIncrement" || name == "hullIncrement" || name == "speedIncrement" || name == "cargoIncrement" || name == "firerateIncrement" ) {
			buttonDirection = 1;		// if up
		}
		if ( name == "healthDecrement" || name == "shieldDecrement" || name == "attackDecrement" || name == "mobilityDecrement" || name == "hullDecrement" || name == "speedDecrement" || name == "cargoDecrement" || name == "firerateDecrement" ) {
			buttonDirection = 0;		// if down
		}

	}

	/// <summary>
	/// Returning IEnumerator makes Unity run the click as a coroutine, which lets the shield branch
	/// wait a frame mid-click.
	/// </summary>
	public  IEnumerator OnMouseDown()
	{
		int bought = 0;		// if purchase is successful

		if ( name == "healthIncrement" || name == "healthDecrement" )
		{
			localStat = player.HealthBonus;
		}
		if ( name == "shieldIncrement" || name == "shieldDecrement" )
		{
			localStat = player.ShieldBonus;
		}
		if ( name == "attackIncrement" || name == "attackDecrement" )
		{
			localStat = player.AttackBonus;
		}
		if ( name == "mobilityIncrement" || name == "mobilityDecrement" )
		{
			localStat = player.MobilityBonus;
		}
		if ( name == "hullIncrement" || name == "hullDecrement" )
		{
			localStat = player.HullBonus;
		}
		if ( name == "speedIncrement" || name == "speedDecrement" )
		{
			localStat = player.SpeedBonus;
		}
		if ( name == "cargoIncrement" || name == "cargoDecrement" )
		{
			localStat = player.CargoBonus;
		}
		if ( name == "firerateIncrement" || name == "firerateDecrement" )
		{
			localStat = player.FireRateBonus;
		}

		// Up tiers: below 4 costs 80; 4 to 9 costs 200 and needs level 2; 10 to 19 costs 500 and
		// needs level 3; at 20 or more nothing is bought. E.g. a bonus of 7 with level 2 bought
		// and 250 Kascade leaves 50 and raises it to 8.
		if ( buttonDirection == 1 )			// if the button is an up button
		{
			if ( localStat < 4 )		// if the value would be less than 4
			{
				if ( player.Kascade >= 80 )
				{
					player.Kascade = player.Kascade - 80;
					bought = 1;
				}
			}
			else if ( localStat >= 4 && localStat < 10 )		// if from 4-10
			{
				if ( player.level2Bought == 1 && player.Kascade >= 200 )
				{
					player.Kascade = player.Kascade - 200;
					bought = 1;
				}
			}
			else if ( localStat >= 10 && localStat < 20 )		// if from 11-20
			{
				if ( player.level3Bought == 1 && player.Kascade >= 500 )
				{
					player.Kascade = player.Kascade - 500;
					bought = 1;
				}
			}
		}
		// Down refunds half the cost of the step that reached the current value: 40 for 1 to 4,
		// 100 for 5 to 10, 250 for 11 to 20. E.g. lowering 5 returns 100 of the 200 paid to go
		// from 4 to 5. At 0 nothing happens, so this path never takes a bonus below 0.
		if ( buttonDirection == 0 )			// if down button
		{
			if ( localStat > 0 && localStat <= 4 )
			{
				player.Kascade = player.Kascade + 40;
				bought = 1;
			}
			else if ( localStat > 4 && localStat <= 10 )
			{
				player.Kascade = player.Kascade + 100;
				bought = 1;
			}
			else if ( localStat > 10 && localStat <= 20 )
			{
				player.Kascade = player.Kascade + 250;
				bought = 1;
			}
		}


		if ( bought == 1 )	// if buttonpress was sucessful
		{
			if ( name == "healthIncrement" || name == "healthDecrement" )
			{
				if ( buttonDirection == 0 )
				{
					player.HealthBonus--;
					// Lowering health takes 50 from current health but floors it at 1, so a
					// downgrade never leaves it at 0 or below.
					player.currentHealth = player.currentHealth - 50;
					if ( player.currentHealth <= 0 ) {
						player.currentHealth = 1;
					}
				}
				if ( buttonDirection == 1 )
				{
					player.HealthBonus++;
					// Raising health adds 50 to current health without comparing it to the total.
					player.currentHealth = player.currentHealth + 50;
				}
			}
			if ( name == "shieldIncrement" || name == "shieldDecrement" )
			{
				if ( buttonDirection == 0 )
				{
					player.ShieldBonus--;
					// The current shield changes one frame after the bonus, by 1 per step, and is
					// floored at 0 when lowered.
					yield return null;
					player.currentShield--;
					if ( player.currentShield < 0 ) {
						player.currentShield = 0;
					}
				}
				if ( buttonDirection == 1 )
				{
					player.ShieldBonus++;
					yield return null;
					player.currentShield++;
				}
			}
			if ( name == "attackIncrement" || name == "attackDecrement" )
			{
				if ( buttonDirection == 0 )
				{
					player.AttackBonus--;
				}
				if ( buttonDirection == 1 )
				{
					player.AttackBonus++;
				}
			}
			if ( name == "mobilityIncrement" || name == "mobilityDecrement" )
			{
				if ( buttonDirection == 0 )
				{
					player.MobilityBonus--;
				}
				if ( buttonDirection == 1 )
				{
					player.MobilityBonus++;
				}
			}
			if ( name == "hullIncrement" || name == "hullDecrement" )
			{
				if ( buttonDirection == 0 )
				{
					player.HullBonus--;
					// Hull follows its bonus by 1 per step, floored at 0 when lowered.
					player.currentHull--;
					if ( player.currentHull < 0 ) {
						player.currentHull = 0;
					}
				}
				if ( buttonDirection == 1 )
				{
					player.HullBonus++;
					player.currentHull++;
				}
			}
			if ( name == "speedIncrement" || name == "speedDecrement" )
			{
				if ( buttonDirection == 0 )
				{
					player.SpeedBonus--;
				}
				if ( buttonDirection == 1 )
				{
					player.SpeedBonus++;
				}
			}
			if ( name == "cargoIncrement" || name == "cargoDecrement" )
			{
				if ( buttonDirection == 0 )
				{
					player.CargoBonus--;
				}
				if ( buttonDirection == 1 )
				{
					player.CargoBonus++;
				}
			}
			if ( name == "firerateIncrement" || name == "firerateDecrement" )
			{
				if ( buttonDirection == 0 )
				{
					player.FireRateBonus--;
				}
				if ( buttonDirection == 1 )
				{
					player.FireRateBonus++;
				}
			}
		}



		// repairs
		if ( name == "shipRepairHealthButton" || name == "shipRepairHullButton" || name == "shipRepairShieldButton" ) {
			// All three repair buttons open whichever tempMenuObject is assigned to this instance;
			// the matching back buttons close it.
			tempMenuObject.SetActive(true);
		}
		if ( name == "shipRepairHealthBackButton" || name == "shipRepairHullBackButton" || name == "shipRepairShieldBackButton" ) {
			tempMenuObject.SetActive(false);
		}
		
		if ( name == "shipRepairAllButton" ) {		// if buying complete repair
			// Full repair needs the sum of all three prices and charges all three even for stats
			// already full; adding total minus current sets each value exactly to its total.
			if ( player.currentHealth < player.totalHealth || player.currentHull < player.totalHull || player.currentShield < player.totalShield )	// if ship NOT at full stats
			{
				if ( player.Kascade >= (player.repairHealthPrice + player.repairHullPrice + player.repairShieldPrice) )
				{	// if repair affordable
					player.Kascade = player.Kascade - player.repairHealthPrice;
					player.currentHealth = player.currentHealth + (player.totalHealth - player.currentHealth);
					player.Kascade = player.Kascade - player.repairHullPrice;
					player.currentHull = player.currentHull + (player.totalHull - player.currentHull);
					player.Kascade = player.Kascade - player.repairShieldPrice;
					player.currentShield = player.currentShield + (player.totalShield - player.currentShield);
				}
			}
		}
		// Each single-stat repair below acts only while that stat is under its total; the
		// small-step repairs cost a flat 50.
		if ( player.currentHealth < player.totalHealth ) {		// if ship's health below current max
			if ( name == "shipRepairAllHealthButton" ) {		// if buying full repair
				if ( player.Kascade >= player.repairHealthPrice ) {		// if repair affordable
					player.Kascade = player.Kascade - player.repairHealthPrice;
					player.currentHealth = player.currentHealth + (player.totalHealth - player.currentHealth);
				}
			}
			if ( name == "shipRepair50HealthButton" ) {		// if buying 50
				if ( player.Kascade >= 50 ) {		// if repair affordable
					player.Kascade = player.Kascade - 50;
					// Health is capped at its total, e.g. 480 of 500 plus 50 becomes 500.
					player.currentHealth = player.currentHealth + 50;
					if ( player.currentHealth > player.totalHealth ) {		// if overhealing to max, snap value to max
						player.currentHealth = player.totalHealth;
					}
				}
			}
		}
		if ( player.currentHull < player.totalHull ) {		// if ship's hull below current max
			if ( name == "shipRepairAllHullButton" ) {		// if buying full repair
				if ( player.Kascade >= player.repairHullPrice ) {		// if repair affordable
					player.Kascade = player.Kascade - player.repairHullPrice;
					player.currentHull = player.currentHull + (player.totalHull - player.currentHull);
				}
			}
			if ( name == "shipRepair1HullButton" ) {		// if buying 1
				if ( player.Kascade >= 50 ) {		// if repair affordable
					player.Kascade = player.Kascade - 50;
					// Adds 1 hull for 50 Kascade with no cap against totalHull.
					player.currentHull = player.currentHull + 1;
				}
			}
		}
		if ( player.currentShield < player.totalShield ) {		// if ship's shield below current max
			if ( name == "shipRepairAllShieldButton" ) {		// if buying full repair
				if ( player.Kascade >= player.repairShieldPrice ) {		// if repair affordable
					player.Kascade = player.Kascade - player.repairShieldPrice;
					player.currentShield = player.currentShield + (player.totalShield - player.currentShield);
				}
			}
			if ( name == "shipRepair1ShieldButton" ) {		// if buying 1
				if ( player.Kascade >= 50 ) {		// if repair affordable
					player.Kascade = player.Kascade - 50;
					// Adds 1 shield for 50 Kascade with no cap against totalShield.
					player.currentShield = player.currentShield + 1;
				}
			}
		}
	}
}
