/*
 * Spins every assigned wheel each frame by the parent rigidbody's speed times 500 degrees. Wheels
 * turn around X for the car1, car3 and secondrycar tags and around Z for car2, and stay still
 * while timeScale is 0.
 */
using UnityEngine;

public class wheelScript : MonoBehaviour 
{

public Transform[] wheels;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	if(Time.timeScale!=0)
	{
		foreach(Transform wheel in wheels)
			{
				// The rotation is applied per frame, not scaled by deltaTime, so the spin rate
				// depends on the frame rate.
				if(gameObject.transform.tag == "car1")
					wheel.transform.Rotate(transform.parent.rigidbody.velocity.magnitude*500,0,0);
				if(gameObject.transform.tag == "car3")
					wheel.transform.Rotate(transform.parent.rigidbody.velocity.magnitude*500,0,0);
				if(gameObject.transform.tag == "car2")
					wheel.transform.Rotate(0,0,transform.parent.rigidbody.velocity.magnitude*500);
				if(gameObject.transform.tag == "secondrycar")
					wheel.transform.Rotate(transform.parent.rigidbody.velocity.magnitude*500,0,0);
			}
	}
	}
}
