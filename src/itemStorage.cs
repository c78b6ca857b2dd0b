using UnityEngine;

[System.Serializable]
public  class itemStorage : MonoBehaviour
{
	[System.NonSerialized]
	public static
	int[] itemArray = new int[8];
	[System.NonSerialized]
	public static
	int energyEquip;
	[System.NonSerialized]
	public static
	int missileEquip;

	/// <summary>
	/// All slots and both equip flags are cleared on load, so nothing carries over between runs.
	/// </summary>
	public  void Awake()
	{
		int i = 0;	// clears items at start of game for dev testing
		energyEquip = 0;
		missileEquip = 0;
		for (; i <= 7; i++ )
		{
			itemArray[i] = 0;	// "empty" placeholder
		}
	}

	/// <summary>
	/// Returns the first empty slot, or 0 when none is empty, which looks the same as slot 0 being
	/// empty.
	/// </summary>
	public  int openSlot()	// searches the whole bottomGUI array for empty spot (spot == 0)
	{
		int i = 0;
		int open = 0;
		for (int stop = 0; i < itemArray.Length && stop == 0; i++ )
		{
			if ( itemArray[i] == 0 )
			{
				open = i;
				stop = 1;
			}
		}
		return open;
	}
}
