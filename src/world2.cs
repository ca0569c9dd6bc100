/*
 * Builds, animates and handles taps on a level-select screen of legacy GUITexture buttons that
 * lead to the scenes level6 to level10. Start finds each texture by scene object name and sizes it
 * in pixels from the current screen. It then tweens each one with iTween toward a viewport
 * position held in the Vector3 fields, and swaps in unlocked art through checkLocks. Update passes
 * each left-button press to MovementControl, which hit-tests the buttons' screen rectangles. A hit
 * loads a scene directly, hands a level name to the Loading scene via loadGame, or flips between a
 * page with levels one to three and a page with levels four and five. Unlock progress is the saved
 * PlayerPrefs integer under GameEnums.TotalUnlockedLevs.
 */
using System;
using UnityEngine;


public class world2 : MonoBehaviour
{

	GUITexture background;
	GUITexture brsh; 
	GUITexture lboard; 
	GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture lvlcomtext;
	GUITexture lvlcombox;
	GUITexture next;
	GUITexture title;
	GUITexture mgames;
	GUITexture fb;	
	GUITexture lvltext;
	GUITexture level1;
	GUITexture level3;
	GUITexture level2;
	GUITexture level4;
	GUITexture level5;
	GUITexture lock2;
	GUITexture lock3;
	GUITexture lock4;
	GUITexture lock5;
	GUITexture rightarrow;
	GUITexture leftarrow;
	/// <summary>
	/// Scratch results of buttoncalculations shared between calls. Each call overwrites all four,
	/// so the Rect built from ydashval and zval must follow its own call directly, as Start does.
	/// </summary>
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	/// <summary>
	/// Tween targets in viewport coordinates, where 0 to 1 spans the screen on each axis; no tween
	/// reads z. For the header, footer and lock items only y is read, so those objects keep the x
	/// they have in the scene.
	/// </summary>
	Vector3 _lvlcomtxtpos = new Vector3(0.29f,0.85f,1f);
	Vector3 _mgamespos = new Vector3(0.02f,0.017f,1f);
	Vector3 _level1pos = new Vector3(0.08f,0.564f,1f);
	Vector3 _level2pos = new Vector3(0.5f,0.58f,1f);
	Vector3 _level3pos = new Vector3(0.29f,0.34f,1f);
	/// <summary>
	/// Assigned in Start rather than here, and the level 4 one may be replaced once the unlock
	/// count is read, all before the tweens read them.
	/// </summary>
	Vector3 _level4pos;
	Vector3 _level5pos;
	Vector3 _titlePos = new Vector3(0.12f,0.79f,1f);
	Vector3 _lvltxtpos = new Vector3(0.06f,0.6f,1f);
	Vector3 _lvlconboxpos = new Vector3(0.01f,0.079f,1f);
	Vector3 _homepos = new Vector3(0.3f,0.08f,1f);
	Vector3 _nextpos = new Vector3(0.44f,0.075f,1f);
	Vector3 _fbpos = new Vector3(0.15f,0.06f,1f);
	Vector3 _lboardpos = new Vector3(0.01f,0.000f,1f);
	Vector3 _googlepos = new Vector3(0.632f,0.09f,1f);
	Vector3 _achpos = new Vector3(0.1f,0.000f,1f); 
	Vector3 _brshpos = new Vector3(0.2f,0.2f,1f);
	Vector3 _lock2pos = new Vector3(-0.16f,0.5f,1f);
	Vector3 _lock3pos = new Vector3(0.23f,0.3f,1f);
	Vector3 _lock4pos = new Vector3(0.23f,0.45f,1f);
	Vector3 _lock5pos = new Vector3(0.23f,0.45f,1f);

