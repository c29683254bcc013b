/*
 * Drives a four-wheel car from touch pedals or, in the Windows editor, the keyboard, and runs the
 * level's immediate-mode GUI, timer, coin count and win or loss checks. Update reads touches into
 * the brake, wheelInput and isDirForward fields, and FixedUpdate turns those fields into wheel
 * torque and steering. Level outcome is shared through static flags on GameManager: collisions and
 * the timer set GAME_OVER, the pause button sets GAME_PAUSED, Escape toggles GAME_QUIT, and two
 * downward rays set Success. OnGUI then picks which HUD or dialog to draw from those flags, and
 * each dialog holds Time.timeScale at zero while it is shown.
 */
using UnityEngine;

[System.Serializable]
public class SmallCarControlScript1 : MonoBehaviour {

	public WheelCollider WheelFL;
	public WheelCollider WheelFR;
	public WheelCollider WheelRL;
	public WheelCollider WheelRR;
	public Transform WheelFLTrans;
	public Transform WheelFRTrans;
	public Transform WheelRLTrans;
	public Transform WheelRRTrans;

	/// <summary>
	/// Scales the drive input: with wheelInput at 1 each wheel gets 50 torque, and at -1 it gets
	/// -50 and drives backwards.
	/// </summary>
	public float MaxTorque	= 50;
	public int LevelName;

	/// <summary>
	/// Counts Concrete_Barrier hits on scene index 5 and above; the third hit ends the game and
	/// resets it to zero.
	/// </summary>
	public int Col_Count;
	public Renderer rend;

	bool ShowLevelGameGUI;
	bool brake;
	bool Race;

	/// <summary>
	/// Direction the accelerator drives in; tapping the gear button flips it, and MapGamePlayMenu
	/// picks the forward or reverse gear texture from it.
	/// </summary>
	bool isDirForward = true;

	public GUIStyle mystyle;
	public int GuiTime;	
	/// <summary>
	/// Set once both parking rays land on "parking"; this class never clears it, so the
	/// level-complete dialog stays up until a scene loads.
	/// </summary>
	bool Success;
	public int LevelNo;

	public Texture2D RestartTex;
	public Texture2D ResumeTex;
	public Texture2D HomeTex;
	public Texture2D NextTex;

	public Texture2D HideTex;
	public Texture2D QuitTex;
	public Texture2D YesTex;
	public Texture2D NoTex;

	bool Pause;
	
	/// <summary>
	/// Subtracted from Time.timeSinceLevelLoad in the countdown; this class never assigns it, so it
	/// keeps its default of zero.
	/// </summary>
	int StartTime;
	int RestTime;
	int RoundedRestSecs;
	/// <summary>
	/// Seconds left on the level timer, recomputed on every MapGamePlayMenu call.
	/// </summary>
	int RestSecs;
	int DisplaySec;
	public int displayMinutes;
	
	public int CountDownSec;
	public string textTime;

	Rect QuitRect;
	public Rect brakeRect;
	public Rect AccRect;
	public Rect PauseRect;
	public Texture2D AccTex;
	public Texture2D brakeTex;
	public Texture2D PauseTex;

	public Rect GameOverRect;
	public Rect GamePauseRect;
	public Texture2D GameOverTex;
	public Texture2D GamePauseTex;

	public Rect LevelCompRect;
	public Texture2D LevelCompTex;

	public Rect GareRectFwd;
	public Rect GareRectRev;

	public Texture2D GareTexFwd;
	public Texture2D GareTexRev;

	public Texture2D ClockTex;
	public Texture2D CoinTex;
	public Texture2D HeartTex;

	public Rect ClockRect;
	public Rect CoinRect;
	public Rect HeartRect;

	public bool LevelCompleted;
	public bool isGameStart = true;
	
	/// <summary>
	/// Screen size captured once in Start; every HUD and dialog rect is a fraction of these, so the
	/// layout does not follow a later resolution change.
	/// </summary>
	int w;
	int h;
    public GUIStyle style;

	public Transform FrontParkObj;
	public Transform BackParkObj;
	
