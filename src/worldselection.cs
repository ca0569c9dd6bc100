/*
 * Builds a world-selection screen in Start: it finds its GUI textures by scene name, sizes them to
 * the current screen, queues staggered iTween fade, scale and move animations, then hides the lock
 * overlays the saved progress has passed. Button textures go through buttoncalculations, which
 * leaves its results in the shared xval, xdashval, ydashval and zval fields, so each call must
 * come directly before its own pixelInset assignment. Afterwards, each left-button press in Update
 * is hit-tested against the home, world and store buttons, and world entry is gated by the saved
 * TotalUnlockedLevs count.
 */
using UnityEngine;

public class worldselection : MonoBehaviour {
    private Vector3 _lvlcomtxtpos = new Vector3(0.4f, 0.85f, 1.0f);
    /// <summary>
    /// These are target positions in viewport fractions, from 0 to 1 across the screen, used as x
    /// and y for iTween moves; no move passes the z value.
    /// </summary>
    private Vector3 _world1pos = new Vector3(0.05f, 0.51f, 1.0f);
    private Vector3 _world2pos = new Vector3(0.26f, 0.26f, 1.0f);
    private Vector3 _world3pos = new Vector3(0.46f, 0.04f, 1.0f);
    private Vector3 _lock2pos = new Vector3(0.29f, 0.304f, 1.0f);
    private Vector3 _lock3pos = new Vector3(0.485f, 0.07f, 1.0f);
    private Vector3 _homepos = new Vector3(0.02f, 0.006f, 1.0f);
    private Vector3 _mgamespos = new Vector3(0.167f, 0.001f, 1.0f);
    private Vector3 _titlePos = new Vector3(0.12f, 0.79f, 1.0f);
    private Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1.0f);
    private Vector3 _nextpos = new Vector3(0.44f, 0.075f, 1.0f);
    private Vector3 _fbpos = new Vector3(0.15f, 0.06f, 1.0f);
    private Vector3 _lvltxtpos = new Vector3(0.06f, 0.83f, 1.0f);
    private Vector3 _lboardpos = new Vector3(0.01f, 0f, 1.0f);
    private Vector3 _googlepos = new Vector3(0.632f, 0.09f, 1.0f);
    private Vector3 _achpos = new Vector3(0.1f, 0.0f, 1.0f);
    private Vector3 _brshpos = new Vector3(0.2f, 0.2f, 1.0f);

    private GUITexture background;
    private GUITexture brsh;
    private GUITexture lboard;
    private GUITexture google;
    private GUITexture achiev;
    private GUITexture home;
    private GUITexture lvlcomtext;
    private GUITexture lvlcombox;
    private GUITexture next;
    private GUITexture title;
    private GUITexture mgames;
    private GUITexture fb;
    private GUITexture lvltext;
    private GUITexture world1;
    private GUITexture world3;
    private GUITexture world2;
    private GUITexture lock2;
    private GUITexture lock3;

    private int nextlevel;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	private bool mgamesclicked;
	void Start () {
		// Each lookup needs a scene object with exactly this name; otherwise Find returns null and
		// the access that follows throws.
		background = GameObject.Find ("BG").GetComponent<GUITexture> ();
		// The background stretches to the full screen and ignores the texture's own aspect ratio.
		background.pixelInset = new Rect(0,0,Screen.width,Screen.height);

        lvlcomtext = GameObject.Find("lvltext").GetComponent<GUITexture>();
        // The inset read here is the size set in the scene, which the formula treats as the
        // texture's size on a 1280-pixel-wide screen; the line below replaces it.
        buttoncalculations(lvlcomtext.gameObject.GetComponent<GUITexture>().pixelInset.width, lvlcomtext.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
        // Screen.width/ydashval works out to width*Screen.width/1280 and Screen.width/zval to
        // height*Screen.width/1280, so the texture keeps its aspect ratio and scales with screen
        // width.
        lvlcomtext.pixelInset = new Rect(0, 0, Screen.width/ydashval,Screen.width/zval);

		world1 = GameObject.Find ("world1").GetComponent<GUITexture> ();
		buttoncalculations (world1.gameObject.GetComponent<GUITexture>().pixelInset.width,world1.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
		world1.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);

		world2 = GameObject.Find ("world2").GetComponent<GUITexture> ();
		buttoncalculations (world2.gameObject.GetComponent<GUITexture>().pixelInset.width,world2.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
		world2.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);

		world3 = GameObject.Find ("world3").GetComponent<GUITexture> ();
		buttoncalculations (world3.gameObject.GetComponent<GUITexture>().pixelInset.width,world3.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
		world3.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);

		lock2 = GameObject.Find ("lock2").GetComponent<GUITexture> ();
		buttoncalculations (lock2.gameObject.GetComponent<GUITexture>().pixelInset.width,lock2.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
		lock2.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);

		lock3 = GameObject.Find ("lock3").GetComponent<GUITexture> ();
		buttoncalculations (lock3.gameObject.GetComponent<GUITexture>().pixelInset.width,lock3.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
		lock3.pixelInset = new Rect (0, 0, Screen.width / ydashval, Screen.width / zval);


        home = GameObject.Find("home").GetComponent<GUITexture>();
		buttoncalculations(home.gameObject.GetComponent<GUITexture>().pixelInset.width,home.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
        home.pixelInset = new Rect(0,  0, Screen.width / ydashval, Screen.width / zval);
      
        mgames = GameObject.Find("mgames").GetComponent<GUITexture>();
		buttoncalculations(mgames.gameObject.GetComponent<GUITexture>().pixelInset.width,mgames.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
        mgames.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        brsh = GameObject.Find("completetext").GetComponent<GUITexture>();
        // These textures are sized directly from screen fractions and can stretch; on a 1280x720
        // screen, for example, this one becomes about 731x360.
        brsh.pixelInset = new Rect(0, 0, Screen.width / 1.75f, Screen.height / 2);

        title = GameObject.Find("title").GetComponent<GUITexture>();
        title.pixelInset = new Rect(0, 0, Screen.width / 4, Screen.height /10);

        fb = GameObject.Find("facebook").GetComponent<GUITexture>();
        fb.pixelInset = new Rect(0, 0,  Screen.width/5, Screen.height/8);

        lvlcombox = GameObject.Find("innerbox").GetComponent<GUITexture>();
        lvlcombox.pixelInset = new Rect(0, 0,Screen.width/1.35f,Screen.height/1.1f);

        lvltext = GameObject.Find("leveltext").GetComponent<GUITexture>();
        lvltext.pixelInset = new Rect(0, 0, Screen.width/2.9f, Screen.height/5.5f);

        lboard = GameObject.Find("lBorad").GetComponent<GUITexture>();
		// Both sides come from the screen width, so this button keeps a fixed shape on any screen;
		// achiev uses the same numbers.
		lboard.pixelInset = new Rect(0, 0,(Screen.width/13),(Screen.width/7.5f));

        google = GameObject.Find("google").GetComponent<GUITexture>();
        google.pixelInset = new Rect(0, 0, Screen.width / 5, Screen.width/12);

        achiev = GameObject.Find("Achievements").GetComponent<GUITexture>();
		achiev.pixelInset = new Rect(0,0,(Screen.width/13),(Screen.width/7.5f));

		// The delays stagger the intro: the level label starts at 0.3 s, the worlds at 0.8, 1.1
		// and 1.4 s, the locks at 1.8 and 2.4 s, then home and mgames at 2.7 and 2.8 s.
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1.0, "time", 0.5f, "delay", 0.0f,"easetype","easeincubic"));

		iTween.FadeTo(lvlcomtext.gameObject,iTween.Hash("alpha",1,"time",0.3f,"delay",0.3f,"easetype","easeOutQuint"));
		// A GUITexture's drawn size adds its transform scale, as a fraction of the screen, to its
		// pixel inset, so scaling to zero leaves only the inset size computed above.
		iTween.ScaleTo(lvlcomtext.gameObject,iTween.Hash("x",0,"y",0,"time",0.4f,"delay",0.3f,"easetype","easeOutQuint"));

		   iTween.MoveTo(world1.gameObject,iTween.Hash("x",_world1pos.x,"y",_world1pos.y,"time",0.4f,"delay",0.8f,"easetype","easeOutQuint"));
		   iTween.MoveTo(world2.gameObject,iTween.Hash("x",_world2pos.x,"y",_world2pos.y,"time",0.4f,"delay",1.1f,"easetype","easeOutQuint"));
		   iTween.MoveTo(world3.gameObject,iTween.Hash("x",_world3pos.x,"y",_world3pos.y,"time",0.4f,"delay",1.4f,"easetype","easeOutQuint"));

		   iTween.FadeTo(lock2.gameObject,iTween.Hash("alpha",1,"time",0.3f,"delay",1.8f,"easetype","easeOutQuint"));
		   iTween.ScaleTo(lock2.gameObject,iTween.Hash("x",0,"y",0,"time",0.4f,"delay",1.8f,"easetype","easeOutQuint"));

		   iTween.FadeTo(lock3.gameObject,iTween.Hash("alpha",1,"time",0.3f,"delay",2.4f,"easetype","easeOutQuint"));
		   iTween.ScaleTo(lock3.gameObject,iTween.Hash("x",0,"y",0,"time",0.4f,"delay",2.4f,"easetype","easeOutQuint"));

		   iTween.MoveTo (home.gameObject, iTween.Hash ("x", _homepos.x, "y", _homepos.y, "time", 0.3f, "delay", 2.7f, "easetype", "easeOutQuint"));
		   iTween.MoveTo(mgames.gameObject,iTween.Hash("x",_mgamespos.x,"y",_mgamespos.y,"time",0.3f,"delay",2.8f,"easetype","easeOutQuint"));

		   // Only y is given, so the box keeps its scene x and slides vertically.
		   iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlconboxpos.y,"time",0.5f,"delay",1f,"easetype","easeOutQuint"));

		   iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",1f,"delay",0.2f,"easetype","easeincubic"));
		   // The title keeps a tenth of the screen in scale on top of its inset, and it overshoots
		   // elastically while it moves to _titlePos.y.
		   iTween.ScaleTo(title.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",1f,"delay",0,"easetype","easeOutElastic"));
		   iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y,"time",1,"delay",0,"easetype","easeOutElastic"));

		   iTween.MoveTo(fb.gameObject,iTween.Hash("y",_fbpos.y,"time",0.5f,"delay",1f,"easetype","easeOutQuint"));
		   iTween.MoveTo(lvltext.gameObject,iTween.Hash("y",_lvltxtpos.y,"time",0.5f,"delay",1f,"easetype","easeOutQuint"));

		   iTween.MoveTo(lboard.gameObject,iTween.Hash("y",_lboardpos.y,"time",0.5f,"delay",1f,"easetype","easeOutQuint"));
		   iTween.MoveTo(google.gameObject,iTween.Hash("y",_googlepos.y,"time",0.5f,"delay",1f,"easetype","easeOutQuint"));
		   iTween.MoveTo(achiev.gameObject,iTween.Hash("y",_achpos.y,"time",0.5f,"delay",1f,"easetype","easeOutQuint"));
		   iTween.MoveTo(brsh.gameObject,iTween.Hash("y",_brshpos.y,"time",0.5f,"delay",1f,"easetype","easeOutQuint"));


		// Runs after the tweens are queued and uses the same thresholds, 6 and 11, that
		// MovementControl checks before opening a world.
		checkLocks ();
    }
	// Update is called once per frame
	void Update () {
	
		// GetMouseButtonDown is true only in the frame the left button goes down, so holding the
		// button runs a single hit test.
		if (Input.GetMouseButtonDown(0))
		{

			MovementControl(Input.mousePosition);
		}
	}


	void xfun(float buttonwidth,float buttonheight)
	{
		xval =  buttonwidth/buttonheight;
	}
	
	
	void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval =  buttonwidth*minscreen/pageres;
		
	}
	
	
	void ydashfun(float minscreen,float xdashval)
	{
		ydashval = minscreen/xdashval;
		
	}
	
	
	void zfun()
	{
		zval = xval*ydashval;
		
	}
	
	
	/// <summary>
	/// Works out divisors that make a texture scale with screen width: xval = w/h, xdashval =
	/// w*minscreen/pageres, ydashval = pageres/w and zval = pageres/h, so minscreen cancels out.
	/// For example, a 256x128 inset gives xval 2, xdashval 96, ydashval 5 and zval 10, and on a
	/// 1920-wide screen the caller then sets 384x192. A zero width or height gives infinite or NaN
	/// divisors.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres, float minscreen)
	{
		// The order matters: ydashfun needs the xdashval written just before it, and zfun needs
		// both xval and ydashval.
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth, pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
		
		
	}
	
	void OnGUI()
	{
		
	}

	void MovementControl(Vector2 position) 
	{
		// GetScreenRect and Input.mousePosition are both in screen pixels, so the click point can
		// be tested against the rect directly.
		if (home.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");
		}
        if (world1.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("world1");
        }
		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so world2 stays closed
		// until the count reaches 6; world3 likewise needs 11.
		if(world2.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 6)
		{
			Application.LoadLevel("world2");
		}
		if(world3.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 11 )
		{
			Application.LoadLevel("world3");
		}
		// Opens an app-store search instead of loading a scene, and only while mgamesclicked is
		// false.
		if(mgames.GetScreenRect().Contains(position) && mgamesclicked == false)
		{
			Application.OpenURL("market://search?q=pub:Example Studio");
		}
	}
	
	void checkLocks()
	{
		
		// The activeInHierarchy check skips locks that are already hidden; once its threshold is
		// met, the lock object is deactivated and its texture stops drawing.
		if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 6 && lock2.gameObject.activeInHierarchy)
		{
			lock2.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 11 && lock3.gameObject.activeInHierarchy)
		{
			lock3.gameObject.SetActive(false);
		}
		
	}
	

}
