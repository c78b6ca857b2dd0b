using UnityEngine;

[System.Serializable]
public  class projectileSpawn : MonoBehaviour
{
	public  GameObject PlayerObject;
	private  player playerScript;
	public  GameObject bottomGUI;
	public  GameObject barScalerObject;
	private  statusBarScale statusBarScaleScript;
	[System.NonSerialized]
	public static
	GameObject EnergyWeapon;
	[System.NonSerialized]
	public static
	GameObject MissileWeapon;
	private  itemStorage itemStorageScript;

	/// <summary>
	/// Split level 0 fires one shot; 1, 2 and 4 select spreads in SplitSpawn; other values fire
	/// nothing.
	/// </summary>
	[System.NonSerialized]
	public static
	int energySplit;
	[System.NonSerialized]
	public static
	int missileSplit;
	[System.NonSerialized]
	public static
	int energySpread;		// 3(low), 4(med), 5(high) (min 2) degrees
	[System.NonSerialized]
	public static
	int missileSpread;
	[System.NonSerialized]
	public static
	int Burst;
	[System.NonSerialized]
	public static
	float energyFireRate;	// (towards 0)
	[System.NonSerialized]
	public static
	float missileFireRate;

	public  void Start()
	{
		playerScript = (player) PlayerObject.GetComponent(typeof(player));
		statusBarScaleScript = (statusBarScale) barScalerObject.GetComponent(typeof(statusBarScale));
		itemStorageScript = (itemStorage) bottomGUI.GetComponent(typeof(itemStorage));
	}

	public  void Update()
	{
		// if fire button active & player isn't destroyed
		if ( Input.GetButton("Fire") && PlayerObject != null )
		{
			// if energy is equiped, reloaded and fires
			if ( itemStorage.energyEquip == 1 && statusBarScale.energyReloaded == 1 )
			{
				statusBarScale.energyReloaded = 0;

				if(energySplit == 0){
					energySpawn();
				}
				else{
					// SplitSpawn checks both weapons, so one call may also fire the other weapon
					// if its split level matches.
					SplitSpawn();		// energySplit selects
				}
			}

			// if missile is equiped, reloaded and fires
			if ( itemStorage.missileEquip == 1 && statusBarScale.missileReloaded == 1 )
			{
				statusBarScale.missileReloaded = 0;
				
				if(missileSplit == 0){
					missileSpawn();
				}
				else{
					SplitSpawn();		// missileSplit selects
				}
			}
		}
	}

	public  void energySpawn()
	{
		Quaternion rotation = PlayerObject.transform.rotation;

		// spawn
		Instantiate(EnergyWeapon, transform.position, rotation);
	}

	public  void missileSpawn()
	{
		Quaternion rotation = PlayerObject.transform.rotation;

		// spawn
		Instantiate(MissileWeapon, transform.position, rotation);
	}

	/// <summary>
	/// Each spread angle is i times the sum of both spreads, so an unequipped weapon's spread still
	/// widens the fan.
	/// </summary>
	public  void SplitSpawn()
	{
		int i = 0;
		Quaternion rotation = PlayerObject.transform.rotation;

		// Level 1 fires two shots at +2 and -2 spread steps; with spreads of 3 and 0 that is 6
		// degrees each way.
		if ( energySplit == 1 || missileSplit == 1 ) {	// if equipment is set to level 1 split
			i = 2;
			for(; i >= -2; i-=4){		// do 2 & -2
				rotation = PlayerObject.transform.rotation;						// start with player's rotation
				rotation = rotation * Quaternion.Euler(0, 0, 360 - i * (energySpread + missileSpread));		// seperate ships
				if ( itemStorage.energyEquip == 1 && energySplit == 1 ) {		// if energy and equipment is set to 1 split
					Instantiate(EnergyWeapon, transform.position, rotation);
				}
				if ( itemStorage.missileEquip == 1 && missileSplit == 1 ) {		// if missiles and equipment is set to 1 split
					Instantiate(MissileWeapon, transform.position, rotation);
				}
			}
		}

		// Level 2 adds a center shot to the level 1 pair, three in all.
		if ( energySplit == 2 || missileSplit == 2 ) {	// if equipment is set to level 2 split
			i = 2;
			rotation = PlayerObject.transform.rotation;
			if ( itemStorage.energyEquip == 1 && energySplit == 2 ) {		// if energy and equipment is set to 2 split
				Instantiate(EnergyWeapon, transform.position, rotation);	// first ship
			}
			if ( itemStorage.missileEquip == 1 && missileSplit == 2 ) {		// if missiles and equipment is set to 2 split
				Instantiate(MissileWeapon, transform.position, rotation);	// first ship
			}
			for(; i >= -2; i-=4){
				rotation = PlayerObject.transform.rotation;						// start with player's rotation
				rotation = rotation * Quaternion.Euler(0, 0, 360 - i * (energySpread + missileSpread));		// seperate ships
				if ( itemStorage.energyEquip == 1 && energySplit == 2 ) {		// if energy and equipment is set to 2 split
					Instantiate(EnergyWeapon, transform.position, rotation);
				}
				if ( itemStorage.missileEquip == 1 && missileSplit == 2 ) {		// if missiles and equipment is set to 2 split
					Instantiate(MissileWeapon, transform.position, rotation);
				}
			}
		}

		// Level 4 fires a center shot plus i = 6, 2, -2, -6: five shots.
		if ( energySplit == 4 || missileSplit == 4 ) {	// if equipment is set to level 4 split
			i = 6;
			rotation = PlayerObject.transform.rotation;
			if ( itemStorage.energyEquip == 1 && energySplit == 4 ) {		// if energy and equipment is set to 4 split
				Instantiate(EnergyWeapon, transform.position, rotation);	// first ship
			}
			if ( itemStorage.missileEquip == 1 && missileSplit == 4 ) {		// if missiles and equipment is set to 4 split
				Instantiate(MissileWeapon, transform.position, rotation);	// first ship
			}
			for(; i >= -6; i-=4){
				rotation = PlayerObject.transform.rotation;						// start with player's rotation
				rotation = rotation * Quaternion.Euler(0, 0, 360 - i * (energySpread + missileSpread));		// seperate ships
				if ( itemStorage.energyEquip == 1 && energySplit == 4 ) {		// if energy and equipment is set to 4 split
					Instantiate(EnergyWeapon, transform.position, rotation);
				}
				if ( itemStorage.missileEquip == 1 && missileSplit == 4 ) {		// if missiles and equipment is set to 4 split
					Instantiate(MissileWeapon, transform.position, rotation);
				}
			}
		}
	}
}