	/// <summary>
	/// Drive direction from the touch pedals, 1, -1 or 0; FixedUpdate multiplies MaxTorque by it on
	/// non-editor platforms.
	/// </summary>
	public  int wheelInput;
	public int score;
	/// <summary>
	/// Static, so the score is shared by every instance rather than kept per car; each coin and the
	/// parking bonus add 100.
	/// </summary>
	[System.NonSerialized]
	public static int Total_Score;
	bool Onetime;  

	public AudioSource shot;
	public AudioClip coinSound;
	/// <summary>
	/// Static steering input; FixedUpdate multiplies it by 15 to get the front wheels' steer angle
	/// in degrees.
	/// </summary>
	[System.NonSerialized]
    public static float xAxis;
	public bool isBtnVisible = true;
	public int Coins;
	/// <summary>
	/// Lives shown beside the heart icon; a Concrete_Barrier hit on scene index 5 or later takes
	/// one.
	/// </summary>
	public int Chances  = 3;
	public int LevelComplete;
	/// <summary>
	/// Score shown in the level-complete dialog, climbing toward Total_Score by 0.9 per OnGUI call
	/// instead of jumping to it.
	/// </summary>
	float scoreTally;

	public GameObject AdmonInterst;
	/// <summary>
	/// The first two flags let the level-complete and game-over dialogs each spawn the ad prefab
	/// only once per scene load.
	/// </summary>
	bool levelCompAd=true,gameoverAd=true,isQuit;

	public GameObject brakeLightleft;
	public GameObject brakeLightRight;

	public virtual void  Start (){

		// Brake lights start off and are switched on only while a brake input is held.
		brakeLightleft.renderer.enabled = false;
		brakeLightRight.renderer.enabled = false;

		// Reset saved data after complete game
		GameManager.ResetData();


		w = Screen.width;
		h = Screen.height;

		brakeTex = Resources.Load("Pedals/brake") as Texture2D;
		PauseTex = Resources.Load("CarParkingBtns/pause") as Texture2D;
		AccTex = Resources.Load("Pedals/race") as Texture2D;
		
		ClockTex = Resources.Load("graphic/timer") as Texture2D;
		CoinTex = Resources.Load("graphic/Coin") as Texture2D;
		HeartTex = Resources.Load("graphic/Heart") as Texture2D;
		
		QuitTex = Resources.Load("graphic/quit") as Texture2D;
		RestartTex = Resources.Load("CarParkingBtns/restart") as Texture2D;
		ResumeTex = Resources.Load("CarParkingBtns/resume") as Texture2D;
		HomeTex = Resources.Load("CarParkingBtns/menue") as Texture2D;
		NextTex = Resources.Load("CarParkingBtns/next") as Texture2D;
		
		// Rects are screen fractions; on a 1280x720 screen the brake rect sits at (921.6, 540) and
		// measures 115.2 by 108.
		brakeRect = new Rect( 0.72f * w,  0.75f * h, 0.09f * w, 0.15f * h );
		AccRect = new Rect( 0.88f * w,  0.75f * h, 0.08f * w, 0.15f * h );
		PauseRect = new Rect( 0.9f * w,  0.045f * h, 0.08f * w, 0.15f * h );
		
		// All four dialog rects are the same: 60% of the width and 50% of the height, centred, so
		// at 1280x720 they span x 256 to 1024 and y 180 to 540.
		GamePauseRect = new Rect(w * 0.5f - 0.6f * w * 0.5f, h * 0.5f - 0.5f * h * 0.5f,0.6f * w, 0.5f * h);
		QuitRect = new Rect(w * 0.5f - 0.6f * w * 0.5f, h * 0.5f - 0.5f * h * 0.5f,0.6f * w, 0.5f * h);
		GameOverRect = new Rect(w * 0.5f - 0.6f * w * 0.5f, h * 0.5f - 0.5f * h * 0.5f,0.6f * w, 0.5f * h);
		LevelCompRect = new Rect(w * 0.5f - 0.6f * w * 0.5f, h * 0.5f - 0.5f * h * 0.5f,0.6f * w, 0.5f * h);

		GareRectFwd = new Rect(w * 0.9f , h * 0.4f, w * 0.08f, h * 0.15f);
		GareRectRev = new Rect(w * 0.9f , h * 0.2f, w * 0.08f, h * 0.15f);
		
		ClockRect = new Rect(w * 0.01f , h * 0.04f, w * 0.04f, h * 0.06f);
		CoinRect = new Rect(w * 0.01f , h * 0.2f, w * 0.04f, h * 0.06f);
		HeartRect = new Rect(w * 0.01f , h * 0.13f, w * 0.04f, h * 0.06f);
		
		// Time.timeScale carries over scene loads, and the restart, next and home buttons are
		// pressed while a dialog holds it at zero, so it is restored here.
		Time.timeScale = 1;		// Set  Game Resume If Paused
		
		// Lowers the rigidbody's centre of mass to local y -0.5, keeping x and z, which makes the
		// car less likely to roll over.
		float newOffsetY = -0.50f;
		Vector3 massCenter = rigidbody.centerOfMass;
		massCenter.y = newOffsetY;
		rigidbody.centerOfMass = massCenter;		
		style.fontSize = 26;
        style.normal.textColor = Color.yellow;

		// Overwrites any inspector value with the prefab loaded from Resources; the pause button
		// and the dialogs instantiate it.
		AdmonInterst = Resources.Load("AdmobInterst",typeof(GameObject)) as GameObject;

	}

