/*
 * Runs the player car's timed run: a countdown deadline, power-up pickups, coin and hit counters,
 * and the on-screen timer and turbo bars. Trigger contacts are matched by object name or by tag.
 * Each pickup spawns an effect parented to the car, destroys the pickup and plays a clip. Magnet,
 * turbo and shield are timed by named coroutines that are stopped and restarted, so a new pickup
 * restarts the full duration. State lives in static fields, so checkpoints can extend timee and
 * distanceCovered directly, and Start must run to reset them each level.
 */
using UnityEngine;
using System.Collections;

public class powerUpsTrigger : MonoBehaviour 
{
	
	
	public Transform particlePoint;
	public Transform magnetCollide;
	public Transform turboCollide;
	public Transform shieldCollide;
	public Transform coinsCollide;
	public Transform DistanceCovered;
	
	public Transform magnetFx;
	public Transform turboFx;
	public Transform sheildFx;
	public Transform cameraTurboFx;
	
	public GUIStyle timeStyle;
	
	public Texture turboBlack;
	public Texture turboBlue;
	
	public Texture timeBlack;
	public Texture timeBlue;
	
	public AudioClip magnetclip;
	public AudioClip coinclip;
	public AudioClip hitCarclip;
	public AudioClip shieldclip;
	public AudioClip policeclip;
	public AudioClip taxiclip;
	public AudioClip big_footclip;
	public AudioClip turboclip;
        public AudioSource source;
	
	/// <summary>
	/// timee is an absolute deadline on the timeSinceLevelLoad clock, not the time remaining.
	/// NosTime is likewise the absolute end of the turbo boost.
	/// </summary>
	public static float timee;
	public static float NosTime;
	bool oneTime;
	
	/// <summary>
	/// Counts turbo pickups since the last boost ended, and three of them start a boost. Unlike
	/// turboCounter, it is reset by TurboRoutine.
	/// </summary>
	public static int turboCount;
	public static bool turbo;
	public static bool shield;
	public static bool magnet;
	bool isfirsttime =true;
	public static bool truck;
	
	public static int turboInc;
	public static int shieldInc;
	public static int bigCoinsInc;
	public static int coinsInc;
	public static int distanceCovered;
	public static int policeCar;
	public static int truckHitCars;
	public static int truchHitPolice;
	public static int turboCounter;
	public static int truckCounter;
	void Start()
	{
		// The GUI manager is turned off and back on around the reset, so any OnEnable logic it has
		// runs after the counters are zeroed.
		GetComponent<GUIManagerScript>().enabled  = false;
		oneTime = true;
		turboCount = 0;
		// Static fields outlive scene reloads, so each counter has to be zeroed here.
		truckCounter = turboCounter= truchHitPolice = truckHitCars = policeCar = bigCoinsInc = coinsInc = distanceCovered = shieldInc = turboInc =  0 ;
		// For example, if the level loaded 0.3 s ago, the deadline becomes 25.3.
		timee = Time.timeSinceLevelLoad+25f;
		truck = magnet = shield = turbo = false;
		// The font size is 4% of the screen height, so a 1080-pixel screen gives 43.
		timeStyle.fontSize = (int)(Screen.height*0.04f);
		NosTime = 0;
		GetComponent<GUIManagerScript>().enabled  = true;
	}
	
