/*
 * Sets the state of three map cards, children 1 to 3 of this object (child 0 is skipped), from
 * PlayerPrefs. Each card has an extra marker, child 2, shown while ExperirnceLevel is below its
 * threshold (7, 15, 23), and either child 0 with the unlocked sprite or child 1 with the locked
 * sprite, depending on its UnlockScene flag. Start runs the same logic inline and then calls
 * updateCanvas, which CanvasButtons also calls after a map purchase so the cards reflect the new
 * flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasScript : MonoBehaviour
{
	
		// Use this for initialization
	void Start ()
	{
		// Child i maps to scene i + 1: child 1 reads UnlockScene2 and loads "2_…" sprites.
		// Children after index 3 match no case and are left unchanged.
		for (int i=1; i<transform.childCount; i++) {
			switch (i) {
			case 1:
				// At experience level 10, card 1 hides child 2 but cards 2 and 3 still show it.
				if (PlayerPrefs.GetInt ("ExperirnceLevel") >= 7) {
					transform.GetChild (i).transform.GetChild (2).active = false;
				} else {
					transform.GetChild (i).transform.GetChild (2).active = true;
				}

				// Child 0 and child 1 are always set opposite, so exactly one of them is visible.
				if (PlayerPrefs.GetInt ("UnlockScene2") == 1) {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite>("2_unlocked");
					transform.GetChild (i).transform.GetChild (0).active = true;
					transform.GetChild (i).transform.GetChild (1).active = false;
				} else {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite>("2_locked");
					transform.GetChild (i).transform.GetChild (1).active = true;
					transform.GetChild (i).transform.GetChild (0).active = false;
				}

					break;
			case 2:
				if (PlayerPrefs.GetInt ("ExperirnceLevel") >= 15) {
					transform.GetChild (i).transform.GetChild (2).active = false;
				} else {
					transform.GetChild (i).transform.GetChild (2).active = true;
				}

				if (PlayerPrefs.GetInt ("UnlockScene3") == 1) {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite>("3_unlocked");
					transform.GetChild (i).transform.GetChild (0).active = true;
					transform.GetChild (i).transform.GetChild (1).active = false;
				} else {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite>("3_locked");
					transform.GetChild (i).transform.GetChild (1).active = true;
					transform.GetChild (i).transform.GetChild (0).active = false;
				}

					break;
			case 3:
				if (PlayerPrefs.GetInt ("ExperirnceLevel") >= 23) {
					transform.GetChild (i).transform.GetChild (2).active = false;
				} else {
					transform.GetChild (i).transform.GetChild (2).active = true;
				}
				if (PlayerPrefs.GetInt ("UnlockScene4") == 1) {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("4_unlocked");
					transform.GetChild (i).transform.GetChild (0).active = true;
					transform.GetChild (i).transform.GetChild (1).active = false;
				} else {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite>("4_locked");
					transform.GetChild (i).transform.GetChild (1).active = true;
					transform.GetChild (i).transform.GetChild (0).active = false;
				}
				break;
			}
		}
		// Repeats the same settings; the result equals updateCanvas alone.
		updateCanvas ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Needs each card to have an Image component and at least three children, since children 0 to
	/// 2 are addressed directly.
	/// </summary>
	public void updateCanvas(){
		for (int i=1; i<transform.childCount; i++) {
			switch (i) {
			case 1:
				if (PlayerPrefs.GetInt ("ExperirnceLevel") >= 7) {
					transform.GetChild (i).transform.GetChild (2).active = false;
				} else {
					transform.GetChild (i).transform.GetChild (2).active = true;
				}
				
				if (PlayerPrefs.GetInt ("UnlockScene2") == 1) {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite>("2_unlocked");
					transform.GetChild (i).transform.GetChild (0).active = true;
					transform.GetChild (i).transform.GetChild (1).active = false;
				} else {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite>("2_locked");
					transform.GetChild (i).transform.GetChild (1).active = true;
					transform.GetChild (i).transform.GetChild (0).active = false;
				}
				
				break;
			case 2:
				if (PlayerPrefs.GetInt ("ExperirnceLevel") >= 15) {
					transform.GetChild (i).transform.GetChild (2).active = false;
				} else {
					transform.GetChild (i).transform.GetChild (2).active = true;
				}
				
				if (PlayerPrefs.GetInt ("UnlockScene3") == 1) {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite>("3_unlocked");
					transform.GetChild (i).transform.GetChild (0).active = true;
					transform.GetChild (i).transform.GetChild (1).active = false;
				} else {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite>("3_locked");
					transform.GetChild (i).transform.GetChild (1).active = true;
					transform.GetChild (i).transform.GetChild (0).active = false;
				}
				
				break;
			case 3:
				if (PlayerPrefs.GetInt ("ExperirnceLevel") >= 23) {
					transform.GetChild (i).transform.GetChild (2).active = false;
				} else {
					transform.GetChild (i).transform.GetChild (2).active = true;
				}
				// With UnlockScene4 not 1 the card gets "4_locked" and shows child 1; any other
				// value than 1 counts as locked.
				if (PlayerPrefs.GetInt ("UnlockScene4") == 1) {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("4_unlocked");
					transform.GetChild (i).transform.GetChild (0).active = true;
					transform.GetChild (i).transform.GetChild (1).active = false;
				} else {
					transform.GetChild (i).transform.GetComponent<Image> ().sprite = Resources.Load<Sprite>("4_locked");
					transform.GetChild (i).transform.GetChild (1).active = true;
					transform.GetChild (i).transform.GetChild (0).active = false;
				}
				break;
			}
		}
	}
}
