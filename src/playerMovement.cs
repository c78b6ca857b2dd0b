using UnityEngine;

[System.Serializable]
public  class playerMovement : MonoBehaviour
{
	/// <summary>
	/// Static so the foundry can set it: 1 while docked, 0 otherwise.
	/// </summary>
	[System.NonSerialized]
	public static
	float linearDrag;
	private  Rigidbody2D RB;

	public  void Start()
	{
		RB = (Rigidbody2D) GetComponent(typeof(Rigidbody2D));
	}

	public  void Update()
	{
		RB.drag = linearDrag;		// the ship slows inside the foundry
	}
}