	void Update()
	{
		if(timee < Time.timeSinceLevelLoad )
		{
			gamemanager.gamefailed = true;
	
			PlayerPrefs.SetInt("failed",1);
			
			// The fail flags are set again on every frame after the deadline passes, but oneTime
			// makes sure the coins are paid out only once. Only coinsInc is added to the total.
			if(oneTime)
			{
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+coinsInc);
				oneTime = false;
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Pickups and hits are ignored while the game is failed, finished or paused.
		if(!gamemanager.gamefailed && !gamemanager.gamefinished && !gamemanager.gamepaused)
		{
			if(other.name.Contains("magnet"))
			{
				Transform partic = (Transform) Instantiate(magnetCollide,particlePoint.position,other.transform.rotation);
				partic.parent = transform;
				Destroy(other.gameObject);
				magnetFx.active = true;
				magnet = true;
				// Stopping the routine by name before starting it resets the five-second timer if
				// a magnet is already running.
				StopCoroutine("MagnetRoutine");
				StartCoroutine("MagnetRoutine", 5);
                                source.PlayOneShot(magnetclip);
			}
			if(other.name.Contains("turbo"))
			{
				Transform partic = (Transform) Instantiate(turboCollide,particlePoint.position,other.transform.rotation);
				partic.parent = transform;
				Destroy(other.gameObject);
				
				turboCounter++;
				
				turboCount ++;
				// The third pickup starts the boost. Further pickups during the boost raise the
				// count past 3, so each one restarts the ten-second boost at speed 75.
				if(turboCount >= 3)
				{
					turboFx.active =true;
				 	cameraTurboFx.active = true;
					turbo = true;
					NosTime = Time.timeSinceLevelLoad+10;
					StopCoroutine("TurboRoutine");
					GetComponent<PlayerControll>().speed = 75;
					StartCoroutine("TurboRoutine", 10);
					source.PlayOneShot(turboclip);
				}
			}
			if(other.name.Contains("shield"))
			{
				Transform partic = (Transform) Instantiate(shieldCollide,particlePoint.position,other.transform.rotation);
				partic.parent = transform;
				Destroy(other.gameObject);
				sheildFx.active = true;
				shield = true;
				StopCoroutine("ShieldRoutine");
				StartCoroutine("ShieldRoutine", 5);
				source.PlayOneShot(shieldclip);
			}
			if(other.name.Contains("money"))
			{
				Transform partic = (Transform) Instantiate(coinsCollide,particlePoint.position,other.transform.rotation);
				partic.parent = transform;
				Destroy(other.gameObject);
				coinsInc ++;
				source.PlayOneShot(coinclip);
			}
			// Unlike the substring checks, this one needs the name to be exactly big_coin.
			if(other.name.Equals("big_coin"))
			{
				Transform partic = (Transform) Instantiate(coinsCollide,particlePoint.position,other.transform.rotation);
				partic.parent = transform;
				Destroy(other.gameObject);
				bigCoinsInc ++;
				source.PlayOneShot(coinclip);
			}
			
			if(other.name.Contains("bon_bigfoot"))
			{
				Destroy(other.gameObject);
				truckCounter++;
				// Nothing here sets truck back to false apart from Start.
				truck = true;
				GetComponent<BlinkStartScript>().enabled =true;
				source.PlayOneShot(big_footclip);
			}
			
			// A vehicle is hit only while a power-up is on; it is counted for the goals and destroyed.
			if(other.name.Contains("police") && (truck || turbo || shield))
			{
				Destroy(other.gameObject);
				if(truck)
					truchHitPolice ++;
				if(turbo || shield)
					policeCar ++;
				source.PlayOneShot(policeclip);
			}
			// Each active power-up credits its own counter. For example, one taxi hit with turbo
			// and shield both on counts in both turboInc and shieldInc.
			if((other.name.Contains("taxi") || other.name.Contains("traffic")) && (truck || turbo || shield))
			{
				Destroy(other.gameObject);
				if(turbo)
					turboInc ++;
				if(shield)
					shieldInc ++;
				if(truck)
					truckHitCars ++;
				source.PlayOneShot(other.name.Contains("taxi") ? taxiclip : hitCarclip);
			}
			
			if(other.gameObject.tag == "startpoint")
			{
				// On the first startpoint contact the deadline is reset to 25 seconds from now
				// instead of being extended, and the return stops the 200 from being added a
				// second time.
				if(isfirsttime)
				{
					distanceCovered +=200;	
					timee = Time.timeSinceLevelLoad+25f;
					Transform label = (Transform) Instantiate(DistanceCovered,particlePoint.position,particlePoint.rotation);
					label.GetComponent<TextMesh>().text = distanceCovered.ToString();
					isfirsttime =false;
					return;
				}
				distanceCovered +=200;
				// Each later startpoint contact adds six seconds, so 4 s left becomes 10, and the
				// label shows the running total, such as 400.
				timee +=6;
				Transform labe = (Transform) Instantiate(DistanceCovered,particlePoint.position,particlePoint.rotation);
				labe.GetComponent<TextMesh>().text = distanceCovered.ToString();
				
			}
		}
		
	}
	
	void OnGUI()
	{
		if(!gamemanager.gamefailed && !gamemanager.gamefinished && !gamemanager.gamepaused)
		{
			// The cast truncates, so 12.7 seconds left is shown as 12.
			GUI.TextField(new Rect(0,Screen.width*0.25f,Screen.width*0.3f,Screen.height*0.06f),((int)(timee-Time.timeSinceLevelLoad)).ToString()+"''",timeStyle);
			
			GUI.DrawTexture(
				new Rect(Screen.width*0.95f,Screen.height*0.2f,Screen.width*0.025f,Screen.width*0.4f),turboBlack);
			
			if(NosTime > Time.timeSinceLevelLoad)
			{
				// With 5 of 10 boost seconds left the fraction is 0.5, so the blue bar's top moves
				// down by half of 0.4 times the width and its height halves. The bar drains from
				// the top.
				GUI.DrawTexture(
					new Rect(Screen.width*0.95f,Screen.height*0.2f+(Screen.width*0.4f)*(1-(NosTime-Time.timeSinceLevelLoad)/10),Screen.width*0.025f,Screen.width*0.4f*(NosTime-Time.timeSinceLevelLoad)/10),turboBlue);
			}
			
			GUI.DrawTexture(
				new Rect(Screen.width*0.03f,Screen.height*0.2f,Screen.width*0.05f,Screen.height*0.5f),timeBlack);
			
			if(timee > Time.timeSinceLevelLoad)
			{
				// This works like the turbo bar, measured against 25 seconds.
				GUI.DrawTexture(
					new Rect(Screen.width*0.03f,Screen.height*0.2f+(Screen.height*0.5f)
						*(1-(timee-Time.timeSinceLevelLoad)/25),Screen.width*0.05f
					,Screen.height*0.5f*(timee-Time.timeSinceLevelLoad)/25),timeBlue);
			}
		}
	}
	
	IEnumerator MagnetRoutine(int wait)
	{
		yield return new WaitForSeconds(wait);
		// These lines run only if no new magnet pickup restarted the routine during the wait.
		magnetFx.active = false;
		magnet = false;
		StopCoroutine("MagnetRoutine");
	}
	
	IEnumerator TurboRoutine(int wait)
	{
		yield return new WaitForSeconds(wait);
		turboFx.active = false;
		turbo = false;
		cameraTurboFx.active = false;
		// This restores the normal speed and clears turboCount, so three new pickups are needed
		// for the next boost.
		GetComponent<PlayerControll>().speed = 55;
		turboCount = 0;
		StopCoroutine("TurboRoutine");
	}
	
	IEnumerator ShieldRoutine(int wait)
	{
		yield return new WaitForSeconds(wait);
		sheildFx.active = false;
		shield = false;
		StopCoroutine("ShieldRoutine");
	}
}
