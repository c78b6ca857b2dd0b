using UnityEngine;

/// <summary>
/// The ship's script. The game's state lives in static fields that the other scripts read and change.
/// </summary>
[System.Serializable]
public  class player : MonoBehaviour
{
	// ore held, by kind; heldOre counts all of it
	[System.NonSerialized]
	public static
	int Copper, Silver, Gold, Diamond, Uranium, Silicon, Crystal, Magnesium, Fluorite, heldOre;
	[System.NonSerialized]
	public static
	int Kascade;		// money
	[System.NonSerialized]
	public static
	int selectedLevel = 1;
	[System.NonSerialized]
	public static
	int level2Bought, level3Bought;		// 1 when bought

	// upgrade steps bought in the store (shipUpgradeButtons)
	[System.NonSerialized]
	public static
	int HealthBonus, ShieldBonus, AttackBonus, MobilityBonus, HullBonus, SpeedBonus, CargoBonus, FireRateBonus;
	[System.NonSerialized]
	public static
	int currentHealth = 100, currentShield, currentHull;
	[System.NonSerialized]
	public static
	int totalHealth = 100, totalShield, totalAttack, totalMobility, totalHull, totalSpeed, totalCargo, totalFireRate;
	[System.NonSerialized]
	public static
	int repairHealthPrice, repairHullPrice, repairShieldPrice, repairAllPrice;

	[System.NonSerialized]
	public static
	float Speed;
	[System.NonSerialized]
	public static
	Vector2 speedVector;
	[System.NonSerialized]
	public static
	float playerDirection;		// degrees about z

	/// <summary>
	/// Keeps the totals in step with the bonuses (each health step is worth 50 over the base 100) and
	/// prices the repairs by what is missing: health 1 a point, hull and shield 50 a point.
	/// </summary>
	public  void Update()
	{
		totalHealth = 100 + HealthBonus * 50;
		totalShield = ShieldBonus;
		totalAttack = AttackBonus;
		totalMobility = MobilityBonus;
		totalHull = HullBonus;
		totalSpeed = SpeedBonus;
		totalCargo = CargoBonus;
		totalFireRate = FireRateBonus;

		repairHealthPrice = totalHealth - currentHealth;
		repairHullPrice = (totalHull - currentHull) * 50;
		repairShieldPrice = (totalShield - currentShield) * 50;
	}
}
