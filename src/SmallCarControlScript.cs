/*
 * Drives a four-wheel car through WheelColliders from touch buttons, the keyboard or device tilt,
 * and draws an immediate-mode GUI with a countdown, chances, a speedometer and modal dialogs.
 * Update turns touches into the brake, wheelInput and isDirForward flags, and FixedUpdate turns
 * those into motor and brake torque. Update also steers the front wheels and casts sideways rays
 * from two parking markers to detect the thief car. Setting Success, or the static GameManager
 * flags for game over, pause and quit, selects the dialog OnGUI draws. Dialogs freeze the game
 * with Time.timeScale = 0, and their buttons reload a scene, quit, or restore a scale of 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SmallCarControlScript :  MonoBehaviour {
public WheelCollider WheelFL;
public WheelCollider WheelFR;
public WheelCollider WheelRL;
public WheelCollider WheelRR;
public Transform WheelFLTrans;
public Transform WheelFRTrans;
public Transform WheelRLTrans;
public Transform WheelRRTrans;
public Transform   ThiefCar;
public float MaxTorque=80;
public Transform car1;
public Transform car2;
public Transform car3;
private float  CreateTimer=50;
private float NextCreate;
private int count;
public int LevelName;
public int Col_Count=0;
public Renderer rend ;
public bool    StartNextLevel;
private bool ShowLevelGameGUI ;
private bool brake;
bool Race;
bool isDirForward=true;
public GUIStyle mystyle;
public int GuiTime;
private bool  Success;
public int LevelNo;
public int lowSpeedSteerAngel=7;

public  Texture2D RestartTex;
public Texture2D ResumeTex;
public Texture2D HomeTex;
public Texture2D NextTex;
public Texture2D HideTex;
public Texture2D QuitTex;
public Texture2D YesTex;
public Texture2D NoTex;


private bool Pause = false;
public int StartTime;
int RestTime;
int RoundedRestSecs;
int RestSecs;
int DisplaySec;
public int displayMinutes;
// Outputs
public int CountDownSec;
public string textTime;

private float LowPassKernelWidthInSeconds=5f;
private float AccelerometerUpdateInterval = 1.0f / 60.0f; 
/// <summary>
/// Computed from constants rather than from the two fields above, this is 1/300. Each filter call
/// therefore moves lowPassValue about 0.33% of the way toward the current acceleration.
/// </summary>
private float LowPassFilterFactor = (1.0f / 60.0f) / 5f;
 
private Rect QuitRect ;
/// <summary>
/// Start rebuilds all of these screen-relative rects from the real screen size, since w and h are
/// filled there.
/// </summary>
public Rect GareRect = new Rect(w*0.85f, h*0.38f, w*0.13f, h*0.3f);
public Rect ControlRect= new Rect(0.7f*w, 0.65f*h, 0.3f*w, 0.3f*h);

public Rect brakeRect = new Rect(0.72f*w, 0.75f*h, 0.09f*w, 0.15f*h);
public Rect AccRect = new Rect(0.88f*w, 0.75f*h, 0.08f*w, 0.15f*h);
public Rect PauseRect;

public Texture2D AccTex;
public Texture2D brakeTex;

public Texture2D PauseTex ;


// GAME OVER RECT
public Rect GameOverRect;
public Rect GamePauseRect;
public Texture2D GameOverTex ;
public Texture2D GamePauseTex ;


// Level compleyte rect
public Rect LevelCompRect;
public Texture2D LevelCompTex;



//#########################################
// Game GUI story
public Rect GareRectFwd =  new Rect(w*0.9f, h*0.4f, w*0.08f, h*0.15f);
public Rect GareRectRev =  new Rect(w*0.9f, h*0.2f, w*0.08f, h*0.15f);
public Texture2D GareTexFwd ;
public Texture2D GareTexRev ;
public Texture2D ClockTex ;
public Texture2D CoinTex ;
public Texture2D HeartTex;

public Rect TopBarRect;
public Texture2D TopBarTex ;
public Rect ClockRect;
public Rect CoinRect;
public Rect HeartRect;
public bool  LevelCompleted = false;

// ########

public bool isGameStart=true;

 /// <summary>
 /// Static, so the values are shared by every instance; Start sets them to the screen size in
 /// pixels.
 /// </summary>
 static int w,h;
public GUIStyle style;
public int  wheelInput;
public int score =0;
 /// <summary>
 /// Static, so the score is kept across scene reloads and shared with any other instance.
 /// </summary>
 static public int Total_Score =0;

bool Onetime=false;
float  scoreTally=0;


// Audio
public AudioSource shot;
public AudioClip coinSound;

static public float xAxis;
public bool isBtnVisible=true;

public int Coins = 0;
public int Chances =3;

public int LevelComplete =0;

public GameObject AdmonInterst;
bool levelCompAd = true;
bool gameoverAd = true;
bool isQuit;

public Transform YellowCar;
public int LevelStartTime=0;
 
public bool isAdudioPlay=true;
public AudioSource YellocarAudio ;

 
public Transform RRParkObj ;
public Transform RLParkObj;

	
public Texture2D speedOMeterDial;
public Texture2D speedOMeterPointer;
 public int SpeedValue=0;
 public int CurrentSpeed =0;
Vector3 lowPassValue = Vector3.zero;

public GameObject other;

/// <summary>
/// Must be called once per frame to keep tracking the tilt; SteerCar is its only caller in this
/// class.
/// </summary>
public Vector3 LowPassFilterAccelerometer()
{
	lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, LowPassFilterFactor);
	return lowPassValue;
}


public int lowestSteerAtSpeed = 7;
public int highSpeedSteerAngel = 9;

void SteerCar() 
{
	
	// The accelerometer tests together mean x is nonzero. The branch therefore runs whenever the
	// horizontal axis or tilt x is anything but exactly zero.
	if(Input.GetAxis("Horizontal")<0 || Input.GetAxis("Horizontal") >0 || Input.acceleration.x<0 || !(Input.acceleration.x <=0))
{
		// With tilt present, steer is the raw x minus its slow-moving average. A steady lean fades
		// toward zero, and only changes in tilt steer.
		float steer = Input.acceleration.x != 0 ? Input.acceleration.x - LowPassFilterAccelerometer().x : Input.GetAxis("Horizontal");
		
		
		
		
 
		float checkSpeed = 200 * (30f/CurrentSpeed);
		float steerAngel = checkSpeed*steer;
		// Lerp the turnt angel between lowSpeedSteerAngel and highSpeedSteerAngel by the car's forward velocity
		float speedRatio  = GetComponent<Rigidbody>().velocity.magnitude/lowestSteerAtSpeed;
		// Mathf.Lerp clamps the ratio to 0..1, so the angle runs from 7 to 9 degrees. For example,
		// 3.5 units/s gives a ratio of 0.5 and 8 degrees; a steer of 0.5 then gives 4 degrees.
		float turnAngelSmoothSpeed = Mathf.Lerp(lowSpeedSteerAngel, highSpeedSteerAngel, speedRatio);
		// This replaces the value computed from checkSpeed, so only the speed-blended angle
		// reaches the wheels.
		steerAngel = turnAngelSmoothSpeed * steer;
		// Apply steering angel
		
			WheelFL.steerAngle = steerAngel;
			WheelFR.steerAngle = steerAngel;
	}
	else
	  {
		WheelFR.steerAngle = 0;
		WheelFL.steerAngle = 0;
		}
	
	
}


public float SteerMax;
public int SteerAngle=15;



public void Start () {	
	
 HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
	StartTime = 250;
	GameManager.ResetData();
	w = Screen.width;
	h = Screen.height;
	
     ClockTex = Resources.Load("Clock") as Texture2D;
	HeartTex=Resources.Load("Heart") as Texture2D ;
	
	brakeRect = new Rect(0.7f*w, 0.75f*h, 0.2f*w, 0.18f*h);
	AccRect = new Rect(0.82f*w, 0.75f*h, 0.2f*w, 0.18f*h);
	PauseRect = new Rect(0.9f*w, 0.045f*h, 0.08f*w, 0.15f*h);
	
	GamePauseRect = new Rect(w*.5f-(0.6f*w*0.5f), h*(.5f)-(0.5f*h*0.5f), 0.6f*w, 0.5f*h);
	 QuitRect= new Rect(w*.5f-(0.6f*w*0.5f), h*(.5f)-(0.5f*h*0.5f), 0.6f*w, 0.5f*h);
	GameOverRect = new Rect(w*.5f-(0.6f*w*0.5f), h*(.5f)-(0.5f*h*0.5f), 0.6f*w, 0.5f*h);
	LevelCompRect = new Rect(w*.5f-(0.6f*w*0.5f), h*(.5f)-(0.5f*h*0.5f), 0.6f*w, 0.5f*h);
	
	GareRectFwd =  new Rect(w*0.9f, h*0.4f, w*0.08f, h*0.15f);
	GareRectRev =  new Rect(w*0.9f, h*0.2f, w*0.08f, h*0.15f);
	ClockRect = new Rect ( w*0.01f,   h*0.04f, w*0.04f, h*0.06f);
	HeartRect = new Rect ( w*0.01f,  h*0.13f, w*0.04f, h*0.06f);
	GareRect = new Rect(w*0.85f, h*0.38f, w*0.13f, h*0.3f);
	ControlRect= new Rect(0.7f*w, 0.65f*h, 0.3f*w, 0.3f*h);
	TopBarRect = new Rect(0.01f*w, 0, 1*w, 0.3f*h);
	
   // The dialogs leave timeScale at 0, so a scene reloaded from them has to restore normal time
   // here.
   Time.timeScale=1;
	// Lowering the centre of mass by 0.7 units makes the body less prone to roll over in turns.
	GetComponent<Rigidbody>().centerOfMass   = new Vector3(0.0f, -0.7f, 0.0f);
	
	
	style.fontSize=26;
	style.normal.textColor=Color.yellow;
	
	 AdmonInterst = Resources.Load("AdmobInterst",typeof(GameObject)) as GameObject;
}

public void OnTriggerEnter(Collider other)
{
	
	  Debug.Log("OnTriggerEnter() was called");
	  // Only objects tagged Coin count. Each one adds a coin and 100 points, and is destroyed so
	  // its trigger cannot count again.
	  if(other.tag =="Coin")
	  {
	  Coins++;
			Total_Score+=100;
	  		Debug.Log("Score is now " + Total_Score);
	  Destroy(other.gameObject);
	  }

	}


void FixedUpdate () {	


  
    if( !brake)
    {
       WheelRR.brakeTorque = 0;
       WheelRL.brakeTorque = 0;

      // In the Windows editor the keyboard axes drive and steer directly; elsewhere wheelInput
      // (-1, 0 or 1) set by the touch buttons drives all four wheels.
      if(Application.platform == RuntimePlatform.WindowsEditor)
      {              

        WheelRL.motorTorque = MaxTorque * Input.GetAxis("Vertical") ;
        WheelRR.motorTorque = MaxTorque * Input.GetAxis("Vertical") ;

        WheelFL.motorTorque = MaxTorque * Input.GetAxis("Vertical") ;
        WheelFR.motorTorque = MaxTorque * Input.GetAxis("Vertical") ;

        WheelFL.steerAngle = Input.GetAxis("Horizontal") * 10;
        WheelFR.steerAngle = Input.GetAxis("Horizontal") * 10;
      }
      else
      {
        WheelRL.motorTorque = MaxTorque * wheelInput ;
        WheelRR.motorTorque = MaxTorque * wheelInput ;

        WheelFL.motorTorque = MaxTorque * wheelInput ;
        WheelFR.motorTorque = MaxTorque * wheelInput ;
      }
    }
    
    else
    {
        // Braking acts on the rear wheels only and cuts the drive torque of all four.
        WheelRR.brakeTorque = 60;
        WheelRL.brakeTorque = 60;
        WheelRR.motorTorque = 0;
        WheelRL.motorTorque = 0;
        WheelFR.motorTorque = 0;
        WheelFL.motorTorque = 0;
    }
   
 

    // ################Code for brake in Keyboard
    if (Input.GetKey(KeyCode.Space))
    {
        // This runs after the drive code in the same step, so holding Space overrides any torque
        // just set.
        WheelRR.brakeTorque = 60;
        WheelRL.brakeTorque = 60;
        WheelRR.motorTorque = 0;
        WheelRL.motorTorque = 0;
        WheelFR.motorTorque = 0;
        WheelFL.motorTorque = 0;
       
		 
        print("Brake Pressed");
    }
    else if (Input.GetKeyUp(KeyCode.Space))
    {
        print("Brake Up");       
    }   
}

	
	
	
	
	
	
	
	
	
	
	
	
	
	public void Update () {




		
		// Speometer
		float enginePitch = GetComponent<Rigidbody>().velocity.magnitude / 10;
		
		// Speed shown on the gauge is velocity times 2.6, so 10 units/s reads as 26.
		SpeedValue  = (int)(GetComponent<Rigidbody>().velocity.magnitude*2.6f);
		///Audio controller
		if(isAdudioPlay)	
		{
			if(AudioListener.pause)	AudioListener.pause=false;
		}
		else
		{
			if(!AudioListener.pause)	AudioListener.pause=true;
	   }
		
		
		
		
	  // Engine pitch follows speed divided by 10, clamped to 0.1..4; for example, 20 units/s gives
	  // a pitch of 2.
	  if(isAdudioPlay)	audio.pitch  = Mathf.Clamp(enginePitch, .1f, 4);
	  
	  
	   
		foreach(Touch touch in Input.touches){
		
			// Touch positions count y from the bottom, while GUI rects count from the top, so y is
			// flipped before hit-testing.
			Vector2 touchPos  = new Vector2(touch.position.x, Screen.height - touch.position.y);
			// Only the Began phase toggles the gear, so a finger held on the button switches it
			// once.
			if(touch.phase == TouchPhase.Began && GareRectFwd.Contains(touchPos))
			{
				
				if(isDirForward)
				{
					isDirForward =false;
				}
				else
				{
					isDirForward =true;
				}
			}


		
			if((touch.phase != TouchPhase.Canceled) && (touch.phase!= TouchPhase.Ended))
			{
				// brakeRect (0.7w to 0.9w) and AccRect (from 0.82w) overlap between 0.82w and
				// 0.9w. A touch there brakes, because brake is tested first.
				if(brakeRect.Contains(touchPos)){
					
					print("Brake Pressed");
					brake = true;
				}
				else if(AccRect.Contains(touchPos))
				{
					if(isDirForward)	wheelInput = 1;	
					else wheelInput =-1;
				}
			}
			
			else if((touch.phase == TouchPhase.Canceled) || (touch.phase == TouchPhase.Ended))
			{
						// Lifting or cancelling any touch clears both brake and acceleration, even
						// while another finger is still held on a button.
						brake = false;
						wheelInput = 0;
			}
		}
		
			RaycastHit hit= new RaycastHit();
		// The right-side ray is cast unless the left one already struck the thief car. hit then
		// holds the last ray that struck.
		if((Physics.Raycast(RLParkObj.position, Vector3.left,out hit) && hit.collider.gameObject.tag =="ThiefCar") || Physics.Raycast(RRParkObj.position, Vector3.right,out hit))
		{
			print("Raycast Occur");
			print(hit.collider.gameObject);
		  if(hit.collider.gameObject.tag =="ThiefCar")
			  
			  {
				print("Thief Car Detected");
				Success =true;
			  }
		}
		
	 
		if(Input.GetKeyDown(KeyCode.Escape))
		{
					// Escape toggles the quit flag, so pressing it again closes the quit dialog.
					GameManager.GAME_QUIT = !GameManager.GAME_QUIT;
		
		}
		
	SteerCar();
	}
	
	
	public void HandleSPeedoMeter()
	{
		Rect speedoArea = new Rect(0.03f*w,0.6f*h,0.2f*w,0.2f*w);
		GUI.BeginGroup(speedoArea);
		GUI.DrawTexture(new Rect(0,0.5f,0.2f*w,0.2f*w),speedOMeterDial);
		
		float speedUnit = 0.2f*w/2 - 0.015f*w/2;
		float tilt = 0.23f*w/3.5f;
		Rect pointerSpeed = new Rect(speedUnit, tilt , 0.015f*w, 0.06f*w);
				
				// The pivot is the bottom centre of the needle, raised by a quarter of its width,
				// so the needle swings around its base.
				Vector2 pivot = new Vector2(speedUnit + 0.015f*w/2, tilt + 0.06f*w - 0.015f*w/4);
				
				Matrix4x4 backupMatrix = GUI.matrix;
				// The needle angle is half the speed value minus six times MaxTorque. With
				// MaxTorque at 80, the needle starts at -480 degrees (the same as -120) and turns
				// 0.5 degrees per unit of speed.
				GUIUtility.RotateAroundPivot(SpeedValue*0.5f-MaxTorque*6, pivot);
				
				GUI.DrawTexture(pointerSpeed, speedOMeterPointer);
				// Restoring the saved matrix keeps the rotation from affecting GUI drawn
				// afterwards.
				GUI.matrix = backupMatrix;		
		
		GUI.EndGroup();
	}
	
	
	
	
	
	
	void OnCollisionEnter(Collision col)
	{
		print(col.gameObject.name);
		if(col.gameObject.tag =="Car")
		{
		Col_Count++;
		// Every new contact with an object tagged Car costs one chance.
		Chances--;
		}
	}
	
	
	
	
	
	//////Trafic Functionts
	
	public void CreateTraffic() {
			// NextCreate starts at 0, so the first batch comes once Time.time passes 50 s, and
			// later batches at most every 50 s.
			if (Time.time > CreateTimer + NextCreate) {
			NextCreate = Time.time;
	
			for (int i = 0; i < 5; i++)
			{				
				count++;
				// count keeps rising across batches, so each car is placed further along z. For
				// example, in the first batch car1 goes from 2038.9 (count 1) to 10194.5 (count
				// 5).
				Instantiate(car1, new Vector3(107.4f, -6.421f, count * 2038.9f), Quaternion.identity);
				Instantiate(car2, new Vector3(117.92f, -6.42f, count * 2045), Quaternion.identity);
				Instantiate(car3, new Vector3(107.2f, -6.4f, count * 2190.42f), Quaternion.identity);
			}
		}
	}
	
	
	
	
	///////////////////////////UI for Pause/////////////////////////
	//	GUI Functionts
	
	public void OnGUI () {
		//Show game plsy GUI
		 
		if(!GameManager.GAME_OVER && !GameManager.GAME_PAUSED && !GameManager.GAME_QUIT)
		MapGamePlayMenu();
	 
		//Show GameOver GUI
		if(GameManager.GAME_OVER )   
		{
		    // OnGUI runs several times per frame (layout and repaint events), so the dialog
		    // methods guard any one-time actions with flags.
		    ShowGameOverDialog();
			audio.Stop();
		}
		
		
		if(GameManager.GAME_PAUSED)
			{
				
				ShowPauseGameDialog();
				audio.Stop();
			}
		

		
		
		// shoe level complete dialog
		if(Success)
		{
			// Onetime stops the repeated OnGUI calls from adding the 100-point bonus more than
			// once.
			if(!Onetime)
			{
			Total_Score+=100;
				Onetime=true;
			}
			LevelCompleted = true;
			
			ShowLevelCompleteDialog();
			audio.Stop();
		}
		
		if(GameManager.GAME_QUIT )  
		{
				ShowQuitDialog();
			audio.Stop();
		}
		
		
	}
	
	
	public void MapGamePlayMenu()
	{
		
		
		
		
		
		
		//Show the user action controllers.
		if(!LevelCompleted)
		{
		// Forces normal time on every GUI pass while playing, so leaving a dialog resumes the
		// game.
		Time.timeScale = 1;
                                             //GAME GUI
		 isAdudioPlay=true;
		
			GUI.DrawTexture(brakeRect, brakeTex);
			GUI.DrawTexture(ClockRect, ClockTex);
			GUI.DrawTexture(HeartRect, HeartTex);
		
		
		GUI.DrawTexture(AccRect, AccTex);
		
		if(isDirForward)	GUI.DrawTexture(GareRectFwd,GareTexFwd);
		else GUI.DrawTexture(GareRectFwd,GareTexRev);
		// timeSinceLevelLoad uses scaled time, so the countdown stands still while a dialog has
		// timeScale at 0.
		int elapsedSecs = (int)Time.timeSinceLevelLoad ;
		
		if(LevelControl.Level <=2)
		RestSecs = StartTime - elapsedSecs;
		
		  if(LevelControl.Level <= 8)
		RestSecs = StartTime - elapsedSecs;
		
		
		  if(LevelControl.Level >8)
		RestSecs = StartTime - elapsedSecs;
	
			
		// RestSecs drops one whole second at a time from StartTime (250 after Start), so the game
		// ends when it reaches 0.
		if(RestSecs==0)
		GameManager.GAME_OVER=true;
		

		
		GUI.Label(new Rect(w*0.07f,h*0.04f,100,30),RestSecs.ToString(),style);
		GUI.Label(new Rect(w*0.07f,h*0.12f,100, 30),Chances.ToString(),style);
		
		
		
		
		
		
			if(GUI.Button(PauseRect,PauseTex,GUIStyle.none))
		{
			
			// Creates the prefab loaded in Start and destroys it after a 2-second delay.
			GameObject AD = Instantiate(AdmonInterst) as GameObject;
			Destroy(AD,2);
			GameManager.GAME_PAUSED =  true;
			Time.timeScale=0;
				if(isBtnVisible)
					{
				    if(GUI.Button(PauseRect,HideTex,GUIStyle.none))
				      {
				      }
					}
			
			
		}
		HandleSPeedoMeter();
	}
	}
	
	void Awake()
	{
	}
	
	
	
	
	
	
	public void ShowLevelCompleteDialog()
	{
		
		ThiefCar.active =false;
		ThiefCar.GetComponent<ThiefCarScript>().enabled=true;
		// levelCompAd limits the instantiation and the show call to once per level, despite
		// repeated OnGUI calls.
		if(levelCompAd)
		{
	      	GameObject AD = Instantiate(AdmonInterst) as GameObject;
			Destroy(AD,2);
		 	HZInterstitialAd.show(string.Empty);
			levelCompAd=false;
		}
		isAdudioPlay=false;
		 
		  // scoreTally rises by 0.9 per GUI call until it passes Total_Score.
		  if(scoreTally<=Total_Score)
		scoreTally+=0.9f;

		
		Time.timeScale=0;
		
		GUI.DrawTexture(LevelCompRect, LevelCompTex);
		
		if(GUI.Button(new Rect(w*0.54f,h*0.47f,w*0.1f,w*0.1f),HomeTex))
		{
			// Scene index 0 is the first scene in the build list.
			Application.LoadLevel(0);
		}
		
		if(GUI.Button(new Rect(w*0.4f,h*0.47f,w*0.1f,w*0.1f),RestartTex))
		{
			// Reloading the current scene restarts the level; Start then resets time, the rects
			// and GameManager data.
			Application.LoadLevel(Application.loadedLevelName);
			Success =false;
		}
		
	}
	
	public void ShowGameOverDialog()
	{
		
		if(gameoverAd)
		{
		GameObject AD = Instantiate(AdmonInterst) as GameObject;
		Destroy(AD,2);
			gameoverAd=false;
		}
		
		isAdudioPlay=false;
		Time.timeScale=0;
		GUI.DrawTexture(GameOverRect, GameOverTex);
		
		if(GUI.Button(new Rect(w*0.39f,h*0.47f,w*0.1f,w*0.1f),RestartTex))
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
		if(GUI.Button(new Rect(w*0.53f,h*0.47f,w*0.1f,w*0.1f),HomeTex))
		{
			Application.LoadLevel(0);
		}
		
	}
	
	public void ShowPauseGameDialog()
	{
		isAdudioPlay=false;
		Time.timeScale=0;
		GUI.DrawTexture(GamePauseRect, GamePauseTex);
		
		if(GUI.Button(new Rect(w*0.3f,h*0.47f,w*0.1f,w*0.1f),RestartTex))
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
		if(GUI.Button(new Rect(w*0.45f,h*0.47f,w*0.1f,w*0.1f),HomeTex))
		{
			Application.LoadLevel(0);
		}
		
		if(GUI.Button(new Rect(w*0.6f,h*0.47f,w*0.1f,w*0.1f),ResumeTex))
		{
			// Clearing the pause flag makes OnGUI draw the gameplay controls again, which set
			// isAdudioPlay back to true so Update unpauses audio.
			Time.timeScale =1;
			GameManager.GAME_PAUSED =  false;
			
			
		}
		
	}
	
	public void ShowQuitDialog()
	{
		Time.timeScale=0;
		isAdudioPlay=false;
		GUI.DrawTexture(QuitRect, QuitTex);
		
		if(GUI.Button(new Rect(w*0.45f,h*0.55f,w*0.1f,w*0.1f),YesTex))
		{
			print("Clicked");
			Application.Quit();
		}
		if(GUI.Button(new Rect(w*0.58f,h*0.55f,w*0.1f,w*0.1f),NoTex))
		{
			// Clearing GAME_QUIT has the same effect as pressing Escape again.
			Time.timeScale = 1;
			GameManager.GAME_QUIT =false;
		}
		
	}
	
	public void ShowNextLevel()
	{
		 
		print("Function Called");
		
		if(GUI.Button(new Rect(w*0.52f,h*0.47f,w*0.1f,w*0.1f),NextTex))
		{
			Time.timeScale = 1;
		}
	}
	
	
	public IEnumerator WaitandResume(float p) {
      Time.timeScale = 0.1f;
      float pauseEndTime = Time.realtimeSinceStartup + 1;
      while (Time.realtimeSinceStartup < pauseEndTime) {}
      // WaitForSeconds counts scaled time, so at a scale of 0.1 a wait of p seconds lasts about
      // 10p real seconds.
      yield return new WaitForSeconds(p);
      Time.timeScale = 1f;
     }
	
	
	public void  Main (){}
	
}
