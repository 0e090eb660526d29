/*
 * Extends the shared deadline by nine seconds and the distance by 200 when a car enters a
 * Checkpoint_1 trigger.
 */
using UnityEngine;

public class checkpoints : MonoBehaviour 
{

	void Start () 
	{
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "cartag" && gameObject.tag == "Checkpoint_1")
			{
	
				powerUpsTrigger.timee+=9;
				powerUpsTrigger.distanceCovered+=200;
			}
	}


}
