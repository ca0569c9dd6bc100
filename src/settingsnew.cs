/*
 * Builds a settings screen. Start looks up GUITexture objects by scene name and sizes each one
 * either from its authored pixel size scaled to the screen width or from fixed screen fractions.
 * It then queues iTween fades, scale-downs and slide-ins with staggered delays. Every inset has a
 * 0,0 offset, so each texture's placement comes from its transform, which the MoveTo calls animate
 * to viewport fractions held in the Vector3 fields. Update routes clicks to MovementControl and
 * sends the Escape key to the Menu scene. MovementControl goes home, opens a store search or
 * launches an Android share intent.
 */
using UnityEngine;
using System;
public class settingsnew : MonoBehaviour {
	private GUITexture background = null;
	private GUITexture vehicle = null;
	private GUITexture lboard = null;
	private GUITexture google = null;
	private GUITexture achiev = null;
	private GUITexture home = null;
	private GUITexture facebook=null;
	private GUITexture lvlcomtext = null;
	private GUITexture lvlcombox = null;
	private GUITexture mute = null;
	private GUITexture title = null;
	private GUITexture mgames = null;
	private GUITexture setting = null;
	private GUITexture lvltext = null;
	private GUITexture googlePlusText = null;
	private GUITexture copyright;
	private GUITexture moreAtBribevia;
	/// <summary>
	/// Target positions as viewport fractions, where 0,0 is the bottom-left of the screen and 1,1
	/// the top-right; only x and y are passed to MoveTo.
	/// </summary>
	Vector3 _titlePos = new Vector3(0.17f,0.17f,1);
	Vector3 _lvltxtpos = new Vector3(0.376f,0.895f,1);
	Vector3 _homepos = new Vector3(0.875f,0.63f,1);
	Vector3 _mutepos = new Vector3(0.875f,0.51f,1);
	Vector3 _mgamespos = new Vector3(0.875f,0.39f,1);
    Vector3 _fbpos = new Vector3(0.875f, 0.263f, 1.0f);
	Vector3 _googlepos = new Vector3(0.86f,0.18f,1);
	Vector3 _moreAtPos = new Vector3(0.06f,0.84f,1);
	Vector3 _lvlconboxpos = new Vector3(0.01f,0.05f,1);
	Vector3 _retrypos = new Vector3(0.23f,0.12f,1);
	Vector3 _lvlcomtxtpos = new Vector3(0.26f,0.3f,1);
	Vector3 _achpos = new Vector3(0.64f,0.7f,1);
	Vector3 _lboardpos = new Vector3(0.88f,0.7f,1);
	Vector3 _noadPos = new Vector3(-0.1f,0.115f,1);
	Vector3 _timuzpos=new Vector3(0.64f,0.35f,1);
	Vector3 _copypos=new Vector3(0.64f,0.23f,1);
	private float 	xval;
	private float	xdashval;
	private float	ydashval;
	private float	zval;
	private bool mgamesclicked=false;
	/// <summary>
	/// Subject and body text placed in the share intent's extras when the share button is tapped.
	/// </summary>
	static string subject = "Real Construction Truck Sim";  
    static string body = "https://play.google.com/store/apps/details?id=com.example.constructiontruck";
	void Start () {
		background = GameObject.Find("BG").GetComponent<GUITexture>();			
		background.pixelInset=new Rect(0f,0f,Screen.width,Screen.height);
		title = GameObject.Find("board").GetComponent<GUITexture>();	
		// Scales the title's authored inset by Screen.width / 1280. The Rect must be built right
		// after this call, before the next call replaces ydashval and zval.
		buttoncalculations(title.gameObject.GetComponent<GUITexture>().pixelInset.width,
						   title.gameObject.GetComponent<GUITexture>().pixelInset.height,
						   1280,480);
						   title.pixelInset = new Rect(0.00f,0.00f,
						   (Screen.width)/ydashval,(Screen.width)/zval);
		
		lvltext = GameObject.Find("settingsTitle").GetComponent<GUITexture>();
		buttoncalculations(lvltext.gameObject.GetComponent<GUITexture>().pixelInset.width,
						   lvltext.gameObject.GetComponent<GUITexture>().pixelInset.height,
						   1280,480);
						   lvltext.pixelInset = new Rect(0.00f,0.00f,
						   (Screen.width)/ydashval,(Screen.width)/zval);
		home = GameObject.Find("home").GetComponent<GUITexture>();		
		buttoncalculations(home.gameObject.GetComponent<GUITexture>().pixelInset.width,
						   home.gameObject.GetComponent<GUITexture>().pixelInset.height,
						   1280,480);
						   home.pixelInset = new Rect(0.00f,0.00f,
						   (Screen.width)/ydashval,(Screen.width)/zval);
		mute = GameObject.Find("mute").GetComponent<GUITexture>();		
		buttoncalculations(mute.gameObject.GetComponent<GUITexture>().pixelInset.width,
						   mute.gameObject.GetComponent<GUITexture>().pixelInset.height,
						   1280,480);
						   mute.pixelInset = new Rect(0.00f,0.00f,
						   (Screen.width)/ydashval,(Screen.width)/zval);
		mgames = GameObject.Find("mgames").GetComponent<GUITexture>();		
		buttoncalculations(mgames.gameObject.GetComponent<GUITexture>().pixelInset.width,
						   mgames.gameObject.GetComponent<GUITexture>().pixelInset.height,
						   1280,480);
						   mgames.pixelInset = new Rect(0.00f,0.00f,
						   (Screen.width)/ydashval,(Screen.width)/zval);
		facebook = GameObject.Find("fb").GetComponent<GUITexture>();		
		buttoncalculations(facebook.gameObject.GetComponent<GUITexture>().pixelInset.width,
						   facebook.gameObject.GetComponent<GUITexture>().pixelInset.height,
						   1280,480);
						   facebook.pixelInset = new Rect(0.00f,0.00f,
						   (Screen.width)/ydashval,(Screen.width)/zval);
		googlePlusText = GameObject.Find("gplus").GetComponent<GUITexture>();		
		buttoncalculations(googlePlusText.gameObject.GetComponent<GUITexture>().pixelInset.width,
						   googlePlusText.gameObject.GetComponent<GUITexture>().pixelInset.height,
						   1280,480);
						   googlePlusText.pixelInset = new Rect(0.00f,0.00f,
						   (Screen.width)/ydashval,(Screen.width)/zval);
		setting = GameObject.Find("setting").GetComponent<GUITexture>();		
		buttoncalculations(setting.gameObject.GetComponent<GUITexture>().pixelInset.width,
						   setting.gameObject.GetComponent<GUITexture>().pixelInset.height,
						   1280,480);
						   setting.pixelInset = new Rect(0.00f,0.00f,
						   (Screen.width)/ydashval,(Screen.width)/zval);
		vehicle = GameObject.Find("vehicle").GetComponent<GUITexture>();		
		// From here on, sizes are plain screen fractions instead of the authored-size scaling.
		// Vehicle, for instance, is half the screen wide and Screen.height / 1.3 tall, so its
		// aspect follows the screen's.
		vehicle.pixelInset=new Rect(0.00f,0.00f,Screen.width/2,(Screen.height/1.3f));
		google = GameObject.Find("google").GetComponent<GUITexture>();		
		google.pixelInset=new Rect(0.00f,0.00f,Screen.width/5,Screen.height/12);
		lvlcombox = GameObject.Find("innerbox").GetComponent<GUITexture>();		
		lvlcombox.pixelInset=new Rect(0.00f,0.00f,Screen.width/1.35f,Screen.height/1.1f);
		lvlcomtext = GameObject.Find("lvltext").GetComponent<GUITexture>();		
		// Both dimensions come from Screen.width, so lvlcomtext keeps a 4.5 : 2.5 (1.8 : 1) aspect
		// on any screen.
		lvlcomtext.pixelInset=new Rect(0.00f,0.00f,Screen.width/2.5f,Screen.width/4.5f);
		lboard = GameObject.Find("lBorad").GetComponent<GUITexture>();		
		lboard.pixelInset=new Rect(0.00f,0.00f,Screen.width/9.5f,Screen.height/4);
		achiev = GameObject.Find("Achievements").GetComponent<GUITexture>();		
		achiev.pixelInset=new Rect(0.00f,0.00f,Screen.width/9.5f,Screen.height/4);
		copyright = GameObject.Find("copyright").GetComponent<GUITexture>();		
		copyright.pixelInset=new Rect(0.00f,0.00f,Screen.width/2,Screen.width/24);
		// The timeline, in seconds from Start, runs as follows. The background fades in over 0.5
		// after 0.5. The title fades and scales over 0.4 from 0.1, then slides from 1.7. lvltext
		// moves, fades and scales from 0.8. Home, mute, mgames and fb slide in at 1.5, 1.7, 1.9
		// and 2.1, so they arrive one after another.
		iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1,"time",0.5,
			"delay",0.5,"easetype","easeincubic"));
		iTween.MoveTo(lvltext.gameObject,iTween.Hash("x",_lvltxtpos.x,
			"y",_lvltxtpos.y,"time",0.2,"delay",0.8,"easetype","easeOutQuint"));
		iTween.FadeTo(lvltext.gameObject,iTween.Hash("alpha",1,"time",0.5,
			"delay",0.8,"easetype","easeOutQuint"));
		// A GUITexture's on-screen size is its transform scale times the screen size plus its
		// pixel inset. Scaling the transform to 0 therefore leaves the inset alone as its size.
		iTween.ScaleTo(lvltext.gameObject,iTween.Hash("x",0,"y",0,
			"time",0.6,"delay",0.8,"easetype","easeOutQuint"));
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",0.4
			,"delay",0.1,"easetype","easeOutQuint"));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0,"time",0.4,
			"delay",0.1,"easetype","easeincubic"));
		// The title's fade and scale end at 0.5 s, so it finishes growing in place before this
		// move slides it to _titlePos.
		iTween.MoveTo(title.gameObject,iTween.Hash("x",_titlePos.x,"y",_titlePos.y,
			"time",0.5,"delay",1.7,"easetype","easeOutQuint"));
		iTween.MoveTo(home.gameObject,iTween.Hash("x",_homepos.x,"y",_homepos.y,
			"time",0.5,"delay",1.5,"easetype","easeOutQuint"));
		iTween.MoveTo(mute.gameObject,iTween.Hash("x",_mutepos.x,"y",_mutepos.y,
			"time",0.5,"delay",1.7,"easetype","easeOutQuint"));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("x",_mgamespos.x,"y",_mgamespos.y,
			"time",0.5,"delay",1.9,"easetype","easeOutQuint"));
		iTween.MoveTo(facebook.gameObject,iTween.Hash("x",_fbpos.x,"y",_fbpos.y,
			"time",0.5,"delay",2.1,"easetype","easeOutQuint"));
	}
	void fbShareSuccess() {
		Debug.Log("Shared Successfully");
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
	/// Same sizing math as the pause overlay: ydashval ends as 1280 / width and zval as 1280 /
	/// height of the authored inset. For example, a 200x100 inset stays 200x100 on a 1280-wide
	/// screen and becomes 100x50 on a 640-wide one.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,
	float pageres,float minscreen){
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			MovementControl(Input.mousePosition);			
		}
		// Escape is also what the Android back button reports, so pressing back returns to Menu.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("Menu");
		}
    }
	/// <summary>
	/// The buttons are tested with independent ifs, so overlapping rectangles would fire more than
	/// one action. Click positions arrive in screen pixels, matching GetScreenRect.
	/// </summary>
	void MovementControl(Vector2 position){
		if(home.GetScreenRect().Contains(position)){//home
			Application.LoadLevel("Menu");
		}
		if (mgames.GetScreenRect().Contains(position)) {//mgames
			// Without braces, the if guards only the OpenURL line.
			if(mgamesclicked==false)
			Application.OpenURL ("market://search?q=pub:" + "Example Studio");			
		}
		if (facebook.GetScreenRect().Contains(position)) {//facebook
			// Builds an Android ACTION_SEND intent through JNI. Each setter returns the Intent,
			// hence Call<AndroidJavaObject>. Type text/plain with subject and text extras lets
			// Android offer any app that accepts plain text.
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
			// startActivity is called on an Activity, and UnityPlayer.currentActivity supplies the
			// running one.
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}
	}
}
