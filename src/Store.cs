/*
 * Builds a store screen from GUITexture objects found by name in the scene. Start sizes each
 * texture against the current screen, then plays a staggered iTween intro. Update sends each new
 * left-button press to MovementControl. MovementControl hit-tests the press against the home, lock
 * and more-games textures and loads a scene, starts a Google Play purchase or opens the store app.
 * The sizing helpers share the xval, xdashval, ydashval and zval fields, so each result must be
 * used before the next texture is measured.
 */
using UnityEngine;

public class Store : MonoBehaviour
{
	private GUITexture background;
	private GUITexture brsh;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture next;
	private GUITexture home;
	private GUITexture lvlcomtext;
	private GUITexture lvlcombox;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lvltext;
	private GUITexture noads;
	private GUITexture trucks;
	private GUITexture levels;
	private GUITexture lockTex1,lockTex2,lockTex3;
	
	/// <summary>
	/// Scratch results of buttoncalculations, overwritten on every call; ydashval and zval are the
	/// divisors Start applies to Screen.width for the texture just measured.
	/// </summary>
	private float xval, xdashval, ydashval, zval;
	private int nextlevel;
	
	/// <summary>
	/// Both flags must be false for their buttons to act in MovementControl.
	/// </summary>
	private bool onTimeclick;
	private bool mgamesclicked;

	/// <summary>
	/// Target positions are in viewport units (0 to 1 from the bottom-left corner), the coordinate
	/// space GUITexture transforms use; the z value does not reach any tween.
	/// </summary>
	Vector3 _lvlcomtxtpos = new Vector3 (0.42f, 0.85f, 1f);
	Vector3 _noadspos = new Vector3 (0.064f, 0.592f, 1f);
	Vector3 _truckspos = new Vector3 (0.296f, 0.405f, 1f);
	Vector3 _levelspos = new Vector3 (0.596f, 0.220f, 1f);
	Vector3 _lock1pos = new Vector3 (0.064f, 0.51f, 1f);
	Vector3 _lock2pos = new Vector3 (0.298f, 0.325f, 1F);
	Vector3 _lock3pos = new Vector3 (0.597f, 0.14f, 1f);
	Vector3 _homepos = new Vector3 (0.214f, 0.006f, 1f);
	Vector3 _mgamespos = new Vector3 (0.32f, 0.006f, 1f);
	Vector3 _titlePos = new Vector3 (0.12f, 0.79f, 1f);
	Vector3 _lvlconboxpos = new Vector3 (0.01f, 0.079f, 1f);
	Vector3 _nextpos = new Vector3 (0.44f, 0.075f, 1f);
	Vector3 _fbpos = new Vector3 (0.15f, 0.06f, 1f);
	Vector3 _lvltxtpos = new Vector3 (0.405f, 0.89f, 1);
	Vector3 _lboardpos = new Vector3 (0.01f, 0f, 1f);
	Vector3 _googlepos = new Vector3 (0.632f, 0.09f, 1f);
	Vector3 _achpos = new Vector3 (0.1f, 0f, 1f);
	Vector3 _brshpos = new Vector3 (0.2f, 0.2f, 1);

	/// <summary>
	/// Every texture must be fetched and sized here before the tweens start, since MovementControl
	/// later reads home, mgames and the locks without null checks.
	/// </summary>
	void Start ()
	{
	
		#region Start Calcuations
		background = GameObject.Find ("BG").GetComponent<GUITexture>();
		// The background inset covers the full screen in pixels, whatever the resolution.
		background.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		
		lvlcomtext = GameObject.Find ("lvltext").GetComponent<GUITexture>();
		// Each button's authored inset width and height are read, converted into divisors, and
		// applied on the next line, before any other call overwrites the shared fields.
		buttoncalculations (lvlcomtext.gameObject.GetComponent<GUITexture> ().pixelInset.width, lvlcomtext.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280, 480);
		lvlcomtext.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		noads = GameObject.Find ("Noads").GetComponent<GUITexture>();
		buttoncalculations (noads.gameObject.GetComponent<GUITexture> ().pixelInset.width, noads.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280, 480);
		noads.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width /zval);
		
