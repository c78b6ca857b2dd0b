/*
 * When this object is disabled, it hides every shop tab highlight, the upgrade and customization
 * panels and the three repair submenus, so reopening the store starts with all of them closed.
 */
using UnityEngine;

[System.Serializable]
public  class storeClose : MonoBehaviour
{
	public  GameObject weaponShopActiveObject;
	public  GameObject itemShopActiveObject;
	public  GameObject shipUpgradesActiveObject;
	public  GameObject shipCustomizationActiveObject;
	public  GameObject shipUpgradesObject;
	public  GameObject shipCustomizationObject;
	public  GameObject healthRepairObject;
	public  GameObject hullRepairObject;
	public  GameObject shieldRepairObject;

	public  void OnDisable()
	{
		weaponShopActiveObject.SetActive(false);
		itemShopActiveObject.SetActive(false);
		shipUpgradesActiveObject.SetActive(false);
		shipCustomizationActiveObject.SetActive(false);
		shipUpgradesObject.SetActive(false);
		shipCustomizationObject.SetActive(false);
		healthRepairObject.SetActive(false);
		hullRepairObject.SetActive(false);
		shieldRepairObject.SetActive(false);
	}
}
