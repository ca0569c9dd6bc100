/*
 * Makes a camera follow the player. Each physics step it eases an offset toward a fixed view
 * vector, moves toward a target point computed on the previous step and turns to face the player.
 * In the other view mode it instead copies the driver pose published as statics on JControlledCar.
 * The wait coroutine holds the follow rate smooth1 at 1.2 for the first five seconds, then sets it
 * to 6. OnGUI draws a countdown clock measured from startTime, which ResetTimer sets.
 */
using UnityEngine;
using System.Collections;
public class smooth : MonoBehaviour {
	public Transform player;
	public Vector3 relCameraPos;
	float relCameraPosMag;
	public float smooth1=6;
	Vector3 newPos;
	private int camviewvalue;
	private Vector3 camview1;
	 Vector3 driverposition;
	 Quaternion driverot;
	 public static bool isnotReset=true;
	void Start () {
		camviewvalue = 1;
		StartCoroutine(wait(5f));
		 ResetTimer();
	}
	IEnumerator wait(float sec){
		smooth1=1.2f;
		yield return new WaitForSeconds(sec);
		smooth1 = 6;
	}
	void FixedUpdate()
    {
		driverposition=JControlledCar.drivepos;
		driverot=JControlledCar.driverrotation;
    	if(camviewvalue==1){
    		camview1=new Vector3(5,16,45);
    		// Using t = rate * deltaTime makes each step close a fixed share of the remaining gap.
    		// With smooth1 at 6 and a 0.02 s step, the camera covers 12% of the distance to newPos
    		// per step, while the offset eases 1% per step.
    		relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position, newPos, smooth1*Time.deltaTime);
			SmoothLookAt();
    	}else if(camviewvalue==2){
    		camview1=new Vector3(5,32,45);
    		relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position, newPos, smooth1*Time.deltaTime);
			SmoothLookAt();
    	}else{
    		camview1=driverposition;
    		transform.position=driverposition;
    		transform.rotation=driverot;
    	}
		
		// Sets newPos for the next step's Lerp. Five points are spaced evenly from the offset
		// position to a point above the player, and the first one ViewingPosCheck accepts is kept.
		Vector3 prelimPos = player.position + relCameraPos;
		Vector3 lookatPos = player.position + Vector3.up*relCameraPosMag;
	    Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = prelimPos;
		checkPoints[1] = Vector3.Lerp(prelimPos, lookatPos, 0.25f);
		checkPoints[2] = Vector3.Lerp(prelimPos, lookatPos, 0.5f);
		checkPoints[3] = Vector3.Lerp(prelimPos, lookatPos, 0.75f);
		checkPoints[4] = lookatPos;
		for(int i=0; i<checkPoints.Length; i++){
		    if(ViewingPosCheck(checkPoints[i]))
		    {
		        break;
		    }
		}
    }
	bool ViewingPosCheck (Vector3 checkPos) {
		newPos = checkPos;
		return true;
	}
	void SmoothLookAt () {
		Vector3 relPlayerPosition = player.position - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition,Vector3.up);
		transform.rotation = Quaternion.Lerp(transform.rotation,lookAtRotation,smooth1*Time.deltaTime); 
	}
	public static float startTime;
	public static float restSeconds;
	 public static int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	 int countDownSeconds;
	 string text;
	public Font myFont;
	void OnGUI(){
		GUIStyle count=new GUIStyle();
		count.font=myFont;
		count.normal.textColor=Color.white;
		count.fontSize=20;
        float t =Time.time - startTime;
        
		restSeconds = countDownSeconds - t;
	
		// roundedRestSeconds still holds the last pass's value, so this holds on one pass only.
		if(restSeconds<=60 && roundedRestSeconds>60){
			print("One Minute Left");
		}
		roundedRestSeconds=Mathf.CeilToInt(restSeconds);
		// Abs keeps both fields positive once restSeconds falls below zero: -75.3 rounds up to
		// -75, which displays as 01:15.
		displaySeconds=Mathf.Abs(roundedRestSeconds%60);
		displayMinutes=Mathf.Abs(roundedRestSeconds/60);	
		text = string.Format("{0:00}:{1:00}",displayMinutes,displaySeconds);
		
		GUI.Label(new Rect(Screen.width/2-100,Screen.height/20, 100,50), text, count);

	}
	public static void ResetTimer() {
       startTime = Time.time;
    }

}
