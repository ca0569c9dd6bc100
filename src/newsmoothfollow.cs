/*
 * Drives the in-level camera and the level countdown. Awake picks the time limit from the loaded
 * scene's name. Start spawns the selected truck prefab at the Playerpos marker and takes the
 * object named truck as the follow target. FixedUpdate then moves the camera according to the view
 * mode in JControlledCar.camview. OnGUI draws the remaining time while JControlledCar.started is
 * true and calls JControlledCar.LevelFail once it runs out, measuring from the static startTime
 * that ResetTimer sets.
 */
using UnityEngine;
using System.Collections;
using System;
public class newsmoothfollow : MonoBehaviour {
	static public int totalLoadCount=0;
	// The target we are following
	public Transform Player1;
	// The distance in the x-z plane to the target
	private float distance = 21.0f;
	// the height we want the camera to be above the target
	private float height = 18.0f;


	/// <summary>
	/// Damping rates are multiplied by Time.deltaTime, so each step closes that fraction of the
	/// gap. With a 0.02 s step, rotationDamping 3 closes 6% per step.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	/// <summary>
	/// Lerp rate of SmoothLookAt. wait lowers it to 2 for the first seconds of the level.
	/// </summary>
	public float smooth1 = 6f;
	public Vector3 relCameraPos;
	private float relCameraPosMag;
	private Vector3 newPos;
	private GUIStyle myStyle = new GUIStyle();
	private int camviewvalue;
	public Vector3 camview1=new Vector3(0,0,0);
	private Vector3 driverposition;
	private Quaternion driverot;
	private GUITexture drivertex;
	GameObject truck;
	public static string selectedtruck;
	GameObject playerpos;
    public string[] loads;
   float xval;
   float xdashval;

   float ydashval;

   float zval;
   GameObject camview1obj;

    void Awake()
    {
		// Runs in Awake so countDownSeconds is set before OnGUI first draws the timer.
		TimeForLevels();
		print("displaySeconds"+displaySeconds + "displayMinutes"+displayMinutes);
        print("asdflkajsf;kla"+JControlledCar.currentlevel);
    }
	
	// Use this for initialization
	void Start () 
    {
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.INGAME_page,2);
		}
		camview1obj = GameObject.Find("camview1");
		StartCoroutine(wait(2.0f));
		// Starts the clock at scene start, so time before JControlledCar.started turns true still
		// counts against the limit unless ResetTimer is called again.
		ResetTimer ();
		drivertex = GameObject.Find("driver").GetComponent<GUITexture>();
		drivertex.pixelInset =  new Rect(0,0,Screen.width,Screen.height);
		drivertex.gameObject.SetActive(false);
		playerpos = GameObject.Find("Playerpos");
		// Falls back to truck1 when no truck was chosen. The name must match a prefab in a
		// Resources folder, otherwise Resources.Load returns null and Instantiate throws.
		selectedtruck=selectedBikeData.selectedbike;
		if(selectedtruck==null) {
			selectedtruck = "truck1";
		}
		truck=UnityEngine.Object.Instantiate(Resources.Load(selectedtruck)) as GameObject;
		JControlledCar.popups1.gameObject.SetActive(false);
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
		// The target is looked up by the name truck, not taken from the instance just spawned.
		Player1 = GameObject.Find("truck").transform;
		myFont = Resources.Load("ALLSTAR4_2") as Font;

	}
	static public bool isnotReset = true;
	/// <summary>
	/// For the first sec seconds the look-at turns at rate 2 instead of 6. Afterwards the help
	/// popup, if set, fades in over 1 second, and waitToRemoveHelp fades it out 5 seconds later.
	/// </summary>
	IEnumerator wait(float sec)
	{
		smooth1 = 2.0f;
		yield return new WaitForSeconds (sec);
		smooth1 = 6f;
		if(JControlledCar.HelpPop )
		{
		iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha",1, "time", 1,"delay", 0.2, "easetype", "easeincubic"));
			StartCoroutine(waitToRemoveHelp());
		}
		}
	IEnumerator waitToRemoveHelp()
	{
		yield return new WaitForSeconds (5);
		iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha",0, "time", 1,"delay", 0.2, "easetype", "easeincubic"));
	}
