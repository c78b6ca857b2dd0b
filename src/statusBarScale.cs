using UnityEngine;

[System.Serializable]
public  class statusBarScale : MonoBehaviour
{
	/// <summary>
	/// 1 when the energy weapon may fire; projectileSpawn clears it on each shot.
	/// </summary>
	[System.NonSerialized]
	public static
	int energyReloaded = 1;
	[System.NonSerialized]
	public static
	int missileReloaded = 1;	// the same for the missile weapon
	private  float reloadTime;
	private  float missileReloadTime;

	public  void Update()
	{
		// reloads once projectileSpawn.energyFireRate seconds have passed since the shot
		if ( energyReloaded == 0 )
		{
			reloadTime += Time.deltaTime;
			if ( reloadTime >= projectileSpawn.energyFireRate )
			{
				reloadTime = 0;
				energyReloaded = 1;
			}
		}
		// and the missiles after projectileSpawn.missileFireRate seconds
		if ( missileReloaded == 0 )
		{
			missileReloadTime += Time.deltaTime;
			if ( missileReloadTime >= projectileSpawn.missileFireRate )
			{
				missileReloadTime = 0;
				missileReloaded = 1;
			}
		}
	}
}
