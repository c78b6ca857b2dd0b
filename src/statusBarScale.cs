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
	private  float reloadTime;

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
	}
}