	int nextlevel;
	/// <summary>
	/// Order matters here: textures are found and sized first, the level 4 and 5 targets are
	/// settled next, and only then do the tweens start with those targets. checkLocks runs last and
	/// only once, against the lock objects' active state at scene load.
	/// </summary>
	void Start(){

		_level4pos = new Vector3(0.09f,0.1f,1f);
		_level5pos = new Vector3(0.504f,0.09f,1f);
		//GUITexture

		lvlcomtext = GameObject.Find ("lvltext").GetComponent<GUITexture> ();
		// Uses the pixel inset authored in the scene as the reference size for a 1280-pixel-wide
		// design. The result keeps the inset's aspect and scales it by Screen.width/1280.
		buttoncalculations (lvlcomtext.gameObject.GetComponent<GUITexture> ().pixelInset.width,lvlcomtext.gameObject.GetComponent<GUITexture> ().pixelInset.height,1280,480);
		// The 0,0 origin puts the texture's lower-left corner at its transform position, which the
		// tweens below move.
		lvlcomtext.pixelInset = new Rect (0,0,Screen.width / ydashval,Screen.width / zval);

		mgames = GameObject.Find ("mgames").GetComponent<GUITexture> ();
		buttoncalculations (mgames.gameObject.GetComponent<GUITexture> ().pixelInset.width,mgames.gameObject.GetComponent<GUITexture> ().pixelInset.height,1280,480);
		mgames.pixelInset = new Rect (0,0,Screen.width / ydashval,Screen.width / zval);

		level1 = GameObject.Find ("level1").GetComponent<GUITexture> ();
		buttoncalculations (level1.gameObject.GetComponent<GUITexture> ().pixelInset.width,level1.gameObject.GetComponent<GUITexture> ().pixelInset.height,1280,480);
		level1.pixelInset = new Rect (0,0,Screen.width / ydashval,Screen.width / zval);
	
		level2 = GameObject.Find ("level2").GetComponent<GUITexture> ();
		buttoncalculations (level2.gameObject.GetComponent<GUITexture> ().pixelInset.width,level2.gameObject.GetComponent<GUITexture> ().pixelInset.height,1280,480);
		level2.pixelInset = new Rect (0,0,Screen.width / ydashval,Screen.width / zval);

		level3 = GameObject.Find ("level3").GetComponent<GUITexture> ();
		buttoncalculations (level3.gameObject.GetComponent<GUITexture> ().pixelInset.width,level3.gameObject.GetComponent<GUITexture> ().pixelInset.height,1280,480);
		level3.pixelInset = new Rect (0,0,Screen.width / ydashval,Screen.width / zval);

		level4 = GameObject.Find ("level4").GetComponent<GUITexture> ();
		buttoncalculations (level4.gameObject.GetComponent<GUITexture> ().pixelInset.width,level4.gameObject.GetComponent<GUITexture> ().pixelInset.height,1280,480);
		level4.pixelInset = new Rect (0,0,Screen.width / ydashval,Screen.width / zval);

		level5 = GameObject.Find ("level5").GetComponent<GUITexture> ();
		buttoncalculations (level5.gameObject.GetComponent<GUITexture> ().pixelInset.width,level5.gameObject.GetComponent<GUITexture> ().pixelInset.height,1280,480);
		level5.pixelInset = new Rect (0,0,Screen.width / ydashval,Screen.width / zval);

		background = GameObject.Find ("BG").GetComponent<GUITexture> ();
		// Unlike the group above, these items are sized by fixed fractions of Screen.width and
		// Screen.height, so their aspect follows the screen's.
		background.pixelInset = new Rect (0,0,Screen.width,Screen.height);

		brsh = GameObject.Find ("completetext").GetComponent<GUITexture> ();
		brsh.pixelInset = new Rect (0,0,(Screen.width/1.75f),(Screen.height/2));

		title = GameObject.Find ("title").GetComponent<GUITexture> ();
		// Both sides come from Screen.width, so the title keeps a 20:3 shape on any screen.
		title.pixelInset = new Rect (0,0,(Screen.width/1.5f),(Screen.width/10));

		home = GameObject.Find ("home").GetComponent<GUITexture> ();
		home.pixelInset = new Rect (0,0,(Screen.width/12),(Screen.width/12));

		fb = GameObject.Find ("facebook").GetComponent<GUITexture> ();
		fb.pixelInset = new Rect (0,0,(Screen.width/5),(Screen.height/8));

		lvlcombox = GameObject.Find ("innerbox").GetComponent<GUITexture> ();
		lvlcombox.pixelInset = new Rect (0,0,Screen.width/1.35f,Screen.height/1.1f);

		lvltext = GameObject.Find ("leveltext").GetComponent<GUITexture> ();
		lvltext.pixelInset = new Rect (0,0,Screen.width/2.9f,Screen.height/5.5f);

		lboard = GameObject.Find ("lBorad").GetComponent<GUITexture> ();
		lboard.pixelInset = new Rect (0,0,(Screen.width/13),(Screen.height/7.5f));

		google = GameObject.Find ("google").GetComponent<GUITexture> ();
		google.pixelInset = new Rect (0,0,(Screen.width/5),(Screen.height/12));

		achiev = GameObject.Find ("Achievements").GetComponent<GUITexture> ();
		achiev.pixelInset = new Rect (0,0,(Screen.width/13),(Screen.height/7.5f));

		lock2 = GameObject.Find ("lock2").GetComponent<GUITexture> ();
		lock2.pixelInset = new Rect (0,0,(Screen.width/8),(Screen.width/10));

		lock3 = GameObject.Find ("lock3").GetComponent<GUITexture> ();
		lock3.pixelInset = new Rect (0,0,(Screen.width/8),(Screen.width/10));

		lock4 = GameObject.Find ("lock4").GetComponent<GUITexture> ();
		lock4.pixelInset = new Rect (0,0,(Screen.width/8),(Screen.width/10));

		lock5 = GameObject.Find ("lock5").GetComponent<GUITexture> ();
		lock5.pixelInset = new Rect (0,0,(Screen.width/8),(Screen.width/10));

		leftarrow = GameObject.Find ("Leftarrow").GetComponent<GUITexture> ();
		// Arrows are square, each side being Screen.width/22.
		leftarrow.pixelInset = new Rect (0,0,(Screen.width/22),(Screen.width/22));

		rightarrow = GameObject.Find ("Rightarrow").GetComponent<GUITexture> ();
		rightarrow.pixelInset = new Rect (0,0,(Screen.width/22),(Screen.width/22));
		//GUITexture

		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 4 && lock4.gameObject.activeInHierarchy) {

			_level4pos = new Vector3(0.084f,0.1f,1f);
			print ("..................................");
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 5 && lock5.gameObject.activeInHierarchy) {
			
			// Same value as the one assigned at the top of Start, so this branch leaves the level
			// 5 target as it was.
			_level5pos = new Vector3(0.504f,0.09f,1f);
		
		}

