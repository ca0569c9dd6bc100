/*
 * Runs a pause overlay. Start looks up the overlay's title and button textures by scene object
 * name. It resizes each one from its authored pixel size to the current screen width and places it
 * at a fixed fraction of the screen. Sizing goes through buttoncalculations, which writes its
 * results into shared fields that Start reads straight after each call. Update passes each
 * left-button press to MovementControl. MovementControl hit-tests the press against each button's
 * screen rectangle to resume, restart, go to the menu or open a store page, and restores time
 * scale and listener volume from the global mute flag.
 */
using UnityEngine;
public class pausescreen : MonoBehaviour {
	private GUITexture menuBg = null;
	private GUITexture  audioBtn = null;
	private GUITexture resetBtn = null;
	private GUITexture homeBtn = null;
	private GUITexture mGamesBtn = null;
	private GUITexture closeBtn = null;
	Vector3 resetBtnpos = new Vector3(190, 130);
    private GUITexture pauseText;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	public string levelName;
	private bool mgamesclicked = false;
	public Color selectedOverColor;
	void Start () {
       // Stored so the retry button can reload whichever scene this overlay sits in.
       levelName =Application.loadedLevelName;
       pauseText = GameObject.Find("pauseText").GetComponent<GUITexture>(); 
       // Reads the inset the texture has in the scene before it is overwritten below. Afterwards
       // ydashval and zval hold the width and height divisors for this texture only, so each
       // assignment must follow its own call before the next texture's call replaces them.
       buttoncalculations(pauseText.gameObject.GetComponent<GUITexture>().pixelInset.width,
							  pauseText.gameObject.GetComponent<GUITexture>().pixelInset.height,
						          1280f,480f);
							  pauseText.pixelInset = new Rect(Screen.width / 4.4f,
							  		Screen.height / 2.4f,
							  		(Screen.width) / ydashval,
							  		(Screen.width) / zval);

       
       	// Retry, home, mute and mgames share one row at Screen.height / 5.5 and differ only in
       	// their x fraction.
       	resetBtn = GameObject.Find("retry").GetComponent<GUITexture>();
		buttoncalculations(resetBtn.gameObject.GetComponent<GUITexture>().pixelInset.width,
							  resetBtn.gameObject.GetComponent<GUITexture>().pixelInset.height,
						          1280f,480f);
							  resetBtn.pixelInset = new Rect((Screen.width / 9.6f),
							  		Screen.height / 5.5f,
							  		(Screen.width) / ydashval,
							  		(Screen.width) / zval);
        
		homeBtn = GameObject.Find("home").GetComponent<GUITexture>();
		buttoncalculations(homeBtn.gameObject.GetComponent<GUITexture>().pixelInset.width,
							  homeBtn.gameObject.GetComponent<GUITexture>().pixelInset.height,
						          1280f,480f);
							  homeBtn.pixelInset = new Rect((Screen.width / 4.6f),
							  		Screen.height / 5.5f,
							  		(Screen.width) / ydashval,
							  		(Screen.width) / zval);
		audioBtn = GameObject.Find("mute").GetComponent<GUITexture>();
		buttoncalculations(audioBtn.gameObject.GetComponent<GUITexture>().pixelInset.width,
							  audioBtn.gameObject.GetComponent<GUITexture>().pixelInset.height,
						          1280f,480f);
							  audioBtn.pixelInset = new Rect((Screen.width / 3.1f),
							  		Screen.height / 5.5f,
							  		(Screen.width) / ydashval,
							  		(Screen.width) / zval);
		mGamesBtn = GameObject.Find("mgames").GetComponent<GUITexture>();
		buttoncalculations(mGamesBtn.gameObject.GetComponent<GUITexture>().pixelInset.width,
							  mGamesBtn.gameObject.GetComponent<GUITexture>().pixelInset.height,
						          1280f,480f);
							  mGamesBtn.pixelInset = new Rect((Screen.width / 2.29f),
							  		Screen.height/5.5f,
							  		(Screen.width) / ydashval,
							  		(Screen.width) / zval);
		closeBtn = GameObject.Find("close").GetComponent<GUITexture>();
		buttoncalculations(closeBtn.gameObject.GetComponent<GUITexture>().pixelInset.width,
							  closeBtn.gameObject.GetComponent<GUITexture>().pixelInset.height,
						          1280f,480f);
							  closeBtn.pixelInset = new Rect((Screen.width / 1.9f),
							  		Screen.height / 1.9f,
							  		(Screen.width)/ ydashval,
							  		(Screen.width)/ zval);
	}
	void Update () {
		// GetMouseButtonDown is true only on the frame of the press, so holding the button does
		// not repeat an action.
		if (Input.GetMouseButtonDown(0)) {
			MovementControl(Input.mousePosition);		
		}
    }
	void xfun(float buttonwidth,float buttonheight){
		xval=buttonwidth/buttonheight;
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen){
		xdashval = buttonwidth * minscreen/pageres;
	}
	void ydashfun(float minscreen,float xdashval){
		ydashval = minscreen/xdashval;
	}
	void zfun(){
		zval = xval * ydashval;
	}
	/// <summary>
	/// The net effect is ydashval = pageres / buttonwidth and zval = pageres / buttonheight;
	/// minscreen cancels out, so the texture keeps its aspect and scales by Screen.width / 1280.
	/// For example, a 256x128 inset gives xval 2, xdashval 256*480/1280 = 96, ydashval 480/96 = 5
	/// and zval 2*5 = 10, so on a 1920-wide screen it becomes 384x192. xfun and xdashfun must run
	/// first because the later two read their fields.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,
	float pageres,float minscreen){
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	/// <summary>
	/// Each button is tested with a separate if rather than else-if, so a point inside two
	/// overlapping rectangles triggers both actions. GetScreenRect and the mouse position are both
	/// in screen pixels.
	/// </summary>
	void MovementControl(Vector2 position) {
		if (resetBtn.GetScreenRect().Contains(position)) {//reset
			// Clears the car's started flag and reloads the current scene. timeScale goes back to
			// 1, and volume is set to 1 when mute.mute1 is false and to 0 when it is true.
			JControlledCar.started = false;
			Application.LoadLevel(levelName);
			Time.timeScale = 1;  
			if (mute.mute1==false) {
				AudioListener.volume = 1;
			}else if(mute.mute1==true){
					AudioListener.volume = 0;
			}
		}
		if (closeBtn.GetScreenRect().Contains(position)) {//close
			// Resumes in place instead of reloading. It clears the pause flag, restores timeScale
			// and deactivates this object, which also stops its Update from handling further
			// clicks.
			JControlledCar.gamepause=false;
			Time.timeScale = 1;
			gameObject.SetActive(false);
			if (mute.mute1==false) {
				AudioListener.volume = 1;
			}else if(mute.mute1==true){
					AudioListener.volume = 0;
			}
		}
		if (mGamesBtn.GetScreenRect().Contains(position)) {//mgames
			if(mgamesclicked==false) {
			// Hands the store search address to the OS URL handler; the print only writes a log
			// line.
			Application.OpenURL ("market://search?q=pub:" + "Example Studio");
			print("MOREGAMES BUTTON ACTION AT PAUSE");
			}
		}
		if (homeBtn.GetScreenRect().Contains(position)) {//home
			// Time scale is restored before leaving for the Menu scene, and volume follows the
			// same mute rule as retry and close.
			Time.timeScale = 1;
			Application.LoadLevel("Menu");
			if (mute.mute1==false) {
				AudioListener.volume = 1;
			}else if(mute.mute1==true){
					AudioListener.volume = 0;
			}
		}
		if (audioBtn.GetScreenRect().Contains(position)) {//audio
		}
	}
}
