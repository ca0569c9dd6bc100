/*
 * Runs the level-complete screen. Start grades the finish time through showRating, adds the score
 * and raises the stored unlock count in PlayerPrefs, then finds each GUITexture by name, sizes it
 * and tweens it into place with iTween. Sizing goes through buttoncalculations, which leaves its
 * result in the shared fields ydashval and zval, so each inset has to be set right after its own
 * call. Update passes each left-button press to MovementControl, which tests it against the button
 * rects and loads a scene, opens a store page or calls GSConfig. Static fields carry level and
 * score state to other scenes.
 */
using UnityEngine;
using System.Collections.Generic;

public class gameWinNSR : MonoBehaviour {
	/// <summary>
	/// Filled in Start by GameObject.Find with a fixed object name each, so Start needs every one
	/// of these objects to be in the scene.
	/// </summary>
	GUITexture background;
	GUITexture rateUs;	
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture retry;
	GUITexture lvlcomtext;
	GUITexture lvlcombox;
	GUITexture next;
	GUITexture title;
	GUITexture mgames;
	GUITexture fb;
	GUITexture lvltext;
	GUITexture star1;
	GUITexture star2;
	GUITexture star3;
	GUITexture boardGui;
	GUITexture InviteFb;
	GUITexture notSignedIn;
	public Texture2D  GsignedIn;
	/// <summary>
	/// Targets in the 0 to 1 screen space that a GUITexture's transform position uses; Start tweens
	/// several buttons to these points.
	/// </summary>
	Vector3 _lvltxtpos = new Vector3(0.3f,0.85f,1f);
	Vector3 _achpos = new Vector3(0.014F,0.027F,1F);
	Vector3 _lboardpos = new Vector3(0.27F,0.03F,1F);
	Vector3 _googlepos = new Vector3(0.08f,0.03F,1F);
	Vector3 _ratepos = new Vector3(0.01f,0.845f,1.0f);
	Vector3 _fbpos = new Vector3(0.367f,0.13f,1f);
	Vector3 _homepos = new Vector3(0.805f,0.08f,1f);
	Vector3 _retrypos = new Vector3(0.805f,0.3f,1f);
	Vector3 _mgamespos = new Vector3(0.784f,0.19f,1f);
	Vector3 _nextpos = new Vector3(0.804f,0.43f,1f);
	Vector3 _boardpos = new Vector3(0.264f,0.344f,1f);
	Vector3 _titlePos = new Vector3(0.12f,0.79f,1f);
	Vector3 _lvlconboxpos = new Vector3(0.01f,0.079f,1f);
	Vector3 InviteFbPos = new Vector3(0.403f,0.29f,1f); 
	Vector3 _lvlcomtxtpos = new Vector3(0.15f,0.2f,1f);
	Vector3 _star1pos = new Vector3(0.1f,0.02f,1f);
	Vector3 _star2pos = new Vector3(0.23F,0.02F,1F);
	Vector3 _star3pos = new Vector3(0.37f,0.02f,1f);
	/// <summary>
	/// Scratch results of buttoncalculations, overwritten on every call, so they only hold the
	/// sizes of the texture measured last.
	/// </summary>
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	/// <summary>
	/// Set from JControlledCar.currentlevel in Start and raised by one when the next button is
	/// pressed.
	/// </summary>
	public static int nextlevel;
	/// <summary>
	/// Static, so the flag stays set in the scene that the next button loads.
	/// </summary>
	public static bool cameFromLevelCompeter = false;
	bool showAdOnStart = false;
	GUIStyle textStyle = new GUIStyle();
	bool draw2Stars = false;
	bool draw3Stars = false;
	bool draw1Stars =false;
	float _totalSecs;
	int Score;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start stores the time the screen opened.
	/// </summary>
	static float adshowenAt = -60f;
	/// <summary>
	/// Written by showRating and added to the stored Score total in Start.
	/// </summary>
	public static int levelscore;
	public static bool levelcomplete;
	public static int unlocklevel;
	public static int maxunlocked;
	/// <summary>
	/// Turned on by Update once Time.time reaches six seconds.
	/// </summary>
	bool scoreDelay;
	public Font scoreFont;

