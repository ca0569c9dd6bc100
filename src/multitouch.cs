/*
 * Turns held touches, the primary mouse button and the arrow keys into the static accelG and
 * deAccelG flags each frame. A position inside the drive texture sets accelG, one inside the brake
 * texture sets deAccelG, and Up or Down set them directly. Screen hits count only while the shared
 * controls object is active.
 */
using UnityEngine;

public class multitouch : MonoBehaviour {
		public static bool accelG;
		public static bool deAccelG;
		public static bool gearG;
		public GUITexture Gbrake;
		public GUITexture GDrivee;
		private GameObject gearsetup;
		public bool DriveBackwards;
		public bool Drive;
		int BTouchCount;
		bool Released;
	public static GameObject controls;
		
		void MovementControl(Vector2 position){
			if(controls.activeInHierarchy){
            if (GDrivee.GetScreenRect().Contains(position))
            {
				accelG = true;
				print("accelaration");
            }
			if(Gbrake.GetScreenRect().Contains(position))
			{
				deAccelG = true;
				print("deaccelaration");
			}
  		  }
		}

		void Start(){
			gearG=false;
		// Insets scale with the screen: on 1280×720 the drive pedal is 106×180 pixels and the
		// brake 106×120.
		GDrivee.pixelInset =  new Rect(15.1f,-23.3f,Screen.width/12,Screen.height/4);
		Gbrake.pixelInset =  new Rect(21,-23.3f,Screen.width/12  ,Screen.height/6);
			// GameObject.Find returns only active objects, so the controls must start active in
			// the scene. They are hidden right after, and screen hits are ignored until other code
			// activates them.
			controls =GameObject.Find("NewPlayareabtns");
			controls.SetActive(false);
		
		}
	
		void Update () {
			// The flags are cleared every frame and set again only while a touch, the mouse button or
			// a key is held. They therefore mean "held this frame".
			accelG = false;
			deAccelG = false;

			Input.multiTouchEnabled = true;
			for(int i = 0; i < Input.touchCount; i++){
				MovementControl(Input.touches[i].position);
			}
		
			if (Input.GetMouseButton(0))
			{
				MovementControl(Input.mousePosition);
			}
			
			if(Input.GetKey(KeyCode.UpArrow)){
				accelG = true;
			}
			if(Input.GetKey(KeyCode.DownArrow)){
				deAccelG = true;
			}
		}
		
		
		void OnMouseDrag(){
		}
		
		
}
