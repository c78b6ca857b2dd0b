/*
 * Moves a fired shot along its heading each frame, at its own Speed plus a share of the player's
 * movement speed. That share grows as the shot's heading comes closer to the player's direction.
 * Start schedules destruction after Life seconds. Hitting a Destructible or asteroidParticle
 * trigger spawns dust and spark effects and destroys the shot.
 */
using UnityEngine;

[System.Serializable]
public  class projectileMovement : MonoBehaviour
{
	public  GameObject PlayerObject;
	public  GameObject weaponDust;
	public  GameObject weaponParticle;
	private  player playerScript;
	private  Random rand;
	public  float Speed;
	public  float Life;
	private  float overallSpeed;
	private  float rotation;
	private  float relativeSpeed;
	private  float rotationDifference;

	
	public  void Start()
	{
		playerScript = (player) PlayerObject.GetComponent(typeof(player));

		rotation = transform.rotation.z;	// set rotation once

		// A Life of 0 or less leaves the shot alive until it hits something.
		if ( Life > 0 )
		{
			Destroy(gameObject, Life);
		}
	}

	public  void Update()
	{
		rotationMath();

		// The shot moves along its own heading (Translate works in the shot's own axes).
		transform.Translate(Vector3.up * (relativeSpeed * Time.deltaTime));
	}

	public  void rotationMath()
	{
		overallSpeed = player.Speed * Mathf.Abs(player.speedVector.y) + Mathf.Abs(player.speedVector.x);

		// Dividing by 180 turns 180 degrees into 1; the fold below maps values past 1 back, e.g.
		// 350 vs 10 degrees gives 340/180 ≈ 1.89, which becomes 0.11, the same as a 20 degree gap.
		rotationDifference = Mathf.Abs(player.playerDirection - transform.localRotation.eulerAngles.z) / 180;

		if ( rotationDifference > 1 ){
			rotationDifference = Mathf.Abs( 2 - rotationDifference);
		}

		// Inverting gives 1 for matching headings and 0 for opposite ones, so only a shot aligned
		// with the player gains the full overallSpeed.
		rotationDifference = Mathf.Abs( 1 - rotationDifference);

		relativeSpeed = overallSpeed * rotationDifference + Speed;
	}

	public  void OnTriggerEnter2D( Collider2D temp )
	{
		// Each loop below spawns one effect per pass as its iteration step, so i = 50 yields 51
		// dust clouds within ±25 degrees of the shot and j = 10 yields 11 sparks at random angles.
		int i = 50;
		int j = 10;
		if ( temp.gameObject.tag == "Destructible" || temp.gameObject.tag == "asteroidParticle" )
		{
			// big dust sparks
			for(; i >= 0; Instantiate(weaponDust, transform.position, Quaternion.Euler(0, 0, transform.rotation.eulerAngles.z + Random.Range(-25f, 25f)))) i--;
			
			// sparks
			for(; j >= 0; Instantiate(weaponParticle, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)))) j--;
			
			Destroy(gameObject);
		}
	}
}
