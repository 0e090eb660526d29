/*
 * Runs a three-car selection screen that keeps one car visible and stores the chosen index (0, 1
 * or 2) in the public static x. The next and back button handlers work out the current car from
 * which car object is active in the hierarchy. They then swap which car is visible and show or
 * hide the arrow buttons at each end. Escape jumps back to the first car.
 */
using UnityEngine;

public class CarSelectionscript : MonoBehaviour
{

    public GameObject car1, car2, car3,nextbutton,backbutton;
    /// <summary>
    /// Static, so it keeps its value across scene loads until Start sets it to 0 again; 0 is car1,
    /// 1 is car2, 2 is car3.
    /// </summary>
    public static int x = 0;
    public AudioSource sound;
    public AudioClip clickBtn;
    // Use this for initialization
    void Start()
    {
        sound.GetComponent<AudioSource>();
        backbutton.SetActive(false);
        x = 0;
    }
    public void next()
    {
        sound.PlayOneShot(clickBtn);

        // The first active car found decides the step; e.g. with car2 showing, x becomes 2, car3
        // appears and next is hidden because nothing follows car3.
        if (car1.activeInHierarchy)
        {
            x = 1;

            backbutton.SetActive(true);
            car1.SetActive(false);
            car2.SetActive(true);
           
            nextbutton.SetActive(true);
        }
        else  if (car2.activeInHierarchy)
        {
            x = 2;
            backbutton.SetActive(true);
            car2.SetActive(false);
            car3.SetActive(true);
            nextbutton.SetActive(false);

        }
        else if(car3.activeInHierarchy)
        {
            backbutton.SetActive(true);
        }
        print("this is carselection"+x);
    }
    public void back()
    {
        sound.PlayOneShot(clickBtn);
        // Nothing comes before car1, so back only hides itself and restores next.
        if (car1.activeInHierarchy)
        {
          
            backbutton.SetActive(false);
            
            nextbutton.SetActive(true);
            x = 0;
        }
        else if(car2.activeInHierarchy)
        {
            car2.SetActive(false);
            car1.SetActive(true);

            nextbutton.SetActive(true);
            backbutton.SetActive(false);
           x = 0;
        }
        else if(car3.activeInHierarchy)
        {
            car3.SetActive(false);
            car2.SetActive(true);
            backbutton.SetActive(true);
            nextbutton.SetActive(true);
            x = 1;
        }
        
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            sound.PlayOneShot(clickBtn);
            x = 0;
            car2.SetActive(false);
            car1.SetActive(true);
            car3.SetActive(false);
        }
    }
}
