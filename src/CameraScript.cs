/*
 * Keeps this camera's AudioListener matching the soundOff preference, at start and every frame; 1
 * disables it, anything else enables it, and only Start plays the attached audio.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	if (PlayerPrefs.GetInt ("soundOff") == 1) {
			transform.GetComponent<AudioListener>().enabled = false;
		} 
		else {
			transform.GetComponent<AudioListener>().enabled = true;
			audio.Play();
			}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (PlayerPrefs.GetInt ("soundOff") == 1)
		{
			transform.GetComponent<AudioListener>().enabled = false;
		}
		else
		{
			transform.GetComponent<AudioListener>().enabled = true;
		}
	}
}
