/*
 * Runs the level-complete screen. On start it adds this level's fixed bonus and time-based star
 * points to the saved total score, raises the stored unlocked-level count, sets truck unlock flags
 * and submits the total through Prime31's PlayGameServices. It then sizes each GUITexture from its
 * authored pixel size scaled to the screen width, and animates the textures in with staggered
 * iTween delays, showing one to three stars by the flags showRating set. Update sends each
 * left-click to MovementControl, which hit-tests the buttons' screen rectangles to go to the menu,
 * retry, load the next level, show a leaderboard, open a store link or start an Android share
 * intent.
 */
using UnityEngine;
using System;
using Prime31;
using Med;
using UnityEngine.UI;


public class Levelcomplete : MonoBehaviour {

	//Gui Textures....
	GUITexture background;
	GUITexture lboard, google, achiev ,home ,retry, lvlcomtext, lvlcombox,next,title ,mgames,fb, lvltext,star1, star2,star3,boardGui,InviteFb,notSignedIn;
	public Texture2D GsignedIn;
	/// <summary>
	/// Scratch results of buttoncalculations, shared by every call. Each call overwrites them, so a
	/// texture's rect has to be built from ydashval and zval before the next call.
	/// </summary>
	float xval, xdashval, ydashval, zval;
	/// <summary>
	/// Viewport-unit targets (0 to 1 on each axis); only their x and y are passed to the tweens.
	/// </summary>
	Vector3 _lvltxtpos = new Vector3 (0.306f, 0.896f, 1);
	Vector3 _achpos = new Vector3 (0.014f, 0.027f, 1);
	Vector3 _lboardpos = new Vector3 (0.27f, 0.03f, 1);
	Vector3 _googlepos = new Vector3 (0.08f, 0.03f, 1);
	Vector3 _fbpos = new Vector3 (0.367f, 0.13f, 1);
	Vector3 _nextpos = new Vector3 (0.66f, 0.33f, 1);
	Vector3 _retrypos = new Vector3 (0.38f, 0.33f, 1);
	Vector3 _mgamespos = new Vector3 (0.52f, 0.33f, 1);
	Vector3 _homepos = new Vector3 (0.24f, 0.33f, 1);
	Vector3 _boardpos = new Vector3 (0.17f, 0.22f, 1);
	Vector3 InviteFbPos = new Vector3 (0.46f, 0.17f, 1);
    
	Vector3 _titlePos = new Vector3 (0.12f, 0.79f, 1);
	Vector3 _lvlconboxpos = new Vector3 (0.01f, 0.079f, 1);
	Vector3 _lvlcomtxtpos = new Vector3 (0.15f, 0.2f, 1);
	Vector3 _star1pos = new Vector3 (0.01f, 0.059f, 1);
	Vector3 _star2pos = new Vector3 (0.204f, 0.11f, 1);
	Vector3 _star3pos = new Vector3 (0.31f, 0.059f, 1);
	/// <summary>
	/// Static, so it keeps its value across scene loads. Start copies the current level into it,
	/// and the next button increments it before loading.
	/// </summary>
	public static int nextlevel;
	
    public static bool cameFromLevelCompeter;
	//scoring variables
	public GameObject Sound_Star1, Sound_Star2,Sound_Star3;
	bool showAdOnStart;
	/// <summary>
	/// Set by showRating, and Start reads them to pick which star tweens to start, so showRating
	/// has to run before those tweens are set up.
	/// </summary>
	bool draw2Stars,draw3Stars,draw1Stars;
	float _totalSecs;
	int Score;
	/// <summary>
	/// This run's star points, set by showRating and then added to the saved total in Start.
	/// </summary>
	public static int levelscore;
	public static bool levelcomplete;
	
	//unlocking levels
	public static int unlocklevel;
	public static int maxunlocked;
	
	//bool for score delay before adding final score
	bool scoreDelay;
	
	bool rateUsclicked;
	bool mgamesclicked;
	
	//styling
	GUIStyle textStyle = new GUIStyle();
	public Font scoreFont;
	
