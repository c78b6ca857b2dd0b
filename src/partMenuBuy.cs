/*
 * A timed buy prompt for a part category. While active, each frame it grows a timer bar and hides
 * itself once maxBuyTime seconds pass. A click before then, with one of the three buy names and
 * Kascade of at least 1000, takes 1000, sets the matching partMenuButtons flag, moves the shared
 * indicator here and closes the prompt.
 */
using UnityEngine;

[System.Serializable]
public  class partMenuBuy : MonoBehaviour
{
	public  GameObject PlayerObject;
	private  player playerScript;
	public  GameObject buttonIndicatorObject;
	public  GameObject localButtonObject;			// Ok button
	public  GameObject localBuyPeriod;				// buy timer

	private  int maxBuyTime = 3;
	private  float buyTime;
	private  float scaleFactor;

	public  void Start()
	{
		playerScript = (player) PlayerObject.GetComponent(typeof(player));
	}

	public  void Update()
	{
		localBuyPeriod.SetActive(true);
		
		buyTime += Time.deltaTime;
		// The bar's x scale runs from 0 to 21.2 over the window; e.g. after 1.5 of 3 seconds it is
		// 10.6.
		scaleFactor = (buyTime / maxBuyTime) * 21.2f;
		localBuyPeriod.transform.localScale = new Vector3(scaleFactor, 1, 1);

		if ( buyTime > maxBuyTime )
		{
			// Resetting to 0 lets the bar start empty when the prompt is shown again.
			buyTime = 0;
			localBuyPeriod.SetActive(false);
			gameObject.SetActive(false);
		}
	}

	public  void OnMouseDown()
	{
		// Only engine, wing and misc prompts can buy; any other name ignores the click and the
		// prompt just times out.
		if ( name == "enginesButtonBuy" || name == "wingsButtonBuy" || name == "miscButtonBuy" )		// if a part is chosen
		{
			if ( player.Kascade >= 1000 )		// confirm kascade
			{
				if ( name == "enginesButtonBuy" ) {
					partMenuButtons.purchasedEngines = 1;
				}
				if ( name == "wingsButtonBuy" ) {
					partMenuButtons.purchasedWings = 1;
				}
				if ( name == "miscButtonBuy" ) {
					partMenuButtons.purchasedMisc = 1;
				}

				player.Kascade = player.Kascade - 1000;
				buttonIndicatorObject.transform.position = transform.position;				// buttonIndicator visually
				Vector3 indicatorPos = buttonIndicatorObject.transform.position;			// buttonIndicator part switch
				// transform.position returns a struct copy, so z is changed on a local copy and
				// written back whole.
				indicatorPos.z = indicatorPos.z + 0.1f;						// fixes "transform.position.z" not working
				buttonIndicatorObject.transform.position = indicatorPos;

				localBuyPeriod.SetActive(false);
				gameObject.SetActive(false);
			}
		}
	}
}
