/*
 * Drives a JCar-derived truck from control flags published by other classes, and runs one level's
 * start, fail and complete flow. Awake takes the level number from the scene name, then finds and
 * sizes UI textures and turns on level-specific arrows and lights. Any trigger entered before the
 * start begins a 3 s wait, after which the start button shows. A tap on it (read in Update)
 * releases the kinematic body and starts the level timer and camera. FixedUpdate turns the flags
 * into torque, steering and automatic shifts each physics step. Static fields such as started,
 * camview, currentlevel and timeseconds are shared with other scripts.
 */
using UnityEngine;
using System.Collections;

public class JControlledCar : JCar {
	bool isaccelarate;
	bool isbrake;
	float steeringangle;
	bool isreverse;
	bool levelcomplete;
	/// <summary>
	/// Only ever set to true in this class, by LevelFail.
	/// </summary>
	public static bool levelfail = false;
	string Gearvalue;
	/// <summary>
	/// Awake sets 1 and the start tap sets 3. After that, the OnGUI button cycles it 3, 4, 2, 3.
	/// </summary>
	public static int camview;
	bool ispark;
	GameObject driver;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public static float timeseconds;
	public static int currentlevel;
	string levelname;
	GUITexture pausebg;
	public static GUITexture popups1;
	public static bool gamepause;
	public GUIStyle pauseStyle;
	public GUITexture pausesymbol;
	public Texture2D camsymbol;
	Vector3 pausePos = new Vector3(0.21f, 0.3f, 1f);
	public Texture2D startBtn;
	/// <summary>
	/// Layout ratios written by buttoncalculations and read right after each call to size one
	/// texture.
	/// </summary>
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	GameObject MyLights;		// through lights
	GameObject showArr,showArr2,showArr3;
	public static GameObject HelpPop;	// popup for instructions first level...

	public static bool destmove = false;
	bool obsOnTruck;	// is obstacle on truck or not...
	/// <summary>
	/// True once the start button is showing. While true, FixedUpdate keeps the body kinematic so
	/// it cannot move.
	/// </summary>
	bool showStart;
	/// <summary>
	/// Becomes true at the start tap. It gates the camera button in OnGUI and is cleared by
	/// LevelFail.
	/// </summary>
	public static bool disableLoadDrag;

	public bool automatic = true;
	public float shiftDownRPM = 1500f;
	public float shiftUpRPM = 2700f;
	int tempCount;
	bool cube1Hit;
	bool cube2Hit;
	bool cube3Hit;
	public static float totalScoreNsr;

	/// <summary>
	/// Static so other scripts can read it. Awake clears it, so each level waits for its own start tap.
	/// </summary>
	public static bool started;

	GUITexture start;
	GUITexture instructions;	// popups for instructions
	GUITexture timerBgg;


	public Font myGameFont;


	public GUIStyle myGUIStyle;
	GUIStyle startBtnStyle;
	Texture2D startBtnTex;

	
	void Awake() {
		camview = 1;	// default camera value...
		destmove = false;
		started = false;
		pausesymbol = GameObject.Find ("pause").GetComponent<GUITexture>();		// to set texture with  script
		pausesymbol.pixelInset = new Rect (0, 0, Screen.width / 16, Screen.width / 16);
		pausesymbol.gameObject.SetActive (false);
		pausebg = GameObject.Find ("pausescreen").GetComponent<GUITexture> ();
		buttoncalculations(pausebg.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                   pausebg.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280f, 480f);
		pausebg.pixelInset = new Rect (20, 35f, Screen.width / ydashval, Screen.width / zval); 
		pausebg.gameObject.SetActive (false);
		ispark = false;
		disableLoadDrag = false;

			levelname = Application.loadedLevelName;
			// The scene name must be five characters followed by an integer. For example, "Level7"
			// gives 7. Any other suffix makes int.Parse throw and stops Awake.
			currentlevel = int.Parse(levelname.Substring(5));
		showArr = GameObject.Find ("arw01ToBeHide");
		// Only levels 4 and 10 look up these two arrows, and OnTriggerEnter shows them on trigger8
		// and trigger9.
		if(currentlevel == 4 || currentlevel==10)
		{
			showArr2 = GameObject.Find ("arw01ToBeHide2");
			showArr3 = GameObject.Find ("arw01ToBeHide3");
			
		}
		if(currentlevel == 8 || currentlevel==4 )
		{
			showArr.gameObject.SetActive(false);

		}
		if(currentlevel == 4 || currentlevel==10)
		{
			showArr3.gameObject.SetActive(false);
			showArr2.gameObject.SetActive(false);
					}
			MyLights = GameObject.Find ("TruckLights");
		// Truck lights are on for even levels 2 to 10 and off for the rest.
		if(currentlevel == 2 || currentlevel == 4 || currentlevel == 6 || currentlevel == 8 || currentlevel==10)
		{
			MyLights.gameObject.SetActive(true);
		}
		else
		{
			MyLights.gameObject.SetActive(false);
		}


		if(currentlevel==1)
		{
			HelpPop = GameObject.Find ("helpPop");
			HelpPop.GetComponent<GUITexture> ().pixelInset = new Rect (0, 0, Screen.width / 2.5f, Screen.width / 3.5f); 
		}


		startBtnTex =Resources.Load("startBtn") as Texture2D;
		timerBgg = GameObject.Find ("timerBG").GetComponent<GUITexture>();


		print("this is dev2222222.............");
	
		if(currentlevel==1)
		{
			instructions = GameObject.Find ("instructionsPG").GetComponent<GUITexture>();
			instructions.gameObject.SetActive(false);
			buttoncalculations(instructions.gameObject.GetComponent<GUITexture>().pixelInset.width,
			                   instructions.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280f, 480f);
			instructions.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval); 
		}