	//share with friend
	public static bool inviteOneTimeGw = false;
	/// <summary>
	/// Once set, later taps on the rating button open no more store pages from this screen
	/// instance.
	/// </summary>
	bool rateUsclicked =false;
	bool mgamesclicked = false;

	void Start () {
		levelcomplete = true;
		// unlocklevel is one past the finished level. Example: finishing level 3 gives 4.
		nextlevel = JControlledCar.currentlevel;
		unlocklevel = nextlevel;
		unlocklevel++;
		// Has to run before the PlayerPrefs update below, because it sets levelscore; the static
		// field would otherwise still hold whatever value it had before.
		showRating ();
		PlayerPrefs.SetInt(GameEnums.Score, PlayerPrefs.GetInt(GameEnums.Score)+levelscore);
		// The stored count only ever rises. Example: unlocklevel 4 with 3 stored writes 4, but
		// with 6 stored it leaves 6.
		if(unlocklevel>PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs))
		{
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, unlocklevel);
		}
		
		lvltext =GameObject.Find ("leveltext").GetComponent<GUITexture>();
		// The 1280 and 480 arguments make the inset scale with Screen.width against a 1280-pixel
		// reference, keeping the texture's own aspect ratio. The same three-step pattern repeats
		// for each button below.
		buttoncalculations(lvltext.gameObject.GetComponent<GUITexture>().pixelInset.width,lvltext.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		lvltext.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);
		
		lboard =GameObject.Find ("lBorad").GetComponent<GUITexture>();
		buttoncalculations(lboard.gameObject.GetComponent<GUITexture>().pixelInset.width,lboard.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		lboard.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);
		
		google =GameObject.Find ("google").GetComponent<GUITexture>();
		buttoncalculations(google.gameObject.GetComponent<GUITexture>().pixelInset.width,google.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		google.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);
		
		achiev =GameObject.Find ("Achievements").GetComponent<GUITexture>();
		buttoncalculations(achiev.gameObject.GetComponent<GUITexture>().pixelInset.width,achiev.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		achiev.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);
		
		rateUs =GameObject.Find ("completetext").GetComponent<GUITexture>();
		buttoncalculations(rateUs.gameObject.GetComponent<GUITexture>().pixelInset.width,rateUs.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		rateUs.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);
		
		home =GameObject.Find ("home").GetComponent<GUITexture>();
		buttoncalculations(home.gameObject.GetComponent<GUITexture>().pixelInset.width,home.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		home.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);
		
		retry =GameObject.Find ("retry").GetComponent<GUITexture>();
		buttoncalculations(retry.gameObject.GetComponent<GUITexture>().pixelInset.width,retry.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		retry.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);
		
		mgames =GameObject.Find ("mgames").GetComponent<GUITexture>();
		buttoncalculations(mgames.gameObject.GetComponent<GUITexture>().pixelInset.width,mgames.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		mgames.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);
		
		
		next =GameObject.Find ("nextlevel").GetComponent<GUITexture>();
		buttoncalculations(next.gameObject.GetComponent<GUITexture>().pixelInset.width,next.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		next.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);
		
		
		fb =GameObject.Find ("fb").GetComponent<GUITexture>();
		buttoncalculations(fb.gameObject.GetComponent<GUITexture>().pixelInset.width,fb.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		fb.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);
		
		boardGui =GameObject.Find ("board").GetComponent<GUITexture>();
		buttoncalculations(boardGui.gameObject.GetComponent<GUITexture>().pixelInset.width,boardGui.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		boardGui.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);

		//share with friends
		InviteFb = GameObject.Find ("InviteFb").GetComponent<GUITexture>();
		buttoncalculations(InviteFb.gameObject.GetComponent<GUITexture>().pixelInset.width,InviteFb.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		InviteFb.pixelInset = new Rect( 0,0, Screen.width/ydashval, Screen.width /zval);
		
		// The background, title, inner box and text take fixed fractions of the screen instead.
		// Example: on 1280 by 720 the title becomes 320 by 72.
		background = GameObject.Find ("BG").GetComponent<GUITexture>();
		background.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		
		title =GameObject.Find ("title").GetComponent<GUITexture>();
		title.pixelInset = new Rect(0,0,Screen.width/4,Screen.height/10);
		
		lvlcombox =GameObject.Find ("innerbox").GetComponent<GUITexture>();
		lvlcombox.pixelInset = new Rect(0,0,Screen.width/1.35f,Screen.height/1.1f);
		
		lvlcomtext =GameObject.Find ("lvltext").GetComponent<GUITexture>();
		lvlcomtext.pixelInset = new Rect(0,0,Screen.width/1.75f,Screen.width/5);
		
		
		
		star1 =GameObject.Find("1star").GetComponent<GUITexture>();
		buttoncalculations(star1.gameObject.GetComponent<GUITexture>().pixelInset.width,star1.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		// The three stars share one offset of Screen.width/4.4 and Screen.height/2.1; on 1280 by
		// 720 that is about 291, 343 pixels.
		star1.pixelInset = new Rect(Screen.width/4.4f,Screen.height/2.1f,Screen.width/ydashval, Screen.width /zval);
		
		star2 =GameObject.Find("2star").GetComponent<GUITexture>();
		buttoncalculations(star2.gameObject.GetComponent<GUITexture>().pixelInset.width,star2.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		star2.pixelInset = new Rect(Screen.width/4.4f,Screen.height/2.1f,Screen.width/ydashval, Screen.width /zval);
		
		star3 =GameObject.Find("3star").GetComponent<GUITexture>();
		buttoncalculations(star3.gameObject.GetComponent<GUITexture>().pixelInset.width,star3.gameObject.GetComponent<GUITexture>().pixelInset.height,
		                   1280,480);
		star3.pixelInset = new Rect(Screen.width/4.4f,Screen.height/2.1f,Screen.width/ydashval, Screen.width /zval);
		// Only the stars that showRating gave stay shown.
		star2.gameObject.SetActive(draw2Stars || draw3Stars);
		star3.gameObject.SetActive(draw3Stars);
		
		
		
		// Delays stagger the entrance: background at 0, text and title around 0.2, board at 0.6,
		// then the buttons one by one from 1.2 to 2.1 seconds.
		iTween.FadeTo(lvltext.gameObject,iTween.Hash("alpha",1,"time",0.3,"delay",0.2,"easetype","easeOutQuint"));
		iTween.ScaleTo(lvltext.gameObject,iTween.Hash("x",0,"y",0,"time",0.4,"delay",0.2,"easetype","easeOutQuint"));
		iTween.FadeTo(boardGui.gameObject,iTween.Hash("alpha",1,"time",0.3,"delay",0.6,"easetype","easeOutQuint"));
		iTween.ScaleTo(boardGui.gameObject,iTween.Hash("x",0,"y",0,"time",0.4,"delay",0.6,"easetype","easeOutQuint"));
		iTween.MoveTo(home.gameObject,iTween.Hash("x",_homepos.x,"y",_homepos.y,"time",0.5,"delay",1.6,"easetype","easeOutQuint"));
		iTween.MoveTo(retry.gameObject,iTween.Hash("x",_retrypos.x,"y",_retrypos.y,"time",0.5,"delay",1.2,"easetype","easeOutQuint"));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("x",_mgamespos.x,"y",_mgamespos.y,"time",0.5,"delay",1.4,"easetype","easeOutQuint"));
		iTween.MoveTo(lboard.gameObject,iTween.Hash("x",_lboardpos.x,"y",_lboardpos.y,"time",0.5,"delay",1.8,"easetype","easeOutQuint"));
		iTween.MoveTo(google.gameObject,iTween.Hash("x",_googlepos.x,"y",_googlepos.y,"time",0.5,"delay",1.9,"easetype","easeOutQuint"));
		iTween.MoveTo(achiev.gameObject,iTween.Hash("x",_achpos.x,"y",_achpos.y,"time",0.5,"delay",2,"easetype","easeOutQuint"));
		iTween.MoveTo(rateUs.gameObject,iTween.Hash("x",_ratepos.x,"y",_ratepos.y,"time",0.5,"delay",2.1,"easetype","easeOutQuint"));
		iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype","easeincubic"));
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeincubic"));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",1,"delay",0,"easetype","easeOutElastic"));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y,"time",1,"delay",0,"easetype","easeOutElastic"));
		iTween.MoveTo(InviteFb.gameObject, iTween.Hash ("x", InviteFbPos.x, "y", InviteFbPos.y, "time", 0.3, "delay", 1.7, "easetype", "easeOutQuint"));

		// Records when the screen opened in the static adshowenAt.
		showAdOnStart = true;
		adshowenAt = Time.time;
	}


	void checklogin () {



	}


	void OnDisable () {
	}
	
	void Update () {
	
			// Touch on mobile also arrives as mouse button 0, so one tap is one MovementControl
			// call.
			if (Input.GetMouseButtonDown (0)) {
				
				MovementControl (Input.mousePosition);
			}
		// sca starts over at 6 on every frame, so it reaches zero once Time.time, counted from
		// application start rather than scene load, is at least 6.
		float sca = 6f;
		sca -= Time.time;
		if(sca<=0)
		{
			scoreDelay = true;
			sca=2f;
		}

		checklogin ();
	}
	void showRating () {
		// Math.Abs grades a negative timer by its size. Example: -120 becomes 120 and earns 3
		// stars.
		_totalSecs = System.Math.Abs(JControlledCar.timeseconds);
		// Under 150 seconds earns 3 stars and 5000 points. From 150 up to 250 (exclusive) earns 2
		// stars and 3000 points. Anything else earns 1 star and 1000 points, including exactly
		// 250. Example: 150 and 200 seconds give 3000.
		if(_totalSecs < 150){
			draw3Stars=true;
			levelscore = 5000;
		}else if(_totalSecs >= 150 && _totalSecs <250){
			draw2Stars = true;
			levelscore = 3000;
		}else{
			print ("GREAT.....SHOW 5 STARS");
			draw1Stars=true;
			levelscore = 1000;
		}
	}



	void OnGUI(){
		// Sets the style's size, colour and font on each GUI pass.
		textStyle.fontSize = 20;
		textStyle.normal.textColor = Color.white;
		textStyle.font = scoreFont;
	}
	
	////AuthenticationSuccededEvent////

	void authenticationSucceededEvent(string param) {
	}


	// =======================button Calculations ===========================//
	
	void xfun(float buttonwidth,float buttonheight)
	{
		// Aspect ratio of the texture. Example: 200 by 100 gives 2.
		xval=(buttonwidth) / (buttonheight);
	}
	
	void xdashfun(float buttonwidth,float pageres, float minscreen)
	{
		// Width scaled by minscreen/pageres. Example: 200 with 1280 and 480 gives 75.
		xdashval=(buttonwidth) *(minscreen) / (pageres);
	}
	
	void ydashfun(float minscreen,float xdashval)
	{
		// minscreen cancels out here, leaving pageres/buttonwidth. Example: 480/75 = 6.4, which is
		// 1280/200.
		ydashval=(minscreen)/(xdashval);	
	}
	
	void zfun()
	{
		// Works out to pageres/buttonheight. Example: 2 times 6.4 is 12.8, which is 1280/100.
		zval=(xval)*(ydashval);
	}

	/// <summary>
	/// Screen.width/ydashval then equals Screen.width*buttonwidth/1280, and Screen.width/zval
	/// equals Screen.width*buttonheight/1280. Example: 200 by 100 on a 1920-wide screen gives 300
	/// by 150.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,
	                        float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
		
	}
	/// =========================== all control for tab on buttons ======================= ///
	void MovementControl(Vector2 position)
	{
		// Each button is tested in its own if, not else-if, so a point inside overlapping rects
		// runs every matching action. The mouse position and GetScreenRect both use screen pixels.
		if (home.GetScreenRect().Contains(position))
		{	
			Application.LoadLevel("Menu");
		}
		
		
		if (retry.GetScreenRect().Contains(position))
		{
			// Loading reads levelName to load the same level again.
			Loading.levelName = "Level"+JControlledCar.currentlevel;
			Application.LoadLevel("Loading");

		}
		
		if (next.GetScreenRect().Contains(position))
		{
			cameFromLevelCompeter = true;
			// The increment comes before the truck choice and the scene name, so both refer to the
			// new level. Example: after level 3, nextlevel is 4, selectedbike becomes truck3 and
			// Loading gets Level4.
			nextlevel++;
			JControlledCar.started=false;
			// Only levels 1 to 10 set a truck; any other value keeps the previous selection.
			if(nextlevel==1)
			{selectedBikeData.selectedbike = "truck1";}
			if(nextlevel==2)
			{selectedBikeData.selectedbike = "truck1";}
			if(nextlevel==3)
			{selectedBikeData.selectedbike = "truck1";}
			
			
			if(nextlevel==4)
			{selectedBikeData.selectedbike = "truck3";}
			if(nextlevel==5)
			{selectedBikeData.selectedbike = "truck3";}
			
			if(nextlevel==6)
			{selectedBikeData.selectedbike = "truck4";}
			if(nextlevel==7)
			{selectedBikeData.selectedbike = "truck4";}
			
			if(nextlevel==8)
			{selectedBikeData.selectedbike = "truck5";}
			if(nextlevel==9)
			{selectedBikeData.selectedbike = "truck5";}
			if(nextlevel==10)
			{selectedBikeData.selectedbike = "truck5";}
			Loading.levelName = "Level"+nextlevel;

			Application.LoadLevel("Loading");
		}
		
		
		
		// Opens the store search on each tap while mgamesclicked is false.
		if (mgames.GetScreenRect().Contains(position) && !mgamesclicked) 
		{
			Application.OpenURL("market://search?q=pub:Example Studio");
		}
		if (rateUs.GetScreenRect().Contains(position) && !rateUsclicked) 
		{
			Application.OpenURL("market://details?id=com.calvivia.transporter3d");
			rateUsclicked = true;
		}
		
		if (google.GetScreenRect().Contains(position)) 
		{
		}
		
		
		// Leaderboard and achievements display is handed to GSConfig.
		if (lboard.GetScreenRect().Contains(position)) 
		{
			GSConfig.ShowLeaderBoard();
		}
		
		
		if (achiev.GetScreenRect().Contains(position)) 
		{
			GSConfig.ShowAchievements();
		}
		
		
		
		
		if (fb.GetScreenRect().Contains(position)) 
		{
			print("facebook button clicked on game win page");
			
		}	


		// Fills a dictionary with an app id and a message, then raises the static flag
		// inviteOneTimeGw.
		if(InviteFb.GetScreenRect().Contains(position)){
			
			print("this is invite friends button added");
			Dictionary<string,string> data = new Dictionary<string, string>();
			data.Add("app_id", "YOUR_FACEBOOK_APP_ID");
			data.Add("message", "Hello Team Try Our New Bribevia Game");
			inviteOneTimeGw = true;
		}
	}	
}
