/*
 * Draws the in-game HUD with immediate-mode GUI: the stage goal and its progress, coin and
 * distance counters, a three-slot turbo meter, a pause menu and an end-of-run screen. It reads
 * shared static state from gamemanager, powerUpsTrigger and CanvasButtons, and writes goal
 * completion to PlayerPrefs. Update handles the Escape pause toggle and scales fonts to screen
 * height. OnGUI picks which panels to draw from the gamefailed, gamefinished, gamepaused and
 * showUI flags. Pausing sets Time.timeScale to 0, and Update then pauses the AudioListener. The
 * script also loads and shows ads and schedules a local notification when the app quits or goes to
 * the background.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class GUIManagerScript : MonoBehaviour {
	public GUIStyle style, scoreStyle, coinStyle, distanceStyle; 
	/// <summary>
	/// These are base goal counts per stage; OnGUI multiplies each by ExperirnceLevel + 1, so coins
	/// = 50 at level 2 gives a target of 150.
	/// </summary>
	public int bigCoins, coins, destroyVehicleTurbo, CoverDistance, destroyVehicleTrcuk, CollectNOS, destroyPoliceTruck;
	public int collectTruck, destroyPoliceTurbo, destroyVehiclesShield;
	public Texture turboOn, turboOff, backGround, pauseBackground, distanceBackTexture, goalBackTexture;
	public GUIStyle homeBtn, restartBtn, resumeBtn;
	public Sprite  coinTexture;
	/// <summary>
	/// Static flag that switches OnGUI to the results screen; while it is true, audio is paused on
	/// every GUI pass.
	/// </summary>
	public static bool showUI = false;
	/// <summary>
	/// Latches true once the stage target is reached and is not reset in this script, so "Goal
	/// Accomplished" stays for the rest of the scene.
	/// </summary>
	private bool goalAchived;
	public GUIStyle pauseBtnTex;
	/// <summary>
	/// Guards the PlayerPrefs progress write so a completed goal is recorded once per scene load,
	/// even though OnGUI runs several times per frame.
	/// </summary>
	bool onetime = false;
	/// <summary>
	/// Makes the interstitial show only once on the results screen.
	/// </summary>
	bool adshow = false;
	void Start () {
        
		AdsManager.LoadAdmobInterstitial();
		
		goalAchived = false;
		onetime = true;

		// AudioListener.pause is global and outlives scene loads, so a pause or results screen
		// from an earlier scene could leave audio off; it is restored here unless muted.
		if (CanvasButtons.ismute == false) {
		
				AudioListener.pause = false;
		  

		}
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
       
       

    }
	
	// Update is called once per frame

	void Update () {
		// Any pause through timeScale 0 also pauses audio. The resume button and Escape turn audio
		// back on unless muted.
		if (Time.timeScale == 0f) {
			AudioListener.pause = true;
		}
		// Recomputed each frame so text follows screen height; e.g. a 1080-pixel-tall screen gives
		// 1080 × 0.035 = 37.8, truncated to 37.
		style.fontSize = (int)(Screen.height * 0.035f);
		scoreStyle.fontSize = (int)(Screen.height * 0.035f);
		coinStyle.fontSize = (int)(Screen.height * 0.0375f);
		distanceStyle.fontSize = (int)(Screen.height * 0.0375f);
		
		// Escape toggles pause during play but is ignored once the game has failed; on resume,
		// audio comes back only when not muted.
		if (Input.GetKeyDown(KeyCode.Escape) && gamemanager.gamefailed == false){ 
			if(gamemanager.gamepaused == false){
				Time.timeScale = 0F;
				gamemanager.gamepaused = true;}
			else{ 
				Time.timeScale = 1F;
				gamemanager.gamepaused = false;
				if(CanvasButtons.ismute == false)
					AudioListener.pause = false;}
		}
		
		
	}
	
	void OnGUI(){
		
		
		// The HUD is drawn only during active play, not after failure, after finishing or while
		// paused.
		if(gamemanager.gamefailed == false && gamemanager.gamefinished == false && gamemanager.gamepaused == false ){
			string stage = string.Empty;
			string goal = string.Empty;
			// Each case builds the stage label and a "progress / target" string, where target =
			// base × (ExperirnceLevel + 1); e.g. bigCoins 5 at level 1 with three collected reads
			// "3 / 10".
			switch (gamemanager.stageLevel)
			{
				case 0:
				{
					stage = "Collect Big Coins";
					goal = powerUpsTrigger.bigCoinsInc + " / " + (bigCoins * (PlayerPrefs.GetInt("ExperirnceLevel") + 1));
					if(powerUpsTrigger.bigCoinsInc >= bigCoins* (PlayerPrefs.GetInt("ExperirnceLevel") + 1))
						goalAchived = true;
					
					break;
				}
				case 1:
				{
					stage = "Collect Coins";
					goal = powerUpsTrigger.coinsInc + " / " + (coins* (PlayerPrefs.GetInt("ExperirnceLevel") + 1));
					if(powerUpsTrigger.coinsInc >= coins* (PlayerPrefs.GetInt("ExperirnceLevel") + 1))
						goalAchived = true;
					break;
				}
				case 2:
				{
					stage = "Hit Traffic Using Turbo";
					goal = powerUpsTrigger.turboInc + " /  " + (destroyVehicleTurbo * (PlayerPrefs.GetInt("ExperirnceLevel") + 1));
				if(powerUpsTrigger.turboInc >= destroyVehicleTurbo * (PlayerPrefs.GetInt("ExperirnceLevel") + 1))
						goalAchived = true;
					break;
				}
				case 3:
				{
					stage = "Cover Distance";
					goal = powerUpsTrigger.distanceCovered + " / " + (CoverDistance * (PlayerPrefs.GetInt("ExperirnceLevel") + 1));
					if(powerUpsTrigger.distanceCovered >= CoverDistance* (PlayerPrefs.GetInt("ExperirnceLevel") + 1))
						goalAchived = true;
					break;
				}
				case 4:
				{
					stage = "Hit Traffic Using Big Foot";
					goal = powerUpsTrigger.truckHitCars + " / " + (destroyVehicleTrcuk* (PlayerPrefs.GetInt("ExperirnceLevel") + 1));
					if(powerUpsTrigger.truckHitCars >= destroyVehicleTrcuk* (PlayerPrefs.GetInt("ExperirnceLevel") + 1))
						goalAchived = true;
					break;
				}
				case 5:
				{
					stage = "Collect Turbo Packs";
					goal = powerUpsTrigger.turboCounter + " / " + (CollectNOS* (PlayerPrefs.GetInt("ExperirnceLevel") + 1));
					if(powerUpsTrigger.turboCounter >= CollectNOS* (PlayerPrefs.GetInt("ExperirnceLevel") + 1))
						goalAchived = true;
					break;
				}
				case 6:
				{
					stage = "Hit Police Cars Using Big Foot";
					goal = powerUpsTrigger.truchHitPolice + " / " + (destroyPoliceTruck* (PlayerPrefs.GetInt("ExperirnceLevel") + 1));
					if(powerUpsTrigger.truchHitPolice >= destroyPoliceTruck* (PlayerPrefs.GetInt("ExperirnceLevel") + 1))
						goalAchived = true;
					break;
				}
				case 7:
				{
					stage = "Collect Big Foot";
					goal = powerUpsTrigger.truckCounter  + " / " + (collectTruck* (PlayerPrefs.GetInt("ExperirnceLevel") + 1));
					if(powerUpsTrigger.truckCounter >= collectTruck* (PlayerPrefs.GetInt("ExperirnceLevel") + 1))
						goalAchived = true;
					break;
				}
				case 8:
				{
					stage = "Hit Police Cars Using Trubo/Shield";
					goal = powerUpsTrigger.policeCar + "/" + (destroyPoliceTurbo* (PlayerPrefs.GetInt("ExperirnceLevel") + 1));
					if(powerUpsTrigger.policeCar >= destroyPoliceTurbo * (PlayerPrefs.GetInt("ExperirnceLevel") + 1))
						goalAchived = true;
					break;
				}
				case 9:
				{
					stage = "Hit Traffic using Shield";
					goal = powerUpsTrigger.shieldInc + " / " + (destroyVehiclesShield* (PlayerPrefs.GetInt("ExperirnceLevel") + 1));
				if(powerUpsTrigger.shieldInc >= destroyVehiclesShield* (PlayerPrefs.GetInt("ExperirnceLevel") + 1))
						goalAchived = true;
					break;
				}

			}
			// Besides stopping time and audio, the pause button shows a Unity Ads ad if one is
			// ready.
			if(GUI.Button(new Rect(Screen.width*0.8f,Screen.height*0.12f, Screen.width * 0.23f,Screen.height*0.09f), string.Empty, pauseBtnTex)){
				Time.timeScale = 0F;
				gamemanager.gamepaused = true;
				AudioListener.pause = true;
				 if (Advertisement.IsReady() == true) 
				Advertisement.Show();
				
			}
		
			GUI.DrawTexture(new Rect (0f, Screen.width*0.14f,Screen.width,Screen.height*-0.08f), goalBackTexture);
			// Before the goal is met, the stage name and progress are shown; afterwards a single
			// completion line replaces both.
			if(goalAchived == false){
				GUI.TextField(new Rect(Screen.width*0.25f,Screen.width*0.08f,Screen.width*0.5f,Screen.height*-0.01f),stage,style);
				GUI.TextField(new Rect(Screen.width*0.25f,Screen.width*0.14f,Screen.width*0.5f,Screen.height*-0.01f),goal,scoreStyle);
			}
			else{
				GUI.TextField(new Rect(Screen.width*0.25f,Screen.width*0.1f,Screen.width*0.5f,Screen.height*-0.01f),"Goal Accomplished" ,style);
				// Advances "stage" from 0 up to 9. A completion at stage 9 wraps it to 0 and
				// raises ExperirnceLevel by one, so each level spans ten stage values.
				if(onetime == true){
					// Marks this level and stage as done under a key joined from the level,
					// "stage" and the stage number; e.g. level 1, stage 4 sets "1stage4" to 1.
					PlayerPrefs.SetInt(string.Empty + PlayerPrefs.GetInt("ExperirnceLevel") + "stage" + gamemanager.stageLevel , 1);
					if(PlayerPrefs.GetInt("stage") < 9)
						PlayerPrefs.SetInt("stage",PlayerPrefs.GetInt("stage") + 1);
					else{
						PlayerPrefs.SetInt("stage",0);
						PlayerPrefs.SetInt("ExperirnceLevel",PlayerPrefs.GetInt("ExperirnceLevel") + 1);
					}
					onetime = false;
				}
			}
			
			// The HUD counters use smaller fonts than the sizes Update set; the results screen
			// later sets its own.
			coinStyle.fontSize = (int) (Screen.height * 0.03f);
			distanceStyle.fontSize = (int) (Screen.height * 0.03f);
			GUI.DrawTexture(new Rect (0f, Screen.width*0.12f,Screen.width*0.3f, Screen.width*0.3f*0.351f), coinTexture.texture);
			GUI.TextField(new Rect(Screen.width*0.15f,Screen.width*0.14f,Screen.width*0.5f-Screen.width*0.15f,Screen.height*0.05f),""+powerUpsTrigger.coinsInc, coinStyle);
			GUI.DrawTexture(new Rect (Screen.width*0.68f,Screen.width*0.125f, Screen.width*0.35f, Screen.width*0.35f*0.351f), distanceBackTexture);
			GUI.TextField(new Rect(Screen.width*0.52f,Screen.width*0.19f,Screen.width*0.5f-Screen.width*0.15f,Screen.height*0.0f),""+powerUpsTrigger.distanceCovered +"+", distanceStyle);
			
			
			// Turbo meter with three slots stacked bottom to top inside a right-edge group; slot n
			// is lit when turboCount is at least n, so turboCount 2 lights the bottom and middle
			// slots.
			Rect nosStatus = new Rect(Screen.width*0.8f, Screen.height*0.2f, Screen.width*0.2f, Screen.width*0.4f);
			GUI.BeginGroup(nosStatus);
			if(powerUpsTrigger.turboCount >=1)
				GUI.DrawTexture(new Rect(nosStatus.width*0.1f, nosStatus.height*0.66f, nosStatus.height*0.33f*0.76f, nosStatus.height * 0.35f), turboOn);
			else
				GUI.DrawTexture(new Rect(nosStatus.width*0.1f, nosStatus.height*0.66f, nosStatus.height*0.33f*0.77f, nosStatus.height * 0.35f), turboOff);
			if(powerUpsTrigger.turboCount >=2)
				GUI.DrawTexture(new Rect(nosStatus.width*0.1f, nosStatus.height*0.33f , nosStatus.height*0.33f*0.77f, nosStatus.height * 0.35f), turboOn);
			else
				GUI.DrawTexture(new Rect(nosStatus.width*0.1f, nosStatus.height*0.33f , nosStatus.height*0.33f*0.76f, nosStatus.height * 0.35f), turboOff);
			if(powerUpsTrigger.turboCount >=3)
				GUI.DrawTexture(new Rect(nosStatus.width*0.1f, nosStatus.height*0f, nosStatus.height*0.33f*0.76f, nosStatus.height * 0.35f), turboOn);
			else
				GUI.DrawTexture(new Rect(nosStatus.width*0.1f, nosStatus.height*0f, nosStatus.height*0.33f*0.76f, nosStatus.height * 0.35f), turboOff);
			GUI.EndGroup();
		}
		// Time.timeScale is global and would stay 0 in the next scene, so home and restart set it
		// back to 1 before loading.
		if(gamemanager.gamepaused){
			GUI.DrawTexture(new Rect (Screen.width*0.05f,Screen.height*0.5f - Screen.width*0.9f*0.7f/2,Screen.width*0.9f,  Screen.width*0.9f*0.7f), pauseBackground);
			if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.475f, Screen.width * 0.2f, Screen.width*0.2f), string.Empty, resumeBtn)){
				Time.timeScale = 1F;
				gamemanager.gamepaused = false;
				if(CanvasButtons.ismute == false){
					AudioListener.pause = false;
				}
				}
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.475f, Screen.width * 0.2f, Screen.width*0.2f), string.Empty, homeBtn)){
				Time.timeScale = 1F;
				Application.LoadLevel(0);}
			if(GUI.Button(new Rect(Screen.width*0.6f,Screen.height*0.475f, Screen.width * 0.2f, Screen.width*0.2f), string.Empty, restartBtn)){
				Time.timeScale = 1F;
				Application.LoadLevel(Application.loadedLevel);}
		}
		
		if(showUI == true){
			// Shows the loaded interstitial once, then loads another one.
			if(adshow == false){
				AdsManager.ShowAdmobInterstitial();
				AdsManager.LoadAdmobInterstitial();
				adshow = true;
			}
			coinStyle.fontSize = (int) (Screen.height * 0.045f);
			distanceStyle.fontSize = (int) (Screen.height * 0.035f);
			
			coinStyle.fontStyle = FontStyle.Normal;
			distanceStyle.fontStyle = FontStyle.Normal;
			
			
			GUI.DrawTexture(new Rect (- Screen.width * 0.01f, Screen.height*0.2f, Screen.width*1.01f, Screen.height * 0.5f), backGround);
			
			// Left column holds the labels and right column the values, at matching heights.
			GUI.Label(new Rect(Screen.width*0.025f, Screen.height*0.35f ,Screen.width*0.5f,Screen.height*0.1f),"Coins : ", distanceStyle); 
			GUI.Label(new Rect(Screen.width*0.025f, Screen.height*0.4f ,Screen.width*0.5f,Screen.height*0.09f), "Distance : ", distanceStyle);
			
			GUI.Label(new Rect(Screen.width*0.525f, Screen.height*0.35f, Screen.width*0.5f,Screen.height*0.1f)," " +powerUpsTrigger.coinsInc, coinStyle);  		   	 
			GUI.Label(new Rect(Screen.width*0.525f, Screen.height*0.4f, Screen.width*0.5f,Screen.height*0.1f), " " +powerUpsTrigger.distanceCovered + " m", coinStyle);
			
			
			if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.5f, Screen.width*0.25f, Screen.width*0.25f*1f), string.Empty, homeBtn)){
				Application.LoadLevel(0); }
			if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.5f, Screen.width*0.25f, Screen.width*0.25f*1f), string.Empty, restartBtn)){
				Application.LoadLevel(Application.loadedLevel);}
			
			// Set on every pass so the results screen stays silent even if something else unpauses
			// audio.
			AudioListener.pause = true;
		}
		
	}
    void OnApplicationQuit()
    {
        print("adfa");

       
        // Schedules a local notification on quit; OnApplicationPause sends the same one when the
        // app goes to the background.
        LocalNotification.SendNotification(1, 2, "Turbo Speed Rush", "Turbo Speed Rush waiting for ur responce. Challenge your freinds", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "", LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);  
    }
    void OnApplicationPause(bool paused)
    {
        // Runs only when the app is leaving the foreground, not when it comes back.
        if(paused)
        {
            print("adfa");
            LocalNotification.SendNotification(1, 2, "Turbo Speed Rush", "Turbo Speed Rush waiting for ur responce. Challenge your freinds", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "", LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);
        }
    }
}