	/// <summary>
	/// Applies wheel forces on each physics step; the Space key check runs last, so it overrides
	/// whatever the touch branches set.
	/// </summary>
	public virtual void FixedUpdate (){
		
		if(!brake)
		{
			// Releasing the brake clears the rear brake torque first, otherwise the last 200 would
			// stay applied.
			WheelRR.brakeTorque = 0;
			WheelRL.brakeTorque = 0;


		
			// In the Windows editor drive comes from the Vertical axis, elsewhere from wheelInput;
			// both steer from xAxis, so an xAxis of 0.5 gives 7.5 degrees.
			if (Application.platform  == RuntimePlatform.WindowsEditor)
			{
				WheelRL.motorTorque = MaxTorque * Input.GetAxis("Vertical");
				WheelRR.motorTorque = MaxTorque * Input.GetAxis("Vertical");
				WheelFL.motorTorque = MaxTorque * Input.GetAxis("Vertical");
				WheelFR.motorTorque = MaxTorque * Input.GetAxis("Vertical");

				WheelFL.steerAngle = xAxis*15;
				WheelFR.steerAngle = xAxis*15;
				
			}
			else 
			{
				WheelRL.motorTorque = MaxTorque * wheelInput;
				WheelRR.motorTorque = MaxTorque * wheelInput;
				WheelFL.motorTorque = MaxTorque * wheelInput;
				WheelFR.motorTorque = MaxTorque * wheelInput;
				
				WheelFL.steerAngle = xAxis*15;
				WheelFR.steerAngle = xAxis*15;
			}
		}
		
		if(brake)
		{
			// Braking acts only on the rear wheels, and the motor torque of all four is cleared.
			WheelRR.brakeTorque = 200;
			WheelRL.brakeTorque = 200;
			WheelRR.motorTorque = 0;
			WheelRL.motorTorque = 0;
			WheelFR.motorTorque = 0;
			WheelFL.motorTorque = 0;
		}

		// Held Space forces the same rear braking and zero torque as the touch brake, on any
		// platform, and lights the brake lights.
		if( Input.GetKey(KeyCode.Space)  )
		{
			brakeLightleft.renderer.enabled = true;
			brakeLightRight.renderer.enabled = true;
			WheelRR.brakeTorque = 200;
			WheelRL.brakeTorque = 200;
			WheelRR.motorTorque = 0;
			WheelRL.motorTorque = 0;
			WheelFR.motorTorque = 0;
			WheelFL.motorTorque = 0;
			print("Brake Pressed");
			
		}
		else if( Input.GetKeyUp(KeyCode.Space)  )
		{	
			brakeLightleft.renderer.enabled = false;
			brakeLightRight.renderer.enabled = false;
			print("Brake Up");
		}

	}
	
	
	
	/// <summary>
	/// A Coin-tagged trigger adds one coin and 100 to the shared score, then destroys the coin so
	/// it cannot be counted again.
	/// </summary>
	public virtual void   OnTriggerEnter ( Collider other   ){
		Debug.Log("OnTriggerEnter() was called");
		if(other.tag == "Coin"){
			Coins	++;
			Total_Score	+=	100;
			Debug.Log("Score is now " + Total_Score);
			Destroy(other.gameObject);
		}
	}

