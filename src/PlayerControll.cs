using UnityEngine;

public class PlayerControll : MonoBehaviour {

	// powerUpsTrigger raises it to 75 while the turbo is on.
	public float speed = 55;

	// Keeps the car moving forward at speed; wheelScript turns the wheels by this velocity.
	void FixedUpdate () {
		rigidbody.velocity = transform.forward * speed;
	}
}
