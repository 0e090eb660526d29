/*
 * Raises its object 0.5 units every frame and destroys it once five seconds have passed since
 * Start.
 */
using UnityEngine;

public class text3DScript : MonoBehaviour {

	float time ;
	
	void Start () 
	{
		time = Time.timeSinceLevelLoad +5;
	}
	
	void Update () 
	{
		transform.position = new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z);
		if(time < Time.timeSinceLevelLoad)
		Destroy(gameObject);
	}
}
