/*
 * Deactivates this grid cell when a collider named shipEdge(Clone) enters its trigger.
 */
using UnityEngine;

[System.Serializable]
public  class grids : MonoBehaviour
{
	public  GameObject greenGrid;
	public  void OnTriggerEnter2D( Collider2D temp )
	{
		if ( temp.gameObject.name == "shipEdge(Clone)" ) {
			gameObject.SetActive(false);
		}
	}
}