	/// <summary>
	/// Reads touches into the brake and drive fields, checks the parking spot and toggles the quit
	/// flag; FixedUpdate acts on the fields.
	/// </summary>
	public virtual void Update (){

		if(brake)
		{
			// While braking, all four suspension distances are set to 0.15; this class does not
			// change them afterwards.
			WheelFL.suspensionDistance = 0.15f;
			WheelFR.suspensionDistance = 0.15f;
			WheelRL.suspensionDistance = 0.15f;
			WheelRR.suspensionDistance = 0.15f;
		}
		
		foreach (Touch touch in Input.touches) {
			// Touch y counts up from the bottom while GUI rects count down from the top, so y is
			// flipped: on a 720-high screen a touch at y 100 becomes 620.
			Vector2 fingerPos = new Vector2 ( touch.position.x, Screen.height - touch.position.y );

			// Only the Began phase toggles, so holding a finger on the gear button flips direction
			// once, not every frame.
			if( touch.phase == TouchPhase.Began && GareRectFwd.Contains( fingerPos ) )
				isDirForward = !isDirForward;

			// A held touch keeps braking or accelerating each frame; the brake rect is tested
			// first, so one touch cannot do both.
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled ){

				if( brakeRect.Contains( fingerPos ) )
				{
					print("Brake Pressed");
					brake = true;

					brakeLightleft.renderer.enabled = true;
					brakeLightRight.renderer.enabled = true;
				}
			else if( AccRect.Contains( fingerPos ) )
			{
				if(isDirForward)
					wheelInput = 1;
				else
					wheelInput = - 1;
			}
			}
			else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled )
			{
				// Any ending touch clears both brake and drive, even while another finger still
				// holds a pedal.
				brake = false;
				wheelInput = 0;
				brakeLightleft.renderer.enabled = false;
				brakeLightRight.renderer.enabled = false;
			}

		}
		
		// Vector3.up in local space is used as the car's up axis, so -carUp casts straight down
		// below the car.
		Vector3 carUp = transform.TransformDirection(Vector3.up);
		RaycastHit hit1 = new RaycastHit();
		RaycastHit hit2 = new RaycastHit();
		// Both rays must hit something, and both the front and the back point must be over the
		// "parking" tag.
		if ( (Physics.Raycast(FrontParkObj.position, -carUp, out hit1)) &&   (Physics.Raycast(BackParkObj.position, -carUp, out hit2)))
		{
			// Success needs both points over "parking" in the same frame; one end over another
			// surface does not count.
			if(hit1.collider.gameObject.tag == "parking" && hit2.collider.gameObject.tag == "parking")
				Success = true;
		} 
	
		// Check GameQuit  	(For PC Only)
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			// Closing the quit dialog restores normal time here; opening it relies on
			// ShowQuitDialog to stop time.
			GameManager.GAME_QUIT  = !GameManager.GAME_QUIT;
			if(!GameManager.GAME_QUIT)
				Time.timeScale = 1;
		} 
	}

	/// <summary>
	/// The outcome depends on the scene index: below 5 any Concrete_Barrier hit ends the game; from
	/// 5 on, Stop_Barrier ends it and Concrete_Barrier costs one chance.
	/// </summary>
	public virtual void  OnCollisionEnter ( Collision col   ){
		
		print(col.gameObject.name);

		if(col.gameObject.name == "Concrete_Barrier" &&  Application.loadedLevel < 5)
		{
			GameManager.GAME_OVER = true;
		}
		else if(col.gameObject.name == "Stop_Barrier"   &&   Application.loadedLevel >= 5)
		{
			GameManager.GAME_OVER = true;
		}
		else if(col.gameObject.name == "Concrete_Barrier"   &&   Application.loadedLevel >= 5)
		{
			// Chances go 3, 2, 1, 0 over three hits; on the third, Col_Count reaches 3, the game
			// ends and the count resets.
			Col_Count++;
			Chances	--;
			if(Col_Count >= 3)
			{
				GameManager.GAME_OVER = true;
				Col_Count = 0;
			}
		}

	}	
	
	
	// GUI Manager Here
	public virtual void  OnGUI (){
		
		// Check Game Over For Performing Specific Task (Game Is Not Played When Game Is Over )
		//Check Game Pause For Performing Specific Task (Game Is Not Played When Game Is Pasued )
		// Check GameQuit Is Not The Case For Performing Specific Task
		if(!GameManager.GAME_OVER  && !GameManager.GAME_PAUSED && !GameManager.GAME_QUIT && !LevelCompleted)
			MapGamePlayMenu();
		
		// Show Game Over Dilaog 
		if(GameManager.GAME_OVER)
			ShowGameOverDialog();
		
		// Show Game Pause Dialog
		if(GameManager.GAME_PAUSED)
			ShowPauseGameDialog();
		
		// OnGUI runs several times per frame, once per GUI event, so Onetime keeps the 100-point
		// parking bonus from being added on every call.
		if(Success)
		{
			if(!Onetime)
			{
				Total_Score	+=	100;
				Onetime = true;
			}
			// Setting LevelCompleted hides the HUD on later OnGUI calls.
			LevelCompleted = true;
			print(string.Empty + GameManager.isLevelCompleted);
			ShowLevelCompleteDialog();
		}
			
		//Show  Game Quit Dialog Box 
		if(GameManager.GAME_QUIT)
			ShowQuitDialog();
		
	}



	// Game Play Menu - Brake, Acc , Pause Button And HUD Render Here
	public virtual void  MapGamePlayMenu (){
		
		// Shows This Things Until Player Complete  A level After That Do Not Shows
		if(!GameManager.isLevelCompleted)
		{
				// Show Pedals
				GUI.DrawTexture(brakeRect , brakeTex);
				
							
				// Clock, coin and heart icons are stacked at the left edge, and their counts are
				// drawn beside them further down.
				GUI.DrawTexture(ClockRect , ClockTex);
				GUI.DrawTexture(CoinRect , CoinTex);
				GUI.DrawTexture(HeartRect , HeartTex);	
				
				GUI.DrawTexture(AccRect , AccTex);
				
				
				
				// Only the texture changes with direction; the rect stays GareRectFwd, which is
				// where Update looks for taps.
				if(isDirForward)
					GUI.DrawTexture(GareRectFwd , GareTexFwd);
				else
					GUI.DrawTexture(GareRectFwd , GareTexRev);
				
				
				// For Counting Timer For Game Play
				int elapsedSecs = (int)(Time.timeSinceLevelLoad - StartTime);	
				
				// Time limit by scene index: 0 to 4 get 40 s, 5 to 8 get 60 s, 9 and up get 80 s;
				// at scene 6 after 15 s, RestSecs is 45.
				if(Application.loadedLevel <= 4)
					RestSecs = 40 - elapsedSecs;   
				else if(Application.loadedLevel <= 8)
					RestSecs = 60 - elapsedSecs;   
				else if(Application.loadedLevel > 8 )
					RestSecs = 80 - elapsedSecs;   
				
				
				// Game over fires only when the remaining seconds equal exactly zero.
				if(RestSecs == 0)
				{
					GameManager.GAME_OVER = true;
				}
				
				// Label sizes are a fixed 100 by 30 pixels, while their positions scale with the
				// screen.
				GUI.Label(new Rect (w * 0.07f , h * 0.04f ,100,30), RestSecs.ToString(), style);
				GUI.Label(new Rect (w * 0.07f , h * 0.2f ,100,30), Coins.ToString(), style);
				GUI.Label(new Rect (w * 0.07f , h * 0.12f ,100,30), Chances.ToString(), style);				
				
				// Show Pause Bttons
				if(GUI.Button(PauseRect, PauseTex,GUIStyle.none ))
				{
					// Pausing spawns the ad prefab, destroys the spawned copy after two seconds,
					// then sets the pause flag and stops time.
					GameObject Ad = Instantiate(AdmonInterst) as GameObject;
					Destroy(Ad.gameObject,2);

					GameManager.GAME_PAUSED = true;
					Time.timeScale = 0;
					if(isBtnVisible  && GUI.Button(PauseRect, HideTex,GUIStyle.none )) 
					{
					}
				}
		}
	}
	
	public virtual void  Awake (){
	
	}


		

	// LevelComplete Dialog Box Here
	public virtual void  ShowLevelCompleteDialog (){
		// The ad spawns only on the first call, because this dialog is redrawn on every OnGUI
		// call.
		if(levelCompAd)
		{
			GameObject Ad = Instantiate(AdmonInterst) as GameObject;
			Destroy(Ad.gameObject,2);
			levelCompAd = false;
		}
		// With Total_Score at 300 the tally climbs by 0.9 per call until about 300.6 and then
		// stops; the label shows it truncated, as 300.
		if(scoreTally <= Total_Score)
		{
			scoreTally += 0.9f;
		}
		Time.timeScale = 0;
		GUI.DrawTexture(LevelCompRect , LevelCompTex);
		
		// Buttons are square, with both sides sized from the screen width.
		if( GUI.Button( new Rect( w * 0.52f , h * 0.47f , w * 0.1f , w * 0.1f ), NextTex ))
		{
			// Next loads the scene that follows the current one in build order.
			LevelNo = Application.loadedLevel;
			Application.LoadLevel(LevelNo + 1);
		}
		if( GUI.Button( new Rect( w * 0.36f , h * 0.47f , w * 0.1f , w * 0.1f ), RestartTex )) 
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
		
		int score = (int)scoreTally;
		GUI.Label(new Rect (w * 0.65f , h * 0.5f ,w * 0.1f, h* 0.2f), score + string.Empty , style);
		
		// Level unlock progress is saved as the next scene index, only when it is higher than the saved one.
		if(PlayerPrefs.GetInt("Levels") < Application.loadedLevel+1)
			PlayerPrefs.SetInt("Levels",Application.loadedLevel+1);
	}



	// GameOver Dialog box Here
	public virtual void   ShowGameOverDialog (){
		// The ad spawns only once per scene load, because this runs on every OnGUI call while
		// GAME_OVER is set.
		if(gameoverAd)
		{
			GameObject Ad = Instantiate(AdmonInterst) as GameObject;
			Destroy(Ad.gameObject,2);
			gameoverAd = false;
		}
		// Time stays stopped while the dialog is up; Start restores it after Restart or Home loads
		// a scene.
		Time.timeScale = 0;
		
		GUI.DrawTexture(GameOverRect , GameOverTex);
		
		if( GUI.Button( new Rect( w * 0.39f , h * 0.47f , w * 0.1f , w * 0.1f ), RestartTex )) 
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
		if( GUI.Button( new Rect( w * 0.53f , h * 0.47f , w * 0.1f , w * 0.1f ), HomeTex )) 
		{
			// Home is scene index 0.
			Application.LoadLevel(0);
		}
	}
	
	// GamePause Dialog box Here
	public virtual void  ShowPauseGameDialog (){
			
		Time.timeScale = 0;
		GUI.DrawTexture(GamePauseRect , GamePauseTex);
		
		
		if( GUI.Button( new Rect( w * 0.3f , h * 0.47f , w * 0.1f , w * 0.1f ), RestartTex )) 
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
		if( GUI.Button( new Rect( w * 0.45f , h * 0.47f , w * 0.1f , w * 0.1f ), HomeTex )) 
		{
			Application.LoadLevel(0);
		}
		if( GUI.Button( new Rect( w * 0.6f , h * 0.47f , w * 0.1f , w * 0.1f ), ResumeTex )) 
		{
			// Resume is the only pause-dialog button that restores time without loading a scene.
			Time.timeScale = 1;
			GameManager.GAME_PAUSED = false;

		}
	}

	// Quit Dialog Box Here
	public virtual void   ShowQuitDialog (){
		Time.timeScale = 0;
		GUI.DrawTexture(QuitRect , QuitTex);
		
		// Yes and No are text buttons drawn with the HUD style rather than textures.
		if( GUI.Button( new Rect( w * 0.52f , h * 0.55f , w * 0.1f , w * 0.1f ), "Yes" ,style)) 
			{
				print("Clicked");
				Application.Quit();
			}

		if(GUI.Button( new Rect( w * 0.62f , h * 0.55f , w * 0.1f , w * 0.1f ), "No" ,style)) 
		{
			// No clears the quit flag and restarts time, the same as a second Escape press.
			Time.timeScale = 1;
			GameManager.GAME_QUIT = false;
		}
	}
}
