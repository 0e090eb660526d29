/*
 * Pages through four images with the next and back buttons, playing a click on each move. Each
 * call looks for the first active image in a fixed order, shows its neighbour and hides the other
 * three. It also sets the buttons: back is hidden on Image1, next is hidden on Image4, and paging
 * never wraps around.
 */
using UnityEngine;

public class mapscript : MonoBehaviour 
{
	public GameObject Image1;
	public GameObject Image2;
	public GameObject Image3;
	public GameObject Image4;
	public GameObject next_button;
	public GameObject back_button;
	public AudioSource sound;
	public AudioClip clickBtn;
	
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void next()
	{
		
		// The checks run from Image1 to Image3, so when Image4 is active no branch matches and
		// next changes nothing.
		if (Image1.activeInHierarchy)
		{
			next_button.SetActive(true);
			Image2.SetActive(true);
			Image3.SetActive(false);
			Image1.SetActive(false);
			Image4.SetActive(false);
			print("image2 active");
			back_button.SetActive(true);
			sound.PlayOneShot(clickBtn);
		}
			else if(Image2.activeInHierarchy)
			{
				next_button.SetActive(true);
				back_button.SetActive(true);
				Image3.SetActive(true);
				Image1.SetActive(false);
				Image2.SetActive(false);
				Image4.SetActive(false);
				print("image3 active");
				sound.PlayOneShot(clickBtn);
				}
				else if (Image3.activeInHierarchy )
						{
							next_button.SetActive(false);
							back_button.SetActive(true);
							Image2.SetActive(false);
							Image3.SetActive(false);
							Image1.SetActive(false);
							Image4.SetActive(true);
							sound.PlayOneShot(clickBtn);
				}
				
	}
	
		
	
	
	public void back()
	{
		// The checks run from Image4 down to Image2, so when Image1 is active back does nothing.
		if( Image4.activeInHierarchy)
		{
			Image2.SetActive(false);
	      	Image1.SetActive(false);
			Image3.SetActive(true); 
			Image4.SetActive(false);
			back_button.SetActive(true);
			next_button.SetActive(true);
			sound.PlayOneShot(clickBtn);
		}
		else
			 if (Image3.activeInHierarchy)
					{
						 Image2.SetActive(true);
		                 Image1.SetActive(false);
						 Image4.SetActive(false);
			        	 Image3.SetActive(false);
						 back_button.SetActive(true);
						next_button.SetActive(true);
						sound.PlayOneShot(clickBtn);
					}
			else 
				if(Image2.activeInHierarchy)
					{
						Image1.SetActive(true);
						Image3.SetActive(false);	
                        Image4.SetActive(false);	
                        Image2.SetActive(false);
						// Going back to the first image hides the back button, since there is no
						// image before it.
						back_button.SetActive(false);
						next_button.SetActive(true);
						sound.PlayOneShot(clickBtn);
					}

	}
			
}