		popups1 = GameObject.Find("popups").GetComponent<GUITexture>();
		start = GameObject.Find ("start").GetComponent<GUITexture>();
		// Hidden until watiforstart shows it.
		start.gameObject.SetActive(false);
		buttoncalculations(start.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                   start.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280f, 480f);
		start.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval); 

		buttoncalculations(timerBgg.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                   timerBgg.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280f, 480f);
		      timerBgg.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval); 
		timerBgg.gameObject.SetActive(false);



	}

	void xfun(float buttonwidth, float buttonheight) {
		xval = buttonwidth / buttonheight;
	}

	void xdashfun(float buttonwidth, float pageres, float minscreen) {
		
		xdashval = buttonwidth * minscreen / pageres;
	}
	
	void ydashfun(float minscreen, float xdashval) {
		ydashval = minscreen / xdashval;
	}

	void zfun() {
		zval = xval * ydashval;
	}
	
	/// <summary>
	/// The call order matters: ydashfun reads the xdashval just set, and zfun reads xval and
	/// ydashval. For an inset of 320x160 with 1280 and 480: xval = 2, xdashval = 120, ydashval = 4,
	/// zval = 8. The texture then becomes Screen.width/4 by Screen.width/8. minscreen cancels out,
	/// so the width scales by inset width / 1280 and the aspect ratio is kept.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen) {
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}

	/// <summary>
	/// Keyboard controls: page up and page down shift gears, g toggles automatic, and t cycles the
	/// drive type Front to All to Back to Front.
	/// </summary>
	void Update() {
		if(Input.GetKeyDown("page up")){
			ShiftUp();
		}
		if(Input.GetKeyDown("page down")){	
			ShiftDown();	
		}
		if(Input.GetKeyDown("g")){	
			automatic = !automatic;		
		}
		if(Input.GetKeyDown("t")){	
			switch (wheelDrive){
			case JWheelType.Front:
				wheelDrive = JWheelType.All;
				break;	
			case JWheelType.Back:
				wheelDrive = JWheelType.Front;
				break;
			case JWheelType.All:
				wheelDrive = JWheelType.Back;
				break;
			}
			
			// reset motor and brake torque values and let Update set new values
			foreach (WheelData w in wheels){			
				WheelCollider wheel = w.col;
				wheel.motorTorque = 0;
				wheel.brakeTorque = 0;
			}
			
		}
		// Searched by name every frame. The driver position and the truck rotation are published
		// through static fields.
		driver = GameObject.Find ("Driverposition");
		drivepos = driver.transform.position;
		driverrotation = transform.rotation;
		// Taps are read in Update, which runs once a frame; FixedUpdate may run zero or several times.
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}

	/// <summary>
	/// Reads accelerate, brake, steering, reverse and park from static fields of other classes once
	/// per physics step.
	/// </summary>
	void FixedUpdate() {
		isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		steeringangle = steerworking.wheelAngle;
		isreverse = changetexture.swipegear;
		ispark = changetexture.park;
		// Seconds taken since the countdown was reset at the start tap, which the end screens rate.
		timeseconds = (Time.time - newsmoothfollow.startTime);

	
		float motor=0;
		float steering = 0;
			// Accelerating gives +25 in reverse and -45 otherwise. Both use drag 0.7.
			if(isaccelarate)
			{
				if(isreverse==true)
				{
					motor = 25;
					gameObject.GetComponent<Rigidbody>().drag = 0.7f;
				}
				else
				{
					gameObject.GetComponent<Rigidbody>().drag = 0.7f;
					motor = -45f;
				}
			}
			else if(isbrake && motor>=0)
		{
							// motor is still 0 here, so the brake acts through the drag of 5.
							motor -= motor/4;
					gameObject.GetComponent<Rigidbody>().drag = 5;
			}
			// The angle is clamped to ±100 and divided by 95, then negated. For example, 47.5
			// gives -0.5, and 100 gives about -1.05.
			steering = -(Mathf.Clamp (steeringangle, -100f, 100f) / 95);
			if(automatic){	// is automatic transmission handling with in the function it self
				// Gear 1 with negative torque shifts down, and gear 0 with positive torque shifts
				// up. Otherwise the RPM thresholds decide.
				if(CurrentGear==1 && motor<0){
					ShiftDown();
				}
				else if (CurrentGear==0 && motor>0){
					ShiftUp();
				}
				else if (MotorRPM > shiftUpRPM && motor>0) 
					ShiftUp();
				else if (MotorRPM < shiftDownRPM && CurrentGear>1) 
					ShiftDown();
			}
			if(automatic){
				if(CurrentGear==0){
					// In gear 0 the sign is flipped before HandleMotor, so -45 becomes 45.
					motor = -motor;
				}
			}
		HandleMotor (steering, motor);
			
		if(showStart)
		{
			GetComponent<Rigidbody>().isKinematic = true;
		}

		
	}

	void  OnCollisionEnter( Collision col  )
	{
		// Any collider named or tagged "obstacle" fails the level.
		if(col.gameObject.name == "obstacle" || col.gameObject.tag=="obstacle")
		{
			LevelFail();		
			}

		if(col.gameObject.name == "Destination" && currentlevel!=10)
		{
			// On levels 3, 5 and 7 the completion scene loads after 3 s. Huge drag holds the truck
			// still while the popup blinks.
			if(currentlevel==3 || currentlevel==5 || currentlevel==7)
			{
				StartCoroutine(popup());
				gameObject.GetComponent<Rigidbody>().drag = 100000000;
				StartCoroutine(popup1());
			}
			else
			{
 				levelcomplete= true;
				Application.LoadLevel("levelcomplete");
			}
		}
		else if(col.gameObject.name == "Destination" && currentlevel == 10)
		{
			// Level 10 loads the win scene instead of the level-complete scene.
			Application.LoadLevel("Gamewin");
		}
	}
		
		/// <summary>
		/// Static, so other scripts can fail the level directly.
		/// </summary>
		public static void LevelFail(){
			levelfail = true;
			Application.LoadLevel("levelfail");
		disableLoadDrag = false;
		}


	IEnumerator popup()
	{
		yield return new WaitForSeconds(3f);
		GetComponent<Rigidbody>().drag = 100000000000;
		levelcomplete= true;
		Application.LoadLevel("levelcomplete");
	}


	IEnumerator popup1()
	{
		// Hides the popup for 0.5 s, then shows it again.
		popups1.gameObject.SetActive(false);
		yield return new WaitForSeconds(.5f);
		popups1.gameObject.SetActive(true);

	}
	void OnTriggerEnter(Collider cold)
	{
		// Cube flags are set before checkLoads runs, so a cube entered as the first trigger
		// already counts.
		if(cold.gameObject.name == "Cube1")
		{
			cube1Hit = true;
			print("tempCount"+tempCount);

		}
		if(cold.gameObject.name == "Cube2")
		{
			cube2Hit = true;
				print("tempCount"+tempCount);

		}
		if(cold.gameObject.name == "Cube3")
		{
			cube3Hit = true;
				print("tempCount"+tempCount);

		}


		// Any trigger entered before the start tap runs checkLoads.
		if(started==false)
		{
		checkLoads();
			print("this is juct check once333333333333333333");

		}
		if(cold.gameObject.name == "trigger7")
		{
			showArr.gameObject.SetActive(true);	
		}

		if(cold.gameObject.name == "trigger8")
		{
			showArr2.gameObject.SetActive(true);	
		}

		if(cold.gameObject.name == "trigger9")
		{
			showArr3.gameObject.SetActive(true);	
		}
			if(cold.gameObject.name == "Pickup")
			{
				Debug.Log("PickUp");
				destmove=true;
			}
			if(cold.gameObject.name == "Pickup1")
			{
				Debug.Log("PickUp");
				destmove=true;
			}
	}


	/// <summary>
	/// The first call always starts a watiforstart coroutine, so the start button appears 3 s after
	/// any pre-start trigger. Cube objects that exist in the scene and have been touched in order
	/// (1, then 1 and 2, then all three) start further coroutines that set the same state.
	/// </summary>
	void checkLoads()
	{
		StartCoroutine(watiforstart());	// must check anyway

		if(GameObject.Find("Cube1")!=null)
		{
			if(cube1Hit)
			{
				StartCoroutine(watiforstart());
				print("Cube1 is touch");
			}
			else
			{
				showStart = false;
				print("Cube1 is not touch");
			}
		}

		if(GameObject.Find("Cube2")!=null)
		{
			print("Cube2 Exists");
		if(cube1Hit && cube2Hit)
		{
				StartCoroutine(watiforstart());
			print("Cube2 is touch");
		}
		else
		{
		showStart = false;
			print("Cube2 is not touch");
		}
		}

		if(GameObject.Find("Cube3")!=null)
		{
			print("Cube3 Exists");
		if(cube1Hit && cube2Hit && cube3Hit)
		{
			StartCoroutine(watiforstart());
			print("Cube3 is touch");
		}
		else
		{
		showStart = false;
			print("Cube3 is not touch");
		}
		}
	}

	/// <summary>
	/// Hides the start state during the 3 s wait. Then it shows the start button, and the
	/// instructions on level 1.
	/// </summary>
	IEnumerator watiforstart()
	{
		showStart = false;
		yield return new WaitForSeconds(3f);
		showStart = true;
		start.gameObject.SetActive(true);
		if(currentlevel==1)
		{
			instructions.gameObject.SetActive(true);
		}
	}

	void MovementControl(Vector2 position)
	{
		// The pause tap counts only while the pause icon is active. It freezes time and mutes all
		// audio.
		if(pausesymbol.GetScreenRect().Contains(position) && pausesymbol.gameObject.activeInHierarchy)
		{
			pausebg.gameObject.SetActive(true);
			Time.timeScale = 0;
			if(AudioListener.volume != 0){
				AudioListener.volume = 0;	
			}
		}

		// Accepted only after the wait has shown the start button.
		if(start.GetScreenRect().Contains(position) && showStart && start.gameObject.activeInHierarchy)
		{
			pausesymbol.gameObject.SetActive(true);
			// Turns on the shared controls object, unfreezes the body, moves the camera to view 3
			// and resets the timer that timeseconds measures from.
			multitouch.controls.SetActive(true);
			GetComponent<Rigidbody>().isKinematic = false;
			disableLoadDrag = true;
			showStart = false;
			started = true;
			camview = 3;
			moveCarNow.startnow1 = true;
	print("this is dev.............");
			newsmoothfollow.ResetTimer();
		     start.gameObject.SetActive(false);
			timerBgg.gameObject.SetActive(true);
			if(currentlevel==1)
			{
			instructions.gameObject.SetActive(false);
			}
		}
	}
	
	IEnumerator wait(float sec){
		yield return new WaitForSeconds(sec);
	}
	

       /// <summary>
       /// Draws the camera button only after the start tap. It sits near the top-left corner, using
       /// IMGUI's top-left coordinates.
       /// </summary>
       void OnGUI(){


	// Zero padding so the camera texture fills the whole button rect.
	GUIStyle myStyle = new GUIStyle();
	myStyle.padding = new RectOffset(0, 0, 0, 0);

		myGUIStyle.font = myGameFont;
		
		if(disableLoadDrag) {
			if (GUI.Button (new Rect (Screen.width / 90, Screen.height / 50, Screen.width / 9.75f, Screen.height / 9.75f), camsymbol, myStyle)) {
				if (camview < 4) {
					camview++;
				} else {
					camview = 2;
				}
			}
		}

		}
	       
}
