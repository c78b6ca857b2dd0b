/*
 * Each frame shows the level 2 and level 3 placement grids only while player.level2Bought or
 * level3Bought equals 1, and hides them for any other value.
 */
using UnityEngine;

[System.Serializable]
public  class shipEditorTraits : MonoBehaviour
{
	public  GameObject PlayerObject;
	private  player playerScript;
	public  GameObject level2GridObject;
	public  GameObject level3GridObject;
	
	public  void Start()
	{
		playerScript = (player) PlayerObject.GetComponent(typeof(player));
	}
	
	public  void Update()
	{
		if ( player.level2Bought == 1 ) {	// if level 2 is bought, allow placement
			level2GridObject.SetActive(true);
		}
		else {
			level2GridObject.SetActive(false);
		}
		if ( player.level3Bought == 1 ) {	// if level 3 is bought, allow placement
			level3GridObject.SetActive(true);
		}
		else {
			level3GridObject.SetActive(false);
		}
	}
}