	void Start()
	{	
		
	

		// SaveScore adds the fixed per-level bonus first. showRating then sets levelscore, which
		// the line after its call adds to the stored total.
		SaveScore ();

		
		// Static, so it keeps its value across scenes; each time this screen opens it starts false
		// again.
		inviteOneTime = false;

		levelcomplete = true;
		
		nextlevel = JControlledCar.currentlevel;
		
		// One past the level just played: finishing level 4 gives 5.
		unlocklevel = nextlevel;
		unlocklevel ++;
		
		showRating();
		
		PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+ levelscore);
		
		// Stored only when higher, so replaying an earlier level never lowers the count. Finishing
		// level 4 with 7 stored leaves 7.
		if(unlocklevel > PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs)){
			
			PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, unlocklevel);
		}
		
		//Levelcomplete GUI Rect on start;
		
		lvltext = GameObject.Find ("leveltext").GetComponent<GUITexture> ();
		// The texture's current pixelInset is read as its authored size, and the new rect is built
		// from ydashval and zval right away, before the next call overwrites them.
		buttoncalculations (lvltext.gameObject.GetComponent<GUITexture> ().pixelInset.width, lvltext.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		lvltext.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		
	   lboard = GameObject.Find ("lBorad").GetComponent<GUITexture> ();
		buttoncalculations (lboard.gameObject.GetComponent<GUITexture> ().pixelInset.width, lboard.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		lboard.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		
		google = GameObject.Find ("google").GetComponent<GUITexture> ();
		buttoncalculations (google.gameObject.GetComponent<GUITexture> ().pixelInset.width, google.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		google.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		
		achiev = GameObject.Find ("Achievements").GetComponent<GUITexture> ();
		buttoncalculations (achiev.gameObject.GetComponent<GUITexture> ().pixelInset.width, achiev.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		achiev.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		home = GameObject.Find ("home").GetComponent<GUITexture> ();
		buttoncalculations (home.gameObject.GetComponent<GUITexture> ().pixelInset.width, home.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		home.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		
		retry = GameObject.Find ("retry").GetComponent<GUITexture> ();
		buttoncalculations (retry.gameObject.GetComponent<GUITexture> ().pixelInset.width, retry.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		retry.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		mgames = GameObject.Find ("mgames").GetComponent<GUITexture> ();
		buttoncalculations (mgames.gameObject.GetComponent<GUITexture> ().pixelInset.width, mgames.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		mgames.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		next = GameObject.Find ("nextlevel").GetComponent<GUITexture> ();
		buttoncalculations (next.gameObject.GetComponent<GUITexture> ().pixelInset.width, next.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		next.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		
		fb = GameObject.Find ("fb").GetComponent<GUITexture> ();
		buttoncalculations (fb.gameObject.GetComponent<GUITexture> ().pixelInset.width, fb.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		fb.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		boardGui = GameObject.Find ("board").GetComponent<GUITexture> ();
		buttoncalculations (boardGui.gameObject.GetComponent<GUITexture> ().pixelInset.width, boardGui.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		boardGui.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		InviteFb = GameObject.Find ("InviteFb").GetComponent<GUITexture> ();
		buttoncalculations (InviteFb.gameObject.GetComponent<GUITexture> ().pixelInset.width, InviteFb.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		InviteFb.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		
		
		
		// These four are sized straight from screen fractions rather than through
		// buttoncalculations; the background covers the whole screen.
		background = GameObject.Find ("BG").GetComponent<GUITexture> ();
		background.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		
		title = GameObject.Find ("title").GetComponent<GUITexture> ();
		title.pixelInset = new Rect (0, 0, Screen.width / 4, Screen.height / 10);
		
		lvlcombox = GameObject.Find ("innerbox").GetComponent<GUITexture> ();
		lvlcombox.pixelInset = new Rect (0, 0, Screen.width / 1.35f, Screen.height / 1.1f);
		
		
		lvlcomtext = GameObject.Find ("lvltext").GetComponent<GUITexture> ();
		lvlcomtext.pixelInset = new Rect (0, 0, Screen.width / 1.75f, Screen.width / 5);
		
		
		
		
		
		
		// All three stars get the same rect, offset by screen fractions: at 1920x1080 the corner
		// is about (436, 514).
		star1 = GameObject.Find ("1star").GetComponent<GUITexture> ();
		buttoncalculations (star1.gameObject.GetComponent<GUITexture> ().pixelInset.width, star1.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		star1.pixelInset = new Rect (Screen.width / 4.4f, Screen.height / 2.1f, Screen.width / ydashval, Screen.width / zval);
		
		star2 = GameObject.Find ("2star").GetComponent<GUITexture> ();
		buttoncalculations (star2.gameObject.GetComponent<GUITexture> ().pixelInset.width, star2.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		star2.pixelInset = new Rect (Screen.width / 4.4f, Screen.height / 2.1f, Screen.width / ydashval, Screen.width / zval);
		
		
		star3 = GameObject.Find ("3star").GetComponent<GUITexture> ();
		buttoncalculations (star3.gameObject.GetComponent<GUITexture> ().pixelInset.width, star3.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280.0f, 480.0f);
		star3.pixelInset = new Rect (Screen.width / 4.4f, Screen.height / 2.1f, Screen.width / ydashval, Screen.width / zval);
		
		
		// animation for the buttons of levelcomplete gui Rect on start
		
		iTween.FadeTo (lvltext.gameObject, iTween.Hash ("alpha", 1, "time", .3, "delay", .2, "easetype", "easeOutQuint"));
		iTween.ScaleTo (lvltext.gameObject, iTween.Hash ("x", 0, "y", 0, "time", .4, "delay", .2, "easetype", "easeOutQuint"));
		
		iTween.FadeTo (boardGui.gameObject, iTween.Hash ("alpha", 1, "time", .3, "delay", .6, "easetype", "easeOutQuint"));
		iTween.ScaleTo (boardGui.gameObject, iTween.Hash ("x", 0, "y", 0, "time", .4, "delay", .6, "easetype", "easeOutQuint"));
		
		
		
		// The buttons slide in one after another, with delays stepping from 1 to 2.3 seconds.
		iTween.MoveTo (home.gameObject, iTween.Hash ("x", _homepos.x, "y", _homepos.y, "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (retry.gameObject, iTween.Hash ("x", _retrypos.x, "y", _retrypos.y, "time", .5, "delay", 1.2, "easetype", "easeOutQuint"));
		iTween.MoveTo (mgames.gameObject, iTween.Hash ("x", _mgamespos.x, "y", _mgamespos.y, "time", .5, "delay", 1.4, "easetype", "easeOutQuint"));
		iTween.MoveTo (next.gameObject, iTween.Hash ("x", _nextpos.x, "y", _nextpos.y, "time", .5, "delay", 1.6, "easetype", "easeOutQuint"));
		
		iTween.MoveTo (lboard.gameObject, iTween.Hash ("x", _lboardpos.x, "y", _lboardpos.y, "time", .5, "delay", 1.8, "easetype", "easeOutQuint"));
		iTween.MoveTo (google.gameObject, iTween.Hash ("x", _googlepos.x, "y", _googlepos.y, "time", .5, "delay", 1.9, "easetype", "easeOutQuint"));
		iTween.MoveTo (achiev.gameObject, iTween.Hash ("x", _achpos.x, "y", _achpos.y, "time", .5, "delay", 2, "easetype", "easeOutQuint"));
		iTween.MoveTo (InviteFb.gameObject, iTween.Hash ("x", InviteFbPos.x, "y", InviteFbPos.y, "time", .3, "delay", 2.3, "easetype", "easeOutQuint"));
		
		
		iTween.FadeTo (background.gameObject, iTween.Hash ("alpha", 1, "time", .5, "delay", 0, "easetype", "easeincubic"));
		
		
		
		
		
		iTween.FadeTo (title.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", .2, "easetype", "easeincubic"));
		iTween.ScaleTo (title.gameObject, iTween.Hash ("x", 0.1, "y", 0.1, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		iTween.MoveTo (title.gameObject, iTween.Hash ("y", _titlePos.y, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		
		// showRating sets just one flag, so one branch runs. With three stars they appear at 1.2,
		// 1.6 and 2.0 seconds.
		if (draw1Stars == true) {
			
			iTween.FadeTo (star1.gameObject, iTween.Hash ("alpha", 1, "time", .3, "delay", 1.2, "easetype", "easeOutQuint"));
			iTween.ScaleTo (star1.gameObject, iTween.Hash ("x", 0, "y", 0, "time", .4, "delay", 1.2, "easetype", "easeOutQuint"));
			
		} else if (draw2Stars == true) {
			
			iTween.FadeTo (star1.gameObject, iTween.Hash ("alpha", 1, "time", .3, "delay", 1.2, "easetype", "easeOutQuint"));
			iTween.ScaleTo (star1.gameObject, iTween.Hash ("x", 0, "y", 0, "time", .4, "delay", 1.2, "easetype", "easeOutQuint"));
			
			iTween.FadeTo (star2.gameObject, iTween.Hash ("alpha", 1, "time", .3, "delay", 1.6, "easetype", "easeOutQuint"));
			iTween.ScaleTo (star2.gameObject, iTween.Hash ("x", 0, "y", 0, "time", .4, "delay", 1.6, "easetype", "easeOutQuint"));
			
		} else if (draw3Stars == true) {
			iTween.FadeTo (star1.gameObject, iTween.Hash ("alpha", 1, "time", .3, "delay", 1.2, "easetype", "easeOutQuint"));
			iTween.ScaleTo (star1.gameObject, iTween.Hash ("x", 0, "y", 0, "time", .4, "delay", 1.2, "easetype", "easeOutQuint"));
			
			iTween.FadeTo (star2.gameObject, iTween.Hash ("alpha", 1, "time", .3, "delay", 1.6, "easetype", "easeOutQuint"));
			iTween.ScaleTo (star2.gameObject, iTween.Hash ("x", 0, "y", 0, "time", .4, "delay", 1.6, "easetype", "easeOutQuint"));
			
			iTween.FadeTo (star3.gameObject, iTween.Hash ("alpha", 1, "time", .3, "delay", 2.0, "easetype", "easeOutQuint"));
			iTween.ScaleTo (star3.gameObject, iTween.Hash ("x", 0, "y", 0, "time", .4, "delay", 2.0, "easetype", "easeOutQuint"));
			
		}
		
		
		
		// Submits the running total as it stands after this level's additions, not just this run.
		Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID,PlayerPrefs.GetInt(GameEnums.Score),string.Empty);
		// Invoke finds the method by its name string, so renaming acchivement stops this call; it
		// runs one second after Start.
		Invoke("acchivement",1);
		
		
		//play  services
		GSConfig.CheckAchievments();
		
		
		//unlocking trucks through the playerprefs
		
		if (JControlledCar.currentlevel > 2) {
			
			PlayerPrefs.SetString(GameEnums.Truck2unlocked, "true");
			print("Truck 2 Unlocked");
			
			
		}
		if (JControlledCar.currentlevel > 4) {
			PlayerPrefs.SetString (GameEnums.Truck3unlocked, "true");
			print ("Truck 3 Unlocked");
			
		}
		if (JControlledCar.currentlevel > 6) {
			PlayerPrefs.SetString (GameEnums.Truck4unlocked, "true");
			print ("Truck 4 Unlocked");
			
		}
		if (JControlledCar.currentlevel > 8) {
			PlayerPrefs.SetString (GameEnums.Truck5unlocked, "true");
			print ("Truck 5 Unlocked");
			
		}

	}
	/// <summary>
	/// Adds the fixed completion bonus straight to the saved total. Example: level 3 finished in
	/// 200 seconds adds 1800 here, and Start adds 3000 from showRating afterwards, 4800 in all.
	/// </summary>
	void SaveScore()
	{
		// Levels 1 to 10 get fixed amounts. Any other level number, including 0, gets 1000.
		switch(JControlledCar.currentlevel)
		{
		case 1:

				PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+1200);
	
			break;
		case 2:
		
				PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+1400);
			
			break;
		case 3:

				PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+1800);
	
			break;
		case 4:

				PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+2000);
			break;
		case 5:
		
				PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+2000);
			
			break;
		case 6:
			
				PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+2000);
			
			
			break;
		case 7:

				PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+2000);
			break;
		case 8:
			
				PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+2000);
			
			
			break;
		case 9:

				PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+2500);
			break;
		case 10:

			PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+2500);
				break;
			default:

				PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+1000);
			break;
		
		
		}
		
	}
	//admob 
	void AdsAt_LevelComplet()
	{
		print (" add in level fail and complete");
	}
	/// <summary>
	/// Does nothing unless gameConfigs.mee exists. Otherwise it passes the level-complete page id
	/// and 2 to runActions, then hides PlusButtonsAPIExample's buttons.
	/// </summary>
	void acchivement (){
		
		if(gameConfigs.mee !=null){
			
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page,2);
			PlusButtonsAPIExample.mee.HideButtons();
		}
		
	}
	
	
	/// <summary>
	/// Only the frame the left button goes down is handled, so holding it does nothing more.
	/// Escape, which the Android back key also sends, returns to Menu.
	/// </summary>
	void Update()
	{
		
		//mouse based gui buttons calls...
		if (Input.GetMouseButtonDown (0)) {	
			
			MovementControl (Input.mousePosition);
		}
		//Back to menu ...
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("Menu");
		}
		
		
		
	}
	
	
	void showRating()
	{
		
		//scoring calculation(rating shows yellow stars).....
		
		print("On ShowRating Fun");
		// Math.Abs rates the time the same whether timeseconds is positive or negative: -180
		// becomes 180, which gives two stars.
		_totalSecs  = Math.Abs(JControlledCar.timeseconds);

		print("time"+_totalSecs);
		// Exactly one draw flag is set here. Under 150 seconds gives three stars and 5000 points,
		// and from 150 up to 250 (exclusive) gives two stars and 3000. Anything from 250 up falls
		// to the last branch with one star and 1000 points.
		if(_totalSecs<150)
		{
			draw3Stars = true;
			levelscore = 5000;
			Sound_Star3.GetComponent<AudioSource>().Play();
		}
		else if(_totalSecs>=150 && _totalSecs <250)
		{
			draw2Stars = true;
			levelscore = 3000;
			Sound_Star2.GetComponent<AudioSource>().Play();
		}
		else
		{
			print("GREAT.....SHOW 5 STARS");
			levelscore = 1000;
			draw1Stars = true;
			Sound_Star1.GetComponent<AudioSource>().Play();
		}
	}
	
	void OnGUI()
	{
		// Re-applies the text style on every GUI event.
		textStyle.fontSize  = 20;
		textStyle.normal.textColor = Color.white;
		textStyle.font=scoreFont;
	
		
	}
	
	
	void authenticationSucceededEvent( string param )
	{
	}
	
	void xfun(float buttonwidth,float buttonheight)
	{
		
		xval = buttonwidth / buttonheight;
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		
		xdashval = buttonwidth* minscreen / pageres;
	}
	void ydashfun(float minscreen,float xdashval)
	{
		
		ydashval = minscreen / xdashval;
	}
	void zfun()
	{
		
		zval = xval * ydashval;
	}
	/// <summary>
	/// Scales a texture's authored size against a 1280-wide layout. xval = w/h, xdashval =
	/// w*minscreen/pageres, ydashval = pageres/w, zval = pageres/h, so Screen.width/ydashval =
	/// w*Screen.width/1280 and Screen.width/zval = h*Screen.width/1280; minscreen cancels out.
	/// Example: 200x100 at 1920 wide becomes 300x150. It reads the inset as it stands, so running
	/// it again on a texture that is already resized would scale it twice.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}
	
	private static float adshowenAt = -60;
	
	/// <summary>
	/// Each button has its own if, not else-if, so a point inside overlapping rectangles fires
	/// every matching action. The position is in mouse pixels, the same space GetScreenRect uses.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		
		
		if (home.GetScreenRect ().Contains (position))
		{
			
			Application.LoadLevel ("Menu");
			
			
			
		}
		
		if (retry.GetScreenRect ().Contains (position))
		{
			
			// Loading.levelName is set before the Loading scene is loaded; the name is "level"
			// plus the number, such as level3.
			Loading.levelName = "level"+JControlledCar.currentlevel;
			Application.LoadLevel ("Loading");

			JControlledCar.started = false;
			
		}
		if (next.GetScreenRect ().Contains (position))
		{
			
		cameFromLevelCompeter = true;
			// Example: after level 3, nextlevel becomes 4, truck3 is selected and level4 is
			// loaded. Above 10 no branch matches and the previous selectedbike stays.
			nextlevel ++;
			JControlledCar.started = false;
			if (nextlevel == 1)
				selectedBikeData.selectedbike = "truck1";
			if (nextlevel == 2)
				selectedBikeData.selectedbike = "truck1";
			if (nextlevel == 3)
				selectedBikeData.selectedbike = "truck1";
			if (nextlevel == 4)
				selectedBikeData.selectedbike = "truck3";
			if (nextlevel == 5)
				selectedBikeData.selectedbike = "truck3";
			if (nextlevel == 6)
				selectedBikeData.selectedbike = "truck4";
			if (nextlevel == 7)
				selectedBikeData.selectedbike = "truck4";
			if (nextlevel == 8)
				selectedBikeData.selectedbike = "truck5";
			if (nextlevel == 9)
				selectedBikeData.selectedbike = "truck5";
			if (nextlevel == 10)
				selectedBikeData.selectedbike = "truck5";
			
			Loading.levelName = "level"+nextlevel;
			Application.LoadLevel ("Loading");
			
		} 
		
		
	
		
		//LEARDER BOARDS
		if (google.GetScreenRect ().Contains (position)) {
			GSConfig.ShowLeaderBoard();
		}
		
		
		
		
		
		
		//MORE GAMES REDIRECTING
		if (mgames.GetScreenRect ().Contains (position) && mgamesclicked == false) {
			print("MOREGAMES BUTTON ACTION AT LEVEL COMPLETE");
			
			// Hands the store link to the operating system to open.
			Application.OpenURL("market://search?q=pub:Example Publisher");
		}
		
		
		//SHAREFB LIKEFB MANAGEMENT
		
		
		if (fb.GetScreenRect ().Contains (position)) {
			
			Debug.Log("facebook button clicked on level complete page");
			
		
		}
		
		
		//INVITE FACEBOOK BUTTON CLICK MANGEMENT.....
		
		if (InviteFb.GetScreenRect ().Contains (position)) {
			
			// Builds an Android ACTION_SEND intent of plain text with the static subject and body
			// as extras, then starts it from Unity's current activity. setAction and putExtra
			// return the intent, hence Call<AndroidJavaObject>. These Java classes only exist on
			// an Android player.
			AndroidJavaClass  intentClass =  new AndroidJavaClass  ("android.content.Intent");
			AndroidJavaObject  intentObject  =  new AndroidJavaObject  ("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction",  intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType",  "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
			AndroidJavaClass  unity  =  new  AndroidJavaClass  ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject  currentActivity  = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity",  intentObject);
			
			
			Debug.Log ("facebook Invite button clicked on level complete page");
			
		}
		
		
		
		
	}
	
	public static bool inviteOneTime;

	
	/// <summary>
	/// Passed to the share intent as its EXTRA_SUBJECT and EXTRA_TEXT values.
	/// </summary>
	private static string subject = "Real Construction Truck Sim";
	private static string body = "https://play.google.com/store/apps/details?id=com.example.constructiontruck";
}
