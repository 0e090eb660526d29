/*
 * Steps a car selection through three car objects with next and back, showing one car at a time.
 * The position 1–3 is recorded in the static x, which can be read without an instance.
 */
using UnityEngine;

public class script : MonoBehaviour {
public GameObject car1;
public GameObject car2;
public GameObject car3;
public GameObject nextbutton;
public GameObject backbutton;
/// <summary>
/// x defaults to 1, and Start does not reset it, so a value from an earlier selection persists.
/// </summary>
public static int x =1;
	// Use this for initialization
	void Start () {
		backbutton.SetActive(false);
	
	
	}
	


public void next()
	{
		
		if (car1.activeInHierarchy)
		{
			x =2;
			backbutton.SetActive(true);
			car1.SetActive(false);
			car2.SetActive(true);
			nextbutton.SetActive(true);
			}
			else if(car2.activeInHierarchy)
			{
				x = 3;
				backbutton.SetActive(true);
				car2.SetActive(false);
				car3.SetActive(true);
				nextbutton.SetActive(false);
				}
				else if (car3.activeInHierarchy )
						{
							// With car3 already shown, next only sets x and back again, since next
							// was hidden on the way to this car.
							x = 3;
							backbutton.SetActive(true);
				}
				
	}
	
		
	
	
public void back()
	{
		if( car1.activeInHierarchy)
		{
			backbutton.SetActive(false);
			nextbutton.SetActive(true);
			x= 1;
			
		}
		else
			 if (car2.activeInHierarchy)
					{
						  car2.SetActive(false );
						  car1.SetActive(true);
						  nextbutton.SetActive(true);
						  backbutton.SetActive(false);
						  x=1;
					}
			else 
				if(car3.activeInHierarchy)
					{
						car3.SetActive(false);
						car2.SetActive(true);
						backbutton.SetActive(true);
						nextbutton.SetActive(true);
						x=2;
					}
			
		
		
		
		
		
	}
	void Update () {
	}
	

}
