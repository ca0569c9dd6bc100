/*
 * Draws a touch steering wheel and turns finger drags into a signed angle, which other code reads
 * through the static wheelAngle or GetAngle. A touch that begins inside the wheel's rectangle
 * locks onto that finger. While the finger is held, each frame adds the change in its angle around
 * the wheel centre, clamped to plus or minus 400 degrees. After release the wheel springs back
 * toward zero at a fixed speed, and OnGUI draws the texture rotated by the current angle.
 */
using UnityEngine;
public class steerworking : MonoBehaviour {
	public Texture2D wheelTexture;
	public static float wheelAngle;
	private float maximumAngle = 400.0f;
	private bool wheelBeingHeld;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private float wheelTempAngle = 0.0f;
	public float wheelSize = 128;
    public Vector2 deltaPivot = Vector2.zero;
    private Vector2 touchPosition;
    private float wheelFreeSpeed = 220f;
	int touchId = -1;
	void Start () {
		wheelBeingHeld = false;
		wheelPosition = new Rect(Screen.width/22,Screen.height/1.7f
		, Screen.width /4.5f, Screen.width /4.5f);
		// GUI rects measure y down from the top while touches measure y up from the bottom, so the
		// centre is flipped into touch coordinates. Width and height both use Screen.width, which
		// keeps the wheel square.
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
		wheelAngle = 0;
	}
	public float GetAngle () {
		return wheelAngle;
	}
	void Update () {
		Input.multiTouchEnabled = true;
		if(wheelBeingHeld == true){
			
			
			foreach(Touch touch in Input.touches) {
					if(touch.fingerId==touchId){
							touchPosition = touch.position;
							if(touch .phase == TouchPhase .Canceled || touch .phase == TouchPhase .Ended){
								wheelBeingHeld = false;
							}
					}
			}
			// Vector2.Angle is unsigned, from 0 to 180 measured from straight up, so the side of
			// the centre picks the sign. On the right, moving from 30 to 50 takes 20 off
			// wheelAngle. Touches within 20 pixels of the centre are ignored.
			float newAngle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
			if(Vector2.Distance(touchPosition,wheelCenter)>20.0f){
			if(touchPosition.x > wheelCenter.x){
			wheelAngle -= newAngle - wheelTempAngle ;}
			else{
			wheelAngle += newAngle - wheelTempAngle ;}}
			if(wheelAngle > maximumAngle)
				wheelAngle = maximumAngle;
			else if(wheelAngle < -maximumAngle)
				wheelAngle = -maximumAngle;
			wheelTempAngle = newAngle;


		}
		else{
			foreach(Touch touch in Input.touches) {
		    if(touch.phase == TouchPhase.Began ) {
					Vector2 touchPosition = touch.position;
				    if(wheelPosition.Contains(new Vector2(touchPosition.x, Screen.height - touchPosition.y))) {
					    wheelBeingHeld = true;
					    wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
							touchId=touch.fingerId;
					  }
				}
			}
			if(!Mathf.Approximately(0.0f, wheelAngle))
			{
                // Springs back at 220 degrees per second and snaps to 0 when a step would pass it.
                // At a 0.02 s frame a step is 4.4, so 100 becomes 95.6.
                float delta = wheelFreeSpeed * Time.deltaTime;
                if (Mathf.Abs(delta) > Mathf.Abs(wheelAngle))
                {
                    wheelAngle = 0;
                }
                else if (wheelAngle > 0)
                {
                    wheelAngle -= delta;
                }
                else
                {
                    wheelAngle += delta;
                }
			}
		}
	}
	void OnGUI () {
		if(multitouch.controls.activeInHierarchy == true){
        // The rotation is applied to GUI.matrix and restored afterwards so later GUI drawing stays
        // unrotated.
        Matrix4x4 matrixBackup = GUI.matrix;
        GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
		GUI.DrawTexture(wheelPosition, wheelTexture);
		GUI.matrix = matrixBackup;
		}
	}
}