		// Delays stagger the entrance. The background and title start at once and the completion
		// text fades and scales early. The panels, bottom row, locks and level 3 move at one
		// second, levels 1, 2, 4 and 5 at 1.2, and mgames last at 1.7.
		iTween.MoveTo(lvlcomtext.gameObject,iTween.Hash("x",_lvlcomtxtpos.x,"y",_lvlcomtxtpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.FadeTo(lvlcomtext.gameObject,iTween.Hash("alpha",1,"time",0.3,"delay",0.2,"easetype","easeOutQuint"));
		// Drives the transform scale to zero, so the on-screen size comes from the pixel inset set
		// above.
		iTween.ScaleTo(lvlcomtext.gameObject,iTween.Hash("x",0,"y",0,"time",0.3,"delay",0.3,"easetype","easeOutQuint"));
		iTween.MoveTo(level3.gameObject,iTween.Hash("x",_level3pos.x,"y",_level3pos.y,"time",0.1,"delay",1,"easetype","easeOutQuint"));
		iTween.FadeTo(level3.gameObject,iTween.Hash("alpha",1,"time",0.3,"delay",0.8,"easetype","easeOutQuint"));
		iTween.ScaleTo(level3.gameObject,iTween.Hash("x",0,"y",0,"time",0.3,"delay",0.8,"easetype","easeOutQuint"));
		iTween.MoveTo(level1.gameObject,iTween.Hash("x",_level1pos.x,"y",_level1pos.y,"time",0.5,"delay",1.2,"easetype","easeOutQuint"));
		iTween.MoveTo(level2.gameObject,iTween.Hash("x",_level2pos.x,"y",_level2pos.y,"time",0.5,"delay",1.2,"easetype","easeOutQuint"));
		iTween.MoveTo(level4.gameObject,iTween.Hash("x",_level4pos.x,"y",_level4pos.y,"time",0.5f,"delay",1.2,"easetype","easeOutQuint"));
		iTween.MoveTo(level5.gameObject,iTween.Hash("x",_level5pos.x,"y",_level5pos.y,"time",0.5f,"delay",1.2,"easetype","easeOutQuint"));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("x",_mgamespos.x,"y",_mgamespos.y,"time",0.4,"delay",1.7,"easetype","easeOutQuint"));
	
		iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype","easeincubic"));
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeincubic"));
		// A scale of 0.1 rather than 0 leaves part of the transform scale in the title's on-screen
		// size.
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",1,"delay",0,"easetype","easeOutElastic"));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y,"time",1,"delay",0,"easetype","easeOutElastic"));

		// This group tweens y only, so each element slides vertically from its scene-placed x.
		iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlconboxpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(home.gameObject,iTween.Hash("y",_homepos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(fb.gameObject,iTween.Hash("y",_fbpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lvltext.gameObject,iTween.Hash("y",_lvltxtpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lboard.gameObject,iTween.Hash("y",_lboardpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(google.gameObject,iTween.Hash("y",_googlepos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(achiev.gameObject,iTween.Hash("y",_achpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(brsh.gameObject,iTween.Hash("y",_brshpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));


		// A 0.05 s tween puts each lock in place almost at once after the one-second delay.
		iTween.MoveTo(lock2.gameObject,iTween.Hash("y",_lock2pos.y,"time",0.05f,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lock3.gameObject,iTween.Hash("y",_lock3pos.y,"time",0.05f,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lock4.gameObject,iTween.Hash("y",_lock4pos.y,"time",0.05f,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lock5.gameObject,iTween.Hash("y",_lock5pos.y,"time",0.05f,"delay",1,"easetype","easeOutQuint"));

		checkLocks ();
		Invoke("ShowAdd",0.4f);
	}
	void ShowAdd()
	{
	}
	void Update(){

		// GetMouseButtonDown is true only on the frame a press begins, so holding the button
		// repeats nothing. mousePosition is in screen pixels from the bottom-left, the same space
		// GetScreenRect uses.
		if (Input.GetMouseButtonDown(0)) {
			
			MovementControl(Input.mousePosition);
		}
	}
	void xfun(float buttonwidth,float buttonheight){

		xval=buttonwidth/buttonheight;
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen){
		xdashval = ((buttonwidth * minscreen) / pageres);
	}
	void ydashfun(float minscreen,float xdashval){
		ydashval = minscreen / xdashval;
	}
	void zfun(){
		zval = xval * ydashval;
	}
	/// <summary>
	/// Runs the four steps in order because each reads the one before: xval = w/h, xdashval =
	/// w*minscreen/pageres, ydashval = pageres/w, zval = pageres/h. minscreen cancels out. Example:
	/// w=200, h=100 gives xval 2, xdashval 75, ydashval 6.4 and zval 12.8. On a 1920-wide screen
	/// that makes a 300 by 150 inset. A zero width or height makes these quotients infinite or
	/// undefined, so the source inset must be non-empty.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen){
		xfun (buttonwidth,buttonheight);
		xdashfun (buttonwidth,pageres,minscreen);
		ydashfun (minscreen,xdashval);
		zfun ();
	}
	/// <summary>
	/// The checks are separate ifs, not else-if, so every button whose rectangle holds the point is
	/// tested in turn. Level buttons also need their object active, which keeps buttons on the
	/// hidden page from responding. Level 1 needs no unlock count, while level n (2 to 5) needs
	/// TotalUnlockedLevs of at least n. Example: with a stored count of 3, levels 1 to 3 load
	/// level6 to level8 and taps on 4 and 5 do nothing.
	/// </summary>
	void  MovementControl (Vector2 position) {
        
		// Home and mgames are tested without any active-state check.
		if(home.GetScreenRect().Contains(position)){

			Application.LoadLevel ("Menu");
		}if(level1.GetScreenRect().Contains(position) && level1.gameObject.activeInHierarchy){

			loadGame ("level6");
		}if(level2.GetScreenRect().Contains(position) && level2.gameObject.activeInHierarchy && PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 2)
		{
			loadGame ("level7");
		}if(level3.GetScreenRect().Contains(position)&& level3.gameObject.activeInHierarchy && PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 3)
		{
			loadGame ("level8");
		}if(level4.GetScreenRect().Contains(position)&& level4.gameObject.activeInHierarchy && PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 4)
		{
			loadGame ("level9");
		}if(level5.GetScreenRect().Contains(position)&& level5.gameObject.activeInHierarchy && PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 5)
		{
			loadGame ("level10");
		}if(mgames.GetScreenRect().Contains(position)){
			loadGame ("world");
		}
		// Shows page two: levels 4 and 5, their locks and the left arrow, while hiding page one
		// and the right arrow. The left-arrow block below restores page one.
		if(rightarrow.GetScreenRect().Contains(position)){

			level1.gameObject.SetActive (false);
			level2.gameObject.SetActive (false);
			level3.gameObject.SetActive (false);
			level4.gameObject.SetActive (true);
			level5.gameObject.SetActive (true);
			leftarrow.gameObject.SetActive (true);
			rightarrow.gameObject.SetActive (false);
			lock2.gameObject.SetActive (false);
			lock3.gameObject.SetActive (false);
			lock4.gameObject.SetActive (true);
			lock5.gameObject.SetActive (true);
		}
		if(leftarrow.GetScreenRect().Contains(position)){

			level1.gameObject.SetActive (true);
			level2.gameObject.SetActive (true);
			level3.gameObject.SetActive (true);
			level4.gameObject.SetActive (false);
			level5.gameObject.SetActive (false);
			lock2.gameObject.SetActive (true);
			lock3.gameObject.SetActive (true);
			lock4.gameObject.SetActive (false);
			lock5.gameObject.SetActive (false);
			leftarrow.gameObject.SetActive (false);
			rightarrow.gameObject.SetActive (true);
		}

	}

	/// <summary>
	/// Stores the target name in the static Loading.levelName before the scene switch, so the field
	/// already holds it when the Loading scene starts.
	/// </summary>
	void loadGame(string levelName)
	{
		Loading.levelName = levelName;
		Application.LoadLevel ("Loading");
	}

	/// <summary>
	/// For each level n from 2 to 5, if TotalUnlockedLevs is at least n and lock n is active, the
	/// button's texture becomes the Resources asset levelUnlocked n. If that asset is absent or not
	/// a Texture2D, the as cast yields null and the button is left with no texture. Because this
	/// runs only from Start, a lock inactive at load leaves its level's scene texture in place even
	/// after the arrows reveal it.
	/// </summary>
	void checkLocks()
	{
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 2 && lock2.gameObject.activeInHierarchy)
		{			
			level2.GetComponent<GUITexture>().texture= Resources.Load("levelUnlocked2") as Texture2D;
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 3 && lock3.gameObject.activeInHierarchy)
		{			
			level3.GetComponent<GUITexture>().texture= Resources.Load("levelUnlocked3") as Texture2D;
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 4 && lock4.gameObject.activeInHierarchy)
		{			
			level4.GetComponent<GUITexture>().texture= Resources.Load("levelUnlocked4") as Texture2D;
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 5 && lock5.gameObject.activeInHierarchy)
		{			
			level5.GetComponent<GUITexture>().texture= Resources.Load("levelUnlocked5") as Texture2D;
		}
	}

}