void FixedUpdate () 
{ 
		// Time.deltaTime inside FixedUpdate returns the fixed step, so the lerps below advance by
		// a steady amount per physics step.
		camviewvalue = JControlledCar.camview;
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;

    		if(camviewvalue==1)
		{

			// Mode 1 closes 2 × deltaTime of the distance to camview1 each step, about 4% with a
			// 0.02 s step, so the camera eases in rather than snapping. The rotation is left
			// unchanged.
			transform.position = Vector3.Lerp(transform.position,camview1obj.transform.position, 2 * Time.deltaTime);

				drivertex.gameObject.SetActive(false);



		}
		else if (camviewvalue==2)
		{
		// Here Cam only supplies the rotation, because the position is overwritten by the driver
		// seat position just after. The full-screen driver overlay is shown in this view.
		Cam();
			drivertex.gameObject.SetActive(true);
			camview1=driverposition;
			transform.position = driverposition;


				GetComponent<Camera>().fieldOfView=60;
			

		}
		else if(camviewvalue==3 )
		{
			Cam();
			// Cam runs before height and distance change, so the new values take effect from the
			// next step. SmoothLookAt then replaces the rotation Cam's LookAt set.
			height = 21.0f;
			distance=23;
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);
		}
		else if (camviewvalue == 4){
			Cam();
			height=20;
			distance=20;
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);

		}
	
			// Five points spaced at 0, 25, 50, 75 and 100% of the way from the offset camera
			// position to the point straight above the target, tried in that order until
			// ViewingPosCheck accepts one.
			Vector3[] checkPoints = new Vector3[5];
			Vector3 cameraPos  = Player1.position + relCameraPos;
			Vector3 aboveTarget = Player1.position + Vector3.up * relCameraPosMag;
		
			checkPoints[0] = cameraPos;
			checkPoints[1] = Vector3.Lerp(cameraPos, aboveTarget, 0.25f);
			checkPoints[2] = Vector3.Lerp(cameraPos, aboveTarget, 0.5f);
			checkPoints[3] = Vector3.Lerp(cameraPos, aboveTarget, 0.75f);
			checkPoints[4] = aboveTarget;
			for(int i=0;i<checkPoints.Length;i++)
			{
				if(ViewingPosCheck(checkPoints[i]))
				{
					break;
				}
			}

	
		}
	
	bool ViewingPosCheck (Vector3 checkPos)
	{
		newPos = checkPos;
				return true;
	}	

    void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }
    void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }
    void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }
    void zfun()
    {
        zval = xval * ydashval;
    }
    /// <summary>
    /// As in menu, this reduces to ydashval = pageres / buttonwidth and zval = pageres /
    /// buttonheight.
    /// </summary>
    void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }
	
	void SmoothLookAt ()
	{
		// Aims 10 units along world z past the target, not at the target itself, and turns toward
		// that by smooth1 × deltaTime of the remaining angle each call.
		Vector3 relPlayerPosition	= new Vector3(Player1.position.x, Player1.position.y, Player1.position.z+10);
		Vector3 lookDir				= relPlayerPosition - transform.position;
		Quaternion rotation			= Quaternion.LookRotation(lookDir,Vector3.up);
		transform.rotation			= Quaternion.Lerp(transform.rotation, rotation, smooth1 * Time.deltaTime); 
	}

	
	
	Font myFont;
	public Font myGameFont; 
	public GUIStyle myGUIStyle;
	
	
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	
	int displaySeconds  ;
	int displayMinutes ;
	int countDownSeconds;
	string text;

	void OnGUI () 
	{

	
		myGUIStyle.font = myGameFont;
		myGUIStyle.normal.textColor = Color.white;
		myStyle.font = myFont;
		myStyle.normal.textColor = Color.white;
		// Integer division: a 1280-wide screen gives font size 32.
		myStyle.fontSize = Screen.width/40;
		if(JControlledCar.started == true)
		{
			
			// Elapsed time counts from the last ResetTimer call.
			float t = Time.time - startTime;		
			restSeconds =countDownSeconds - t ;
			
			// roundedRestSeconds still holds the last pass's value, so this holds on one pass only.
			if(restSeconds <= 60 && roundedRestSeconds > 60)
			{
				
				print("One Minute Left");
			}
			
			// A scene not listed in TimeForLevels leaves countDownSeconds at 0, so the level fails
			// on the first pass after started turns true.
			if(restSeconds <= 0)
			{
				print("Time is Over");
				ResetTimer();
				JControlledCar.LevelFail();
				
			}
			
			
			// Example: level1 allows 100 s. After 41.3 s restSeconds is 58.7, CeilToInt gives 59,
			// and the label shows 00:59. Rounding up means 00:00 shows only once the limit is
			// reached.
			roundedRestSeconds = Mathf.CeilToInt(restSeconds);
			displaySeconds = Math.Abs (roundedRestSeconds % 60);
			displayMinutes = Math.Abs (roundedRestSeconds / 60);
			
			text = String.Format("{0:00}:{1:00}",displayMinutes ,displaySeconds );
            GUI.Label(new Rect(Screen.width / 5.5f, (Screen.height / 20), Screen.width / 3, Screen.height / 3), text, myStyle);
			
		}
		

	}
	
	
	/// <summary>
	/// Public and static so other scripts can restart the countdown. It moves only startTime and
	/// leaves the limit unchanged.
	/// </summary>
	public static void ResetTimer()
	{
		startTime = Time.time;
	}
	/// <summary>
	/// Returns at once without a target. LerpAngle takes the short way across 0/360, so a turn from
	/// 350° to 10° moves 20°, not 340°.
	/// </summary>
	void Cam(){
			// Early out if we don't have a target
			if (!Player1)
			return;
	
			// Calculate the current rotation angles
			var wantedRotationAngle = (Player1.eulerAngles.y-175);
			var wantedHeight = Player1.position.y + height;
			var currentRotationAngle = transform.eulerAngles.y;
			var currentHeight = transform.position.y;
	
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	
			// Damp the height
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
	
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = Player1.position;
			// Places the camera distance units behind the target along the damped yaw. The next
			// line applies small fixed offsets and the damped height.
			transform.position -= currentRotation * Vector3.forward * distance;
	
			// Set the height of the camera
			transform.position = new Vector3(transform.position.x -.09f,currentHeight-.4f,transform.position.z+1);
			
			// Always look at the target
			transform.LookAt (Player1);

	}

	/// <summary>
	/// Matches the scene name exactly, and each of the ten listed levels gets its own limit in
	/// seconds.
	/// </summary>
	void TimeForLevels()
	{
		Debug.Log(Application.loadedLevelName);
		if (Application.loadedLevelName == "level1") {
						countDownSeconds = 100;
				}

		if (Application.loadedLevelName == "level2") {
						countDownSeconds = 140;
				}

		if (Application.loadedLevelName == "level3") {
						countDownSeconds = 180;
				}
		if (Application.loadedLevelName == "level4") {
						countDownSeconds = 230;
				}
		if (Application.loadedLevelName == "level5") {
						countDownSeconds = 240;
				}
		if (Application.loadedLevelName == "level6") {
						countDownSeconds = 320;
				}
		if (Application.loadedLevelName == "level7") {
						countDownSeconds = 320;
				}
		if (Application.loadedLevelName == "level8") {
						countDownSeconds = 400;
				}
		if (Application.loadedLevelName == "level9") {
						countDownSeconds = 280;
				}
		if (Application.loadedLevelName == "level10") {
						countDownSeconds = 340;
				}
		Debug.Log ("Count"+countDownSeconds);
	}
	 
}
