/*
 * Drives the main menu: UI button handlers move between the main panel, map list and car showroom,
 * store the chosen map and car in PlayerPrefs, and load the level. Purchases spend TotalCoins
 * against an ExperirnceLevel requirement and ask CanvasScript to redraw the map cards. OnGUI draws
 * the sound toggle, XP bar and currency counters, choosing them by the current layer. Ads are
 * loaded and shown through AdsManager and Advertisement, and a local notification is scheduled
 * when the app quits or pauses.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class CanvasButtons : MonoBehaviour {
	/// <summary>
	/// Static, so it keeps its value across level loads; Start unpauses the listener only while it
	/// is false.
	/// </summary>
	public static bool ismute=false;
	public Transform pannel;
	public Transform scrollViewCars;
	public Transform scrollViewMaps;
	public Transform ShowRoom;
	public Transform ShowRoomCamera;
	public Transform pannelButton;
	public Transform mainpanel;

	public Texture coin,daimond;
	public GUIStyle coinStyle,daimondStyle,XpStyle;
	public GUIStyle playBtn, moreBtn, shareBtn,soundBtn;
	public GUIStyle XPtextStyle;
	public Texture stageEmpty,stageFull;

	/// <summary>
	/// Selects what OnGUI draws; Start sets mainLayer and playmethod sets SceneLayer.
	/// </summary>
	private mainMenuLayer layer;
	enum mainMenuLayer{
		mainLayer,
		SceneLayer,
		CarLayer,
	}

	public GameObject text;
	public GameObject cars;
	public GameObject sphere;
	public GameObject Maps;
	public GameObject exit;
	public GameObject Mainmenu;
	public GameObject BackButton;
	public GameObject NextButton;
	public AudioClip clickBtn;
	public AudioSource sound;

	public GameObject yes;
	public GameObject no;

	/// <summary>
	/// Count of the ten stage keys set to 1 for the current experience level; it sets the XP bar
	/// fill.
	/// </summary>
	int xpstage;
	int xp;
	void Start () {
		AdsManager.LoadAdmobInterstitial();
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
	
		if(ismute==false)
			AudioListener.pause = false;

		sound.GetComponent<AudioSource>();

		xpstage=0;
		xp=PlayerPrefs.GetInt("ExperirnceLevel");
		// Keys are built as level + "stage" + index, so at level 3 this reads "3stage0" through
		// "3stage9"; four of them at 1 give xpstage = 4.
		for(int i=0;i<10;i++){
			if(PlayerPrefs.GetInt(xp+"stage"+i)==1){
				xpstage++;
			}
		}
		layer=mainMenuLayer.mainLayer;
		mainpanel.active=true;
		scrollViewMaps.active=false;
		scrollViewCars.active=false;
		ShowRoomCamera.active=false;
		pannelButton.active=false;
		// Font sizes follow screen width, so text scales with resolution: at 1080 px wide the coin
		// font is (int)(86.4) = 86.
		coinStyle.fontSize=(int)(Screen.width*0.08f);
		daimondStyle.fontSize=(int)(Screen.width*0.08f);
		XpStyle.fontSize=(int)(Screen.width*0.1f);
		XPtextStyle.fontSize=(int)(Screen.width*0.05f);
		// Picks the icon from the stored sound state so it matches the toggle in OnGUI.
		if(PlayerPrefs.GetInt("soundOff")==0){

			soundBtn.normal.background=Resources.Load ("volume") as Texture2D;
		}
		else{
			soundBtn.normal.background=Resources.Load ("mute volume") as Texture2D;
		}

		//show the banner ad
		AdsManager.ShowBanner();
		
		// Shows the interstitial loaded above, then loads another so a later show has one ready.
		AdsManager.ShowAdmobInterstitial();
		AdsManager.LoadAdmobInterstitial();
	}
	
	public void Yes()
	{
		Application.Quit();

		sound.PlayOneShot(clickBtn);
	}
	public void No()
	{
		exit.SetActive(false);
		mainpanel.gameObject.SetActive(true);
		sound.PlayOneShot(clickBtn);
		scrollViewMaps.gameObject.SetActive(false);


	}

	public void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape steps back one level per press; the checks are separate ifs, so their order
			// matters.
			if(mainpanel.gameObject.activeSelf){
				Mainmenu.SetActive(false);

				exit.SetActive(true);
				if (Advertisement.IsReady())
				{
					Advertisement.Show();
				}
				
			}
			

			// This test comes before the car-view test, so going cars to maps in the same press
			// does not fall through to maps to main.
			if(scrollViewMaps.gameObject.activeSelf){
				scrollViewMaps.gameObject.SetActive(false);
				mainpanel.active=true;
			}
			
			if(scrollViewCars.gameObject.activeSelf){
				scrollViewCars.gameObject.SetActive(false);
				scrollViewMaps.gameObject.SetActive(true);
				Maps.SetActive(true);
			
			}
			

		}

		// While the showroom buttons are visible, every child after the first is hidden each
		// frame.
		if (pannelButton.active) {
			for (int i=1; i<pannelButton.childCount; i++) {
				pannelButton.GetChild (i).active = false;
			}
		}
	}

	
	/// <summary>
	/// SelectedScene is used by PlayCar as the level index to load; each map button also resets the
	/// showroom to the first car and hides Back.
	/// </summary>
	public void playScene1(){
		PlayerPrefs.SetInt ("SelectedScene", 1);

		scrollViewMaps.active = false;
		Maps.SetActive (false);
		scrollViewCars.active = true;
		ShowRoomCamera.active = true;
		pannelButton.active=true;
		BackButton.SetActive (false);
		NextButton.SetActive (true);
		carsObj[0].SetActive(true);
		carsObj[1].SetActive(false);
		carsObj[2].SetActive(false);
		sound.PlayOneShot(clickBtn);
		AdsManager.ShowHeyzapInterstitial();

	}
	/// <summary>
	/// Unlike playScene1, maps 2 to 4 also turn on the cars and sphere objects.
	/// </summary>
	public void playScene2(){
		PlayerPrefs.SetInt ("SelectedScene", 2);

		scrollViewMaps.active = false;
		scrollViewCars.active = true;
		cars.SetActive (true);

		Maps.SetActive (false);
		sphere.SetActive (true);
		ShowRoomCamera.active=true;
		pannelButton.active=true;
		carsObj[0].SetActive(true);
		carsObj[1].SetActive(false);
		carsObj[2].SetActive(false);
		BackButton.SetActive (false);
		NextButton.SetActive (true);
		sound.PlayOneShot(clickBtn);
		AdsManager.ShowHeyzapInterstitial();
	}
	public void playScene3(){
		PlayerPrefs.SetInt ("SelectedScene", 3);

		scrollViewMaps.active = false;
		scrollViewCars.active = true;
		cars.SetActive (true);

		Maps.SetActive (false);
		sphere.SetActive (true);
		ShowRoomCamera.active=true;
		pannelButton.active=true;
		carsObj[0].SetActive(true);
		carsObj[1].SetActive(false);
		carsObj[2].SetActive(false);
		BackButton.SetActive (false);
		NextButton.SetActive (true);
		sound.PlayOneShot(clickBtn);
		AdsManager.ShowHeyzapInterstitial();
	}
	public void playScene4(){
		PlayerPrefs.SetInt ("SelectedScene", 4);

		scrollViewMaps.active = false;
		Maps.SetActive (false);
		scrollViewCars.active = true;
		cars.SetActive (true);
		sphere.SetActive (true);
		ShowRoomCamera.active=true;
		pannelButton.active=true;
		carsObj[0].SetActive(true);
		carsObj[1].SetActive(false);
		carsObj[2].SetActive(false);
		BackButton.SetActive (false);
		NextButton.SetActive (true);
		sound.PlayOneShot(clickBtn);
		AdsManager.ShowHeyzapInterstitial();
	}
	/// <summary>
	/// playScene1 to playScene4 index entries 0 to 2, so the array needs at least three cars.
	/// </summary>
	public GameObject[] carsObj;
	public void PlayCar(){
		sound.PlayOneShot(clickBtn);
		text.SetActive(true);
		print ("this is canvasScript  car num "+CarSelectionscript.x);

		// Only values 0 to 3 store EnableCar and load the level; any other value leaves the scene
		// as is with text shown. BlinkStartScript reads EnableCar as an array index in the loaded
		// level.
		switch(CarSelectionscript.x){
		case 0:
			PlayerPrefs.SetInt("EnableCar",0);
			Application.LoadLevel(PlayerPrefs.GetInt("SelectedScene"));
			break;
		case 1:
			PlayerPrefs.SetInt("EnableCar",1);
			Application.LoadLevel (PlayerPrefs.GetInt("SelectedScene"));
			break;
		case 2:
			PlayerPrefs.SetInt("EnableCar",2);
			Application.LoadLevel (PlayerPrefs.GetInt("SelectedScene"));
			break;
		case 3:
			PlayerPrefs.SetInt("EnableCar",3);
			Application.LoadLevel (PlayerPrefs.GetInt("SelectedScene"));
			break;
		}

	}


	//Scene unclock code should be here
	public void Unlock2()
	{

		// Both the coin and experience requirements must hold; the coins are deducted, the unlock
		// flag is stored, and the map cards are redrawn so the card shows unlocked.
		if (PlayerPrefs.GetInt ("TotalCoins")>=30000 && PlayerPrefs.GetInt("ExperirnceLevel")>=5) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 30000);
			PlayerPrefs.SetInt ("UnlockScene2", 1);
			pannel.GetComponent<CanvasScript>().updateCanvas();
		}
	}

	public void Unlock3()
	{
		
		if (PlayerPrefs.GetInt ("TotalCoins")>=50000 && PlayerPrefs.GetInt("ExperirnceLevel")>=7) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 50000);
			PlayerPrefs.SetInt ("UnlockScene3", 1);
			pannel.GetComponent<CanvasScript>().updateCanvas();
		}
	}

	public void Unlock4()
	{
		
		if (PlayerPrefs.GetInt ("TotalCoins")>=75000 && PlayerPrefs.GetInt("ExperirnceLevel")>=10) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 75000);
			PlayerPrefs.SetInt ("UnlockScene4", 1);
			pannel.GetComponent<CanvasScript>().updateCanvas();
		}else{
			print("Please collect the coin and increase ExperirnceLevel then buy ...! ");
		}
	}
	//car Unlock code shoul be here
	public void UnclockCar2()
	{
		// The car flag "car2" is stored as 1; no display is refreshed here.
		if (PlayerPrefs.GetInt ("TotalCoins")>=15000) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 15000);
			PlayerPrefs.SetInt ("car2", 1);
		}else{
			print("Please collect the coin then buy car2...! ");
		}
	}

	public void UnclockCar3()
	{
		if (PlayerPrefs.GetInt ("TotalCoins")>=25000) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 25000);
			PlayerPrefs.SetInt ("car3", 1);
		}else{
			print("Please collect the coin then buy car3...! ");
		}
	}


	/// <summary>
	/// Leaves the main panel for the map list and switches OnGUI to the currency counters.
	/// </summary>
	public void playmethod(){
	
		layer = mainMenuLayer.SceneLayer;
		mainpanel.active = false;
		scrollViewMaps.active =true;
		sound.PlayOneShot(clickBtn);
	}
	void OnGUI()
	{
		switch(layer)
		{

		case mainMenuLayer.mainLayer:

			// Toggles the stored soundOff flag, pauses or resumes all audio, and keeps ismute in
			// step; CameraScript reads the same flag every frame.
			if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.width * 0.05f, Screen.width * 0.15f, (Screen.width * 0.15f) * 0.82f), string.Empty, soundBtn))
			{
				if (PlayerPrefs.GetInt ("soundOff") == 0) {
					soundBtn.normal.background=Resources.Load ("mute volume") as Texture2D;
						PlayerPrefs.SetInt ("soundOff", 1);
						AudioListener.pause = true;
						ismute=true;
				} 
				else {
					soundBtn.normal.background=Resources.Load ("volume") as Texture2D;
						PlayerPrefs.SetInt ("soundOff", 0);
						AudioListener.pause = false;
						ismute=false;
				}
			}

			GUI.DrawTexture(new Rect(Screen.width*0.225f,Screen.width*0.015f,Screen.width*0.5f,(Screen.width*0.5f)*0.327f),XpStyle.normal.background);
			GUI.DrawTexture(new Rect(Screen.width*0.25f,Screen.width*0.0925f,Screen.width*0.25f,(Screen.width*0.25f)*0.11f),stageEmpty);
			// Fill width is 23% of screen width times xpstage/10: at 1000 px and xpstage 4 the bar
			// is 92 px wide.
			GUI.DrawTexture(new Rect(Screen.width*0.26f,Screen.width*0.095f,(Screen.width*0.23f)*xpstage/10,(Screen.width*0.2f)*0.11f),stageFull);
			GUI.Label(new Rect(Screen.width*0.585f,Screen.width*0.07f, Screen.width*0.1f,(Screen.width*0.1f)*0.86f),string.Empty+xp,XPtextStyle);
			
			break;
		
		case mainMenuLayer.SceneLayer:
			
			// The counters read PlayerPrefs every OnGUI call, so purchases show at once.
			GUI.DrawTexture(new Rect(Screen.width*0.0f,Screen.width*0.0f,Screen.width*0.4f,(Screen.width*0.4f)*0.35f),coin);
			GUI.Label(new Rect(Screen.width*0.175f,Screen.width*0.03f, Screen.width*0.5f,(Screen.width*0.1f)*0.86f),string.Empty+PlayerPrefs.GetInt ("TotalCoins"),coinStyle);
			
			GUI.DrawTexture(new Rect(Screen.width*0.6f,0.0f,Screen.width*0.4f,(Screen.width*0.4f)*0.35f),daimond);
			GUI.Label(new Rect(Screen.width*0.8025f,Screen.width*0.03f, Screen.width*0.365f,(Screen.width*0.1f)),string.Empty+PlayerPrefs.GetInt ("TotalDaimonds"),daimondStyle);
			break;
			
		}
	}
	/// <summary>
	/// Quitting and pausing both send the same notification call.
	/// </summary>
	void OnApplicationQuit() {
		print("adfa");
		LocalNotification.SendNotification(1,2L,"Turbo Speed Rush","Turbo Speed Rush waiting for ur responce. Challenge your freinds", new Color32(0xff, 0x44, 0x44, 255), true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);
	}
	void OnApplicationPause (bool paused) {
		// Only on pausing, not on resuming.
		if (paused) {
			print("adfa");
			LocalNotification.SendNotification(1,2L,"Turbo Speed Rush","Turbo Speed Rush waiting for ur responce. Challenge your freinds", new Color32(0xff, 0x44, 0x44, 255), true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);
		}
		
	}
}
