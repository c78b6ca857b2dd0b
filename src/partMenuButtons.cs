/*
 * Each part-category button shows the part menu for the selected ship level and handles clicks on
 * itself. Every frame it hides all three level menus. It then shows only the one matching
 * player.selectedLevel, and only if the shared indicator sits at this button's position, so the
 * button holding the indicator owns the visible menu. A click moves the indicator here when the
 * category's static purchased flag is 1, or opens the buy prompt when it is 0; partMenuBuy sets
 * those flags.
 */
using UnityEngine;

[System.Serializable]
public  class partMenuButtons : MonoBehaviour
{
	public  GameObject PlayerObject;
	private  player playerScript;
	public  GameObject buttonIndicatorObject;
	public  GameObject localPartLevel1Menu;
	public  GameObject localPartLevel2Menu;
	public  GameObject localPartLevel3Menu;
	public  GameObject localBuyButton;

	/// <summary>
	/// purchasedBodies starts at 1, so bodies are usable without buying; wings, engines and misc
	/// default to 0.
	/// </summary>
	[System.NonSerialized]
	public static
	int purchasedBodies = 1;
	[System.NonSerialized]
	public static
	int purchasedWings;
	[System.NonSerialized]
	public static
	int purchasedEngines;
	[System.NonSerialized]
	public static
	int purchasedMisc;

	private  int selectedButton;

	public  void Start()
	{
		playerScript = (player) PlayerObject.GetComponent(typeof(player));
	}

	public  void Update()
	{
		localPartLevel1Menu.SetActive(false);		// turn off all part menu arrays
		localPartLevel2Menu.SetActive(false);
		localPartLevel3Menu.SetActive(false);

		// Unity's Vector3 == allows only a tiny tolerance, so this holds only once a click has
		// copied this button's own position into the indicator.
		if ( buttonIndicatorObject.transform.position == transform.position )
		{
			if ( player.selectedLevel == 1 ) {
				localPartLevel1Menu.SetActive(true);
			}
			else if ( player.selectedLevel == 2 ) {
				localPartLevel2Menu.SetActive(true);
			}
			else if ( player.selectedLevel == 3 ) {
				localPartLevel3Menu.SetActive(true);
			}
		}
	}

	public  void OnMouseDown()
	{
		// The name checks are independent; a name matching none of them, or a flag other than 0 or
		// 1, makes the click do nothing.
		if ( name == "bodiesButton" ) {
			if ( purchasedBodies == 1 ) {
				buttonIndicatorObject.transform.position = transform.position;
			}
			else if ( purchasedBodies == 0 ) {
				localBuyButton.SetActive(true);
			}
		}
		if ( name == "enginesButton" ) {
			if ( purchasedEngines == 1 ) {
				buttonIndicatorObject.transform.position = transform.position;
			}
			else if ( purchasedEngines == 0 ) {
				localBuyButton.SetActive(true);
			}

		}
		if ( name == "wingsButton" ) {
			if ( purchasedWings == 1 ) {
				buttonIndicatorObject.transform.position = transform.position;
			}
			else if ( purchasedWings == 0 ) {
				localBuyButton.SetActive(true);
			}
		}
		if ( name == "miscButton" ) {
			if ( purchasedMisc == 1 ) {
				buttonIndicatorObject.transform.position = transform.position;
			}
			else if ( purchasedMisc == 0 ) {
				localBuyButton.SetActive(true);
			}

		}
	}
}
