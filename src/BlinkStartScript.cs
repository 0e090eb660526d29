/*
 * Flashes the chosen player car against a second car model for a timed sequence each time this
 * component is enabled, then restores the player car and switches itself off. OnEnable resets the
 * shared timers, Update picks which model is visible each frame, and DisbleScript ends the
 * sequence.
 */
using UnityEngine;

public class BlinkStartScript : MonoBehaviour
{
	public Transform[] playeraCar;
	public Transform secondCar;
	private float time;
	private float conTime;
	private int index;
	private bool oneTime;
	void OnEnable()
	{
		index=PlayerPrefs.GetInt ("EnableCar");
		oneTime = true;
		// time marks the end of the current 0.5 s blink cycle: the first 0.25 s shows the second
		// car, the rest shows the player car.
		time = Time.timeSinceLevelLoad + 0.5f;
		conTime=Time.timeSinceLevelLoad+2.0f;
	}

	void Update()
	{
	if (conTime>Time.timeSinceLevelLoad) {
			if (time - 0.25f >= Time.timeSinceLevelLoad) {
				
				playeraCar [index].active = false;
				secondCar.active = true;
					
			} else {
				
				playeraCar [index].active = true;
				secondCar.active = false;
				if (oneTime) {
					CancelInvoke ("DisbleScript");
					Invoke ("DisbleScript", 15f);
					oneTime = false;
				}
					
		}	
			if (time < Time.timeSinceLevelLoad) {
					time = Time.timeSinceLevelLoad + 0.5f;

			}	
		}
		else{
			// With enable at t=0, 2–13 s holds the second car steadily, then blinking resumes
			// until DisbleScript fires near 15.25 s, 15 s after the first switch back to the
			// player car at about 0.25 s.
			if (conTime+11.0f<Time.timeSinceLevelLoad) {
				if (time - 0.25f >= Time.timeSinceLevelLoad) {
				
					playeraCar [index].active = false;
					secondCar.active = true;
					
				} else {
				
					playeraCar [index].active = true;
					secondCar.active = false;
					} 
			}else{
				playeraCar [index].active = false;
				secondCar.active = true;
				}	
			if (time < Time.timeSinceLevelLoad) {
				time = Time.timeSinceLevelLoad + 0.5f;
				}
		}
	}

	void DisbleScript()
	{
		playeraCar [index].active = true;
		secondCar.active = false;
		oneTime=true;
		powerUpsTrigger.truck=false;
		// Resetting oneTime lets the next OnEnable schedule DisbleScript again.
		transform.GetComponent<BlinkStartScript> ().enabled = false;
	}
}
