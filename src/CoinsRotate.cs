/*
 * Spins this coin 6.5 degrees per physics step; while the magnet flag is set and "Car" is within
 * 20 units, it also moves the coin up to 3 units per step toward the car's "particlePoint" child.
 */
using UnityEngine;

public class CoinsRotate : MonoBehaviour {
	GameObject player;

	void Start () {
		player = GameObject.Find("Car");
	}
	
	void FixedUpdate () {
		transform.Rotate (0f,6.5f,0f);
		if (powerUpsTrigger.magnet && Vector3.Distance(player.transform.position, transform.position) <20f)
			transform.position = Vector3.MoveTowards(transform.position, player.transform.FindChild("particlePoint").position, 3f);
	}
}
