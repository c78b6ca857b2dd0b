/*
 * Drives the store's tab buttons and ship level buttons. A tab click stores its number in the
 * shared static buttonPressed. While that is nonzero, every instance starts resetMenus, which
 * hides its own highlight and menu and shows them again only on the matching tab, which clears the
 * value a frame later. Level buttons set player.selectedLevel and move the level indicator, or
 * open the level buy prompt if that level is unbought.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public  class storeMenuButtons : MonoBehaviour
{
	public  GameObject PlayerObject;
	private  player playerScript;
	public  GameObject localButtonActiveObject;
	public  GameObject localMenuObject;
	public  GameObject localLevelBuyObject;

	[System.NonSerialized]
	public static 
	int buttonPressed;

	public  GameObject levelIndicatorObject;	// which ship level you are using

	public  void Update()
	{
		// This starts a new coroutine every frame while buttonPressed stays nonzero, including the
		// frame the matching instance waits.
		if ( buttonPressed != 0 )
		{
			StartCoroutine(resetMenus());
		}
	}

	public  void OnMouseDown()
	{
		if ( name == "weaponShopButton" ) {
			buttonPressed = 1;		// weaponShopButton
		}
		if ( name == "itemShopButton" ) {
			buttonPressed = 2;		// itemShopButton
		}
		if ( name == "shipUpgradesButton" ) {
			buttonPressed = 3;		// shipUpgradesButton
		}
		if ( name == "shipCustomizationButton" ) {
			buttonPressed = 4;		// shipCustomizationButton
		}
		
		if ( name == "level1Button" ) {
			player.selectedLevel = 1;
			levelIndicatorObject.transform.position = transform.position;
		}
		else if ( name == "level2Button" ) {
			if(player.level2Bought == 1){
				player.selectedLevel = 2;
				levelIndicatorObject.transform.position = transform.position;
			}
			else if(player.level2Bought == 0){
				localLevelBuyObject.SetActive(true);
			}
		}
		else if ( name == "level3Button" ) {
			if(player.level3Bought == 1){
				player.selectedLevel = 3;
				levelIndicatorObject.transform.position = transform.position;
			}
			else if(player.level3Bought == 0){
				localLevelBuyObject.SetActive(true);
			}
		}
	}

	public  IEnumerator resetMenus()
	{
		if ( localButtonActiveObject != null ) {	// turn off buttonactive menu images
			localButtonActiveObject.SetActive(false);
		}
		if ( localMenuObject != null ) {	// turn off menu UI
			localMenuObject.SetActive(false);
		}
		
		// && binds tighter than ||, so each number is paired with its own name; e.g. buttonPressed
		// 3 matches only shipUpgradesButton.
		if ( buttonPressed == 1 && name == "weaponShopButton" || buttonPressed == 2 && name == "itemShopButton" || buttonPressed == 3 && name == "shipUpgradesButton" || buttonPressed == 4 && name == "shipCustomizationButton")
		{
			localButtonActiveObject.SetActive(true);	// turn on buttonactive images
			if ( localMenuObject != null ) {	// turn on menu UI
				localMenuObject.SetActive(true);
			}
			// The one-frame wait lets every other instance's Update see the nonzero value and hide
			// its menu before the reset, whatever order Unity runs them in.
			yield return null;		// wait a frame
			buttonPressed = 0;		// resets values to 0
		}
	}
}