		trucks = GameObject.Find ("trucks").GetComponent<GUITexture>();
		buttoncalculations (trucks.gameObject.GetComponent<GUITexture> ().pixelInset.width, trucks.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280, 480);
		trucks.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width /zval);
		
		levels = GameObject.Find ("levels").GetComponent<GUITexture>();
		buttoncalculations (levels.gameObject.GetComponent<GUITexture> ().pixelInset.width, levels.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280, 480);
		levels.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		//FILTERING - TEX
		lockTex1 = GameObject.Find ("lock1").GetComponent<GUITexture>();
		buttoncalculations (lockTex1.gameObject.GetComponent<GUITexture> ().pixelInset.width, lockTex1.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280, 480);
		lockTex1.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		lockTex2 = GameObject.Find ("lock2").GetComponent<GUITexture>();
		buttoncalculations (lockTex2.gameObject.GetComponent<GUITexture> ().pixelInset.width, lockTex2.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280, 480);
		lockTex2.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);
		
		lockTex3 = GameObject.Find ("lock3").GetComponent<GUITexture>();
		buttoncalculations (lockTex3.gameObject.GetComponent<GUITexture> ().pixelInset.width, lockTex3.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280, 480);
		lockTex3.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width /zval);
		//---
		
		home = GameObject.Find ("home").GetComponent<GUITexture>();
		buttoncalculations (home.gameObject.GetComponent<GUITexture> ().pixelInset.width, home.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280, 480);
		home.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width /zval);
		
		mgames = GameObject.Find ("mgames").GetComponent<GUITexture>();
		buttoncalculations (mgames.gameObject.GetComponent<GUITexture> ().pixelInset.width, mgames.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280, 480);
		mgames.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);


		// These textures skip buttoncalculations and take fixed fractions of the screen, so their
		// aspect ratio follows the screen rather than the artwork.
		brsh = GameObject.Find ("completetext").GetComponent<GUITexture>();
		brsh.pixelInset = new Rect (0, 0, Screen.width / 1.75f, Screen.height / 2);
		
		title = GameObject.Find ("title").GetComponent<GUITexture>();
		title.pixelInset = new Rect (0, 0, Screen.width / 4, Screen.height / 10);
		
		fb = GameObject.Find ("facebook").GetComponent<GUITexture>();
		fb.pixelInset = new Rect (0, 0, Screen.width / 5, Screen.height / 8);
		
		lvlcombox = GameObject.Find ("innerbox").GetComponent<GUITexture>();
		lvlcombox.pixelInset = new Rect (0, 0, Screen.width / 1.35f, Screen.height / 1.1f);
		
		lvltext = GameObject.Find ("leveltext").GetComponent<GUITexture>();
		lvltext.pixelInset = new Rect (0, 0, Screen.width / 2.9f, Screen.height / 5.5f);
		
		lboard = GameObject.Find ("lBorad").GetComponent<GUITexture>();
		// Both sides derive from Screen.width, so this icon keeps a fixed shape on any screen
		// height.
		lboard.pixelInset = new Rect (0, 0, Screen.width / 13, Screen.width / 7.5f);
		
		google = GameObject.Find ("google").GetComponent<GUITexture>();
		google.pixelInset = new Rect (0, 0, Screen.width / 5, Screen.width / 12);
		
		achiev = GameObject.Find ("Achievements").GetComponent<GUITexture>();
		achiev.pixelInset = new Rect (0, 0, Screen.width / 13, Screen.width / 7.5f);
		
		#endregion 
		//----->TWEEN
		iTween.FadeTo (lvlcomtext.gameObject, iTween.Hash ("alpha", 1, "time", 0.3, "delay", 0.3, "easetype", "easeOutQuint"));
		iTween.ScaleTo (lvlcomtext.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.4, "delay", 0.3, "easetype", "easeOutQuint"));
		// MoveTo sets transform.position, which for a GUITexture is the viewport anchor of its
		// bottom-left pixel inset.
		iTween.MoveTo (noads.gameObject, iTween.Hash ("x", _noadspos.x, "y", _noadspos.y, "time", 0.7, "delay", 0.7, "easetype", "easeOutQuint"));
		iTween.MoveTo (lockTex1.gameObject, iTween.Hash ("x", _lock1pos.x, "y", _lock1pos.y, "time", 0.7, "delay", 1.4, "easetype", "easeOutQuint"));
		iTween.MoveTo (trucks.gameObject, iTween.Hash ("x", _truckspos.x, "y", _truckspos.y, "time", 0.7, "delay", 0.9, "easetype", "easeOutQuint"));
		iTween.MoveTo (lockTex2.gameObject, iTween.Hash ("x", _lock2pos.x, "y", _lock2pos.y, "time", 0.7, "delay", 1.6, "easetype", "easeOutQuint"));
		iTween.MoveTo (levels.gameObject, iTween.Hash ("x", _levelspos.x, "y", _levelspos.y, "time", 0.7, "delay", 1.2, "easetype", "easeOutQuint"));
		iTween.MoveTo (lockTex3.gameObject, iTween.Hash ("x", _lock3pos.x, "y", _lock3pos.y, "time", 0.7, "delay", 1.8, "easetype", "easeOutQuint"));
		iTween.MoveTo (home.gameObject, iTween.Hash ("x", _homepos.x, "y", _homepos.y, "time", 0.4, "delay", 2, "easetype", "easeOutQuint"));
		iTween.MoveTo (mgames.gameObject, iTween.Hash ("x", _mgamespos.x, "y", _mgamespos.y, "time", 0.4, "delay", 2.2, "easetype", "easeOutQuint"));
		iTween.FadeTo (background.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 0, "easetype", "easeincubic"));
		iTween.FadeTo (title.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
		iTween.ScaleTo (title.gameObject, iTween.Hash ("x", 0.1, "y", 0.1, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		// Only y is given here and below, so each object keeps the x position it already has in
		// the scene.
		iTween.MoveTo (title.gameObject, iTween.Hash ("y", _titlePos.y, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		iTween.MoveTo (lvlcombox.gameObject, iTween.Hash ("y", _lvlconboxpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (fb.gameObject, iTween.Hash ("y", _fbpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (lvltext.gameObject, iTween.Hash ("y", _lvltxtpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (lboard.gameObject, iTween.Hash ("y", _lboardpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (google.gameObject, iTween.Hash ("y", _googlepos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (achiev.gameObject, iTween.Hash ("y", _achpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (brsh.gameObject, iTween.Hash ("y", _brshpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		//-------
	}
	
	void Update ()
	{
		// GetMouseButtonDown is true only in the frame the button goes down, so holding it
		// triggers at most one action.
		if (Input.GetMouseButtonDown (0)) {
			MovementControl (Input.mousePosition);
		}
	}
	
	#region FUNCTIONS
	
	/// <summary>
	/// Aspect ratio of the authored button, width over height.
	/// </summary>
	void xfun ( float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}
	
	/// <summary>
	/// Rescales the button width from a page of pageres units to one of minscreen units.
	/// </summary>
	void xdashfun (float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
	}
	
	/// <summary>
	/// How many rescaled button widths fit across minscreen; Start divides Screen.width by this to
	/// get the pixel width.
	/// </summary>
	void ydashfun (float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}
	
	/// <summary>
	/// Divisor for the height; dividing Screen.width by it gives a height that keeps the button's
	/// aspect ratio.
	/// </summary>
	void zfun ()
	{
		zval = xval * ydashval;
	}
	#endregion 
	
	/// <summary>
	/// The result makes a button's pixel size its authored size times Screen.width / pageres, and
	/// minscreen cancels out. Example: a 256x128 inset on a 1920-wide screen gives xval 2, xdashval
	/// 256*480/1280 = 96, ydashval 480/96 = 5 and zval 10, so Start sets 1920/5 = 384 by 1920/10 =
	/// 192.
	/// </summary>
	void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun (buttonwidth, buttonheight);//to calculate the aspect ratio of the button
		xdashfun (buttonwidth, pageres, minscreen);//gets optimium screen value x
		ydashfun (minscreen, xdashval);//gets optimium screen value y
		zfun ();//need to x and y optimum values to get button width
	}


	/// <summary>
	/// The position is in screen pixels from the bottom-left corner, the same space GetScreenRect
	/// uses. The checks are independent ifs, so a press inside overlapping rects fires every
	/// matching action.
	/// </summary>
	void MovementControl (Vector2 position)
	{

		//home button working
		if (home.GetScreenRect ().Contains (position)) {
						// Loads the scene named Menu; the remaining checks still run in this call.
						Application.LoadLevel ("Menu");
				}
				
		//FILTERING
				
				if (lockTex1.GetScreenRect ().Contains (position) && onTimeclick == false && lockTex1.gameObject.activeInHierarchy == true) {
						// A lock responds only while its GameObject is active, and each lock buys
						// the product at its own index (0, 1 or 2) in
						// InAppPurchaseManager.allSkus.
						GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [0]);
			
				}
				if (lockTex2.GetScreenRect ().Contains (position) && onTimeclick == false && lockTex2.gameObject.activeInHierarchy == true) {
						GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [1]);
				}
				if (lockTex3.GetScreenRect ().Contains (position) && onTimeclick == false && lockTex3.gameObject.activeInHierarchy == true) {
						GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [2]);
				}
		//---
		
		//mgames
				
				if (mgames.GetScreenRect ().Contains (position) && mgamesclicked == false) {
						// Opens a Google Play store search with a market: URI; the print call only
						// writes to the log.
						Application.OpenURL ("market://search?q=pub:Example Studio");
						print ("MOREGAMES BUTTON ACTION AT STORE");
				}

	}
}
