using UnityEngine;

public class gamemanager : MonoBehaviour {

	public static bool gamefailed, gamefinished, gamepaused;
	// The goal of this race, 0 to 9: the "stage" that GUIManagerScript advances on each accomplished goal.
	public static int stageLevel;

	// Static fields outlive a level load, so each race, a restart included, begins afresh.
	void Start () {
		gamefailed = gamefinished = gamepaused = false;
		GUIManagerScript.showUI = false;
		stageLevel = PlayerPrefs.GetInt ("stage");
	}

	// Once the timer has run out the results panel appears.
	void Update () {
		if (gamefailed)
			GUIManagerScript.showUI = true;
	}
}
