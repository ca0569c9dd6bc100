/*
 * Builds and animates the level-failed screen, then handles taps on its home, retry and more-games
 * buttons. Start records the current level, finds each GUITexture by object name, sizes it, starts
 * iTween fades, scales and moves, and schedules adsFail half a second later. xval, xdashval,
 * ydashval and zval hold the results of buttoncalculations, and every call overwrites them. So
 * each call must be followed at once by the inset assignment that reads them. Update passes each
 * press to MovementControl, which hit-tests the button rectangles in screen pixels.
 */
using System;
using UnityEngine;

public class levelfail : MonoBehaviour
{
    private GUITexture background,
    brsh, lboard, google, achiev,
     home, retry,
    lvlcomtext, lvlcombox, next,
    title, mgames, fb, lvltext,
    boardGui;

    private float xval, xdashval, ydashval, zval;


    /// <summary>
    /// Captured in Start, so retry reloads the level that was current when this screen opened, even
    /// if JControlledCar.currentlevel changes later.
    /// </summary>
    private int reloadlevel;

    private Vector3 _titlePos = new Vector3(0.12f, 0.79f, 1f),
    _lvlconboxpos = new Vector3(0.01f, 0.079f, 1f),
    _homepos = new Vector3(0.32f, 0.46f, 1f),
    _retrypos = new Vector3(0.47f, 0.46f, 1f),
    _mgamespos = new Vector3(0.62f, 0.46f, 1f),
    _nextpos = new Vector3(0.44f, 0.075f, 1f),
    _fbpos = new Vector3(0.15f, 0.01f, 1f),
    _lvlcomtxtpos = new Vector3(0.15f, 0.4f, 1f),
    _lvltxtpos = new Vector3(0.06f, 0.835f, 1f),
    _lboardpos = new Vector3(0.01f, 0, 1f),
    _googlepos = new Vector3(0.632f, 0.04f, 1f),
    _achpos = new Vector3(0.1f, 0, 1f),
    _brshpos = new Vector3(0.2f, 0.2f, 1f),
     _boardpos = new Vector3(0.264f, 0.344f, 1f);

    private bool showAdOnStart;

    /// <summary>
    /// Static, so it keeps its value across scene loads; it starts at -60 and is overwritten with
    /// Time.time each time this screen starts.
    /// </summary>
    private static float adshowenAt = -60.0f;


    private void Start()
    {
        reloadlevel = JControlledCar.currentlevel;
        JControlledCar.started = false;
    
        title = GameObject.Find("title").GetComponent<GUITexture>();
        // Scales the texture's authored inset by Screen.width / 1280 and keeps its aspect. For
        // example, a 256 x 128 inset gives ydashval 5 and zval 10, so on a 1920-wide screen it
        // becomes 384 x 192. Both sizes divide Screen.width, so screen height has no effect.
        buttoncalculations(title.gameObject.GetComponent<GUITexture>().pixelInset.width, title.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
        title.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        boardGui = GameObject.Find("board").GetComponent<GUITexture>();
        buttoncalculations(boardGui.gameObject.GetComponent<GUITexture>().pixelInset.width, boardGui.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
        boardGui.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        home = GameObject.Find("home").GetComponent<GUITexture>();
        buttoncalculations(home.gameObject.GetComponent<GUITexture>().pixelInset.width, home.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
        home.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        retry = GameObject.Find("replay").GetComponent<GUITexture>();
        buttoncalculations(retry.gameObject.GetComponent<GUITexture>().pixelInset.width, retry.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
        retry.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        mgames = GameObject.Find("mgames").GetComponent<GUITexture>();
        buttoncalculations(mgames.gameObject.GetComponent<GUITexture>().pixelInset.width, mgames.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
        mgames.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);


        // The background fills the screen, and the insets after it are fixed fractions of screen
        // size. Where both operands are int the division truncates, so 1920 / 13 gives 147 for
        // lboard.
        background = GameObject.Find("BG").GetComponent<GUITexture>();
        background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        brsh = GameObject.Find("completetext").GetComponent<GUITexture>();
        brsh.pixelInset = new Rect(0, 0, Screen.width / 1.75f, Screen.height / 2);

        fb = GameObject.Find("facebook").GetComponent<GUITexture>();
        fb.pixelInset = new Rect(0, 0, Screen.width / 5, Screen.height / 8);

        lvlcombox = GameObject.Find("innerbox").GetComponent<GUITexture>();
        lvlcombox.pixelInset = new Rect(0, 0, Screen.width / 1.35f, Screen.height / 1.1f);

        lvlcomtext = GameObject.Find("lvltext").GetComponent<GUITexture>();
        lvlcomtext.pixelInset = new Rect(0, 0, Screen.width / 5f, Screen.height / 8);

        lvltext = GameObject.Find("leveltext").GetComponent<GUITexture>();
        // The height divides Screen.width rather than Screen.height, so this text keeps a 9:1
        // aspect on any screen.
        lvltext.pixelInset = new Rect(0, 0, Screen.width / 2, Screen.width / 18);

        lboard = GameObject.Find("lBorad").GetComponent<GUITexture>();
        lboard.pixelInset = new Rect(0, 0, Screen.width / 13, Screen.height / 7.5f);

        google = GameObject.Find("google").GetComponent<GUITexture>();
        google.pixelInset = new Rect(0, 0, Screen.width / 5, Screen.height / 12);

        achiev = GameObject.Find("Achievements").GetComponent<GUITexture>();
        achiev.pixelInset = new Rect(0, 0, Screen.width / 13, Screen.height / 7.5f);

        // The delays set the order. The background fades first, the title starts at 0.2 s and the
        // board at 0.6 s. Home, retry and more-games then slide in at 0.8, 0.9 and 1.0 s, and the
        // rest move on y only at 1.0 s.
        iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", "easeincubic"));

        iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.2, "easetype", "easeOutQuint"));
        // A GUITexture adds its transform scale, as a fraction of the screen, to its inset, so
        // tweening the scale to zero leaves the drawn size to pixelInset alone.
        iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3, "delay", 0.2, "easetype", "easeOutQuint"));
        iTween.FadeTo(boardGui.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.6, "easetype", "easeOutQuint"));
        // onComplete names ShakeComplete as a string on this object, so renaming that method stops
        // the callback without any error.
        iTween.ScaleTo(boardGui.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3, "delay", 0.6, "easetype", "easeOutQuint", "onComplete", "ShakeComplete", "onCompleteTarget", gameObject));


        // For a GUITexture, x and y are viewport fractions; only those components of the stored
        // vectors are read.
        iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x, "y", _homepos.y, "time", 0.5, "delay", 0.8, "easetype", "easeOutQuint"));
        iTween.MoveTo(retry.gameObject, iTween.Hash("x", _retrypos.x, "y", _retrypos.y, "time", 0.5, "delay", 0.9, "easetype", "easeOutQuint"));
        iTween.MoveTo(mgames.gameObject, iTween.Hash("x", _mgamespos.x, "y", _mgamespos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));



        iTween.MoveTo(lvlcombox.gameObject, iTween.Hash("y", _lvlconboxpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
        iTween.MoveTo(fb.gameObject, iTween.Hash("y", _fbpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
        iTween.MoveTo(lvlcomtext.gameObject, iTween.Hash("y", _lvlcomtxtpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
        iTween.MoveTo(lvltext.gameObject, iTween.Hash("y", _lvltxtpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
        iTween.MoveTo(lboard.gameObject, iTween.Hash("y", _lboardpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
        iTween.MoveTo(google.gameObject, iTween.Hash("y", _googlepos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
        iTween.MoveTo(achiev.gameObject, iTween.Hash("y", _achpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
        iTween.MoveTo(brsh.gameObject, iTween.Hash("y", _brshpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));

        // Invoke finds adsFail by name and runs it 0.5 s later; if this object is destroyed first,
        // the call does not happen.
        showAdOnStart = true;
        adshowenAt = Time.time;
        Invoke("adsFail", 0.5f);

        

    }

    private void adsFail()
    {

        // Both calls run only when gameConfigs.mee tests true, but the print below runs either
        // way.
        if(gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, 2);
            PlusButtonsAPIExample.mee.HideButtons();
        }
        print("LEVEL FAIL ADD CALLING RS...!!!!");
    }



    private void ShakeComplete()
    {
       print("add is comming after animation");
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // On mobile, Unity reports the first touch as mouse button 0 by default, so taps
            // arrive here too; the Vector3 position becomes a Vector2 by dropping z.
            MovementControl(Input.mousePosition);
        }
    }

    private void OnGUI()
    {


    }

    private void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }
    private void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }
    private void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;


    }
    private void zfun()
    {
        zval = xval * ydashval;
    }

    /// <summary>
    /// The steps must run in this order, because ydashfun reads xdashval and zfun reads xval and
    /// ydashval. minscreen cancels out: ydashval works out to pageres / buttonwidth and zval to
    /// pageres / buttonheight. A zero width makes ydashval infinite and zval NaN.
    /// </summary>
    private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }

    bool mgamesclicked;

    /// <summary>
    /// GetScreenRect and mousePosition both use screen pixels with the origin at bottom-left, so
    /// Contains needs no conversion. The checks are separate ifs, so a point inside overlapping
    /// rectangles fires every matching action.
    /// </summary>
    private void MovementControl(Vector2 position)
    {
        if (home.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("Menu");
        }
        if (retry.GetScreenRect().Contains(position))
        {
            // The scene name comes from the captured level: reloadlevel 3 gives "level3". It is
            // handed to the Loading scene through a static field.
            Loading.levelName = "level" + reloadlevel;
            Application.LoadLevel("Loading");
        }
        if (mgames.GetScreenRect().Contains(position) && !mgamesclicked)
        {
            print("MOREGAMES BUTTON ACTION AT LEVELFAIL");
            Application.OpenURL("market://search?q=pub:Sample Studio");
        }


    }


}
