/*
 * Runs the main menu scene. On start it sizes each menu GUITexture relative to the screen width,
 * slides the title and buttons into place with staggered iTween animations, and writes default
 * PlayerPrefs values for any progress keys not yet stored. Update turns each primary-button press
 * into a hit test against the buttons' screen rectangles. A hit either loads another scene, opens
 * a store page, or calls GSConfig. Escape brings up the exit page, which ButtonActions answers by
 * quitting or hiding it again. The xval, xdashval, ydashval and zval fields are scratch results
 * that buttoncalculations fills and Start reads straight after each call.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour {
		
    private GUITexture menuBg;
    private GUITexture title;
    private GUITexture playBtn;
    private GUITexture settingsBtn;
    private GUITexture lBoard;
    private GUITexture achivements;
    private GUITexture google;
    private GUITexture parking;
    private GUITexture dlogo;
    private GUITexture help;
    private GUITexture notSignedIn;
    public Texture2D GsignedIn;
    private GUITexture moregames;
    private bool mgamesclicked = false;
    private bool rateUsclicked =false;
    private GUITexture carText_gui;
    private GUITexture moreGames_gui;
    /// <summary>
    /// Scratch values written by buttoncalculations. Each call overwrites them, so a button's inset
    /// must be set before the next button's call.
    /// </summary>
    float xval;
    float xdashval;
   
    float ydashval;
  
    float zval;
    /// <summary>
    /// Exit confirmation panel, shown by moving it to local position 0 and hidden by moving it to
    /// local x -1700.
    /// </summary>
    public GameObject ExitPageObj;
	float y;
	public Color selectedOverColor;
	public  GUIStyle mgames;
    private GameObject tweenObject;
   
    /// <summary>
    /// Viewport targets for the intro slides: x and y run from 0 at the bottom-left to 1 at the
    /// top-right of the screen, and only x and y are passed to iTween.
    /// </summary>
    private   Vector3  _titlePos              = new Vector3(0.2f,0.42f,2f);
	private   Vector3  _achivementsPos        =new Vector3(0.008f,0.02f,1f);
	private   Vector3  _lBoardsPos            = new Vector3(0.94f,0.02f,1f);
	private   Vector3  _googlePos             = new Vector3(0.056f,1.2f,1f);
	private   Vector3  _playPos               = new Vector3(0.452f,0.184f,2f);
	private   Vector3  _settingsPos           = new Vector3(0.354f,0.03f,0f);
	private   Vector3  _helpPos               = new Vector3(0.584f,0.03f,1f);
	private   Vector3  _noadPos               = new Vector3(-0.1f,0.83f,1f);
	private   Vector3  _parkPos               = new Vector3(0.145875f,0.7f,1f);
	private   Vector3  _dlogPos               = new Vector3(0.145875f,0.8f,1f);
	private   Vector3  _carTextPos            = new Vector3(0.198f,0.798f,1f);
	private   Vector3  _moreGamesPos          = new Vector3(0.466f,0.03f,1f);
   /// <summary>
   /// Static, so the count of menu starts survives scene loads for as long as the app runs.
   /// </summary>
   public static int showedtimes = 0;
	void Start () 
    {
		if(gameConfigs.mee)
		{
			// Runs only when the gameConfigs singleton exists.
			gameConfigs.mee.runActions(gameConfigs.MENU_page,1);
			PlusButtonsAPIExample.mee.ShoweButtons();		
		}
		showedtimes++;
        menuBg = GameObject.Find("MenuBg").GetComponent<GUITexture>();
        // The background inset spans the whole screen in pixels, offset from the object's viewport
        // position.
        menuBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        
        title = GUIUtils.FindAndFit("Title");
        buttoncalculations(760,148,1280,480);
        carText_gui = GameObject.Find("carText").GetComponent<GUITexture>();
        // buttoncalculations reduces to ydashval = 1280 / width and zval = 1280 / height, because
        // minscreen cancels out. The inset therefore keeps the texture's authored size scaled by
        // Screen.width / 1280. Example: a 200×100 inset on a 1920-pixel-wide screen becomes
        // 1920/6.4 = 300 by 1920/12.8 = 150.
        buttoncalculations(carText_gui.gameObject.GetComponent<GUITexture>().pixelInset.width, carText_gui.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
        // Both dimensions divide Screen.width, so height follows width and the authored aspect
        // ratio is kept.
        carText_gui.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
        playBtn = GameObject.Find("PlayBtn").GetComponent<GUITexture>();
        buttoncalculations(playBtn.gameObject.GetComponent<GUITexture>().pixelInset.width, playBtn.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
        playBtn.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
        settingsBtn = GameObject.Find("SettingsBtn").GetComponent<GUITexture>();
        buttoncalculations(settingsBtn.gameObject.GetComponent<GUITexture>().pixelInset.width, settingsBtn.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
        settingsBtn.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
        moregames = GameObject.Find("mgames").GetComponent<GUITexture>();
        buttoncalculations(moregames.gameObject.GetComponent<GUITexture>().pixelInset.width, moregames.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
        moregames.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
        help = GameObject.Find("help").GetComponent<GUITexture>();
        buttoncalculations(help.gameObject.GetComponent<GUITexture>().pixelInset.width, help.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
        help.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
        lBoard = GameObject.Find("lBoard").GetComponent<GUITexture>();
        buttoncalculations(lBoard.gameObject.GetComponent<GUITexture>().pixelInset.width, lBoard.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
        lBoard.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
        achivements = GameObject.Find("Achivements").GetComponent<GUITexture>();
        buttoncalculations(achivements.gameObject.GetComponent<GUITexture>().pixelInset.width, achivements.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
        achivements.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
        google = GameObject.Find("Google").GetComponent<GUITexture>();
        buttoncalculations(google.gameObject.GetComponent<GUITexture>().pixelInset.width, google.gameObject.GetComponent<GUITexture>().pixelInset.height,1280,480);
        google.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);

        // Clears static flags of the driving and level-complete scripts so they read false when
        // the next scene loads.
        JControlledCar.started = false;
        
        Levelcomplete.cameFromLevelCompeter = false;
		
		//The Ready State
		
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha",1, "time", 0.3,"delay", 0.1, "easetype", iTween.EaseType.easeOutQuint));
		// A GUITexture's size is its transform scale times the screen plus its pixel inset, so
		// scaling to 0 leaves only the inset. The fade runs alongside. The moves below are
		// staggered by delay: title at 0.5 s, play at 1 s, settings, more games and help at 1.1 s,
		// leaderboard at 1.5 s, Google at 1.7 s and achievements at 1.9 s.
		iTween.ScaleTo(title.gameObject, iTween.Hash("x",0,"y",0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.easeOutQuint));
		
		
		//The Action Step
		//title
		iTween.MoveTo(title.gameObject, iTween.Hash("x",_titlePos.x,"y",_titlePos.y, "time",0.5, "delay",0.5, "easetype", iTween.EaseType.easeOutQuint));
		//playbtn
		iTween.MoveTo(playBtn.gameObject, iTween.Hash("x",_playPos.x,"y",_playPos.y, "time",0.3, "delay",1, "easetype", iTween.EaseType.easeOutQuint));
		
		//setting btn
		iTween.MoveTo(settingsBtn.gameObject, iTween.Hash("x",_settingsPos.x,"y",_settingsPos.y, "time",0.3, "delay",1.1, "easetype", iTween.EaseType.easeOutQuint));
		//more games btn
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x",_moreGamesPos.x,"y",_moreGamesPos.y, "time",0.3, "delay",1.1, "easetype", iTween.EaseType.easeOutQuint));
		//help btn
		iTween.MoveTo(help.gameObject, iTween.Hash("x",_helpPos.x,"y",_helpPos.y, "time",0.3, "delay",1.1, "easetype", iTween.EaseType.easeOutQuint));
		//leaderboard btn
		iTween.MoveTo(lBoard.gameObject, iTween.Hash("x",_lBoardsPos.x,"y",_lBoardsPos.y, "time",0.4, "delay",1.5, "easetype", iTween.EaseType.easeOutQuint));
		//google btn
		iTween.MoveTo(google.gameObject, iTween.Hash("x",_googlePos.x,"y",_googlePos.y, "time",0.4, "delay",1.7, "easetype", iTween.EaseType.easeOutQuint));
		//achievements btn
		iTween.MoveTo(achivements.gameObject, iTween.Hash("x",_achivementsPos.x,"y",_achivementsPos.y, "time",0.4, "delay",1.9, "easetype", iTween.EaseType.easeOutQuint));
		
		// Each key is written only when absent, so stored progress survives later menu visits. The
		// values match those ResetAllPLayerPrefs writes.
		if(!PlayerPrefs.HasKey(GameEnums.Truck2unlocked))
		PlayerPrefs.SetString(GameEnums.Truck2unlocked, "false");
		if(!PlayerPrefs.HasKey(GameEnums.Truck3unlocked))
		PlayerPrefs.SetString(GameEnums.Truck3unlocked, "false");
		if(!PlayerPrefs.HasKey(GameEnums.Truck4unlocked))
		PlayerPrefs.SetString(GameEnums.Truck4unlocked, "false");
		if(!PlayerPrefs.HasKey(GameEnums.Truck5unlocked))
		PlayerPrefs.SetString(GameEnums.Truck5unlocked, "false");
		
        if (!PlayerPrefs.HasKey(GameEnums.NoAdsDone))
        {
            PlayerPrefs.SetString(GameEnums.NoAdsDone, "false");
        }
        if (!PlayerPrefs.HasKey(GameEnums.TotalUnlockedLevs))
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 1);
		if(!PlayerPrefs.HasKey(GameEnums.Score))
		PlayerPrefs.SetInt(GameEnums.Score, 0);
		
	   if(!PlayerPrefs.HasKey(GameEnums.gplusclicked))
		PlayerPrefs.SetString(GameEnums.gplusclicked, "false");
	}
	/// <summary>
	/// "Yes" quits, "No" slides the exit page back off screen, and any other name does nothing.
	/// Application.Quit is ignored in the editor.
	/// </summary>
	public void ButtonActions(string ClickedButton)
	{
		if(ClickedButton=="Yes")
		{
			Application.Quit();
		}
		if(ClickedButton=="No")
		{
			ExitPageObj.transform.localPosition = new Vector3(-1700,0,0);
		}
	}
	/// <summary>
	/// Writes the same defaults Start seeds, but unconditionally, overwriting any stored progress.
	/// </summary>
	void ResetAllPLayerPrefs(){
	 //Set values for playerprefs how they are at start
            PlayerPrefs.SetString(GameEnums.Truck2unlocked, "false");
            PlayerPrefs.SetString(GameEnums.Truck3unlocked, "false");
            PlayerPrefs.SetString(GameEnums.Truck4unlocked, "false");
            PlayerPrefs.SetString(GameEnums.Truck5unlocked, "false");
			PlayerPrefs.SetString(GameEnums.gplusclicked, "false");
            PlayerPrefs.SetString(GameEnums.NoAdsDone,"false");
            PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 1);
            PlayerPrefs.SetInt(GameEnums.Score, 0);
print("reset done now");
}
	/// <summary>
	/// Opposite of the reset: marks every truck and flag true, with ten unlocked levels and a score
	/// of 100.
	/// </summary>
	void UnlockAllPlayerPrefs(){
            PlayerPrefs.SetString(GameEnums.Truck2unlocked, "true");
            PlayerPrefs.SetString(GameEnums.Truck3unlocked, "true");
            PlayerPrefs.SetString(GameEnums.Truck4unlocked, "true");
            PlayerPrefs.SetString(GameEnums.Truck5unlocked, "true");
			PlayerPrefs.SetString(GameEnums.gplusclicked, "true");
		   PlayerPrefs.SetString(GameEnums.NoAdsDone, "true");
				PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 10);
				PlayerPrefs.SetInt(GameEnums.Score, 100);
}
    void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }
    void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }
    void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }
    void zfun()
    {
        zval = xval * ydashval;
    }
    /// <summary>
    /// Call order matters: xdashfun must run before ydashfun, which reads xdashval, and zfun needs
    /// both xval and ydashval. The net result is ydashval = pageres / buttonwidth and zval =
    /// pageres / buttonheight.
    /// </summary>
    void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }
	
	
	

	void Update () 
    {
	    // GetMouseButtonDown fires once per press, so holding does not repeat an action. On touch
	    // devices Unity reports a tap as mouse button 0.
	    if(Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {			
			// Escape, which is also the Android back button, brings the exit page on screen.
			ExitPageObj.transform.localPosition = new Vector3(0,0,0);
		}
	}


    
    /// <summary>
    /// Input.mousePosition and GetScreenRect share pixel coordinates with the origin at the
    /// bottom-left. The tests are separate ifs, so a press inside overlapping rectangles runs every
    /// matching action.
    /// </summary>
    void MovementControl(Vector2 position)
    {

        if (playBtn.GetScreenRect().Contains(position))
        {			
			// Hides the extra buttons before leaving the scene, but only when that singleton
			// exists.
			if(PlusButtonsAPIExample.mee)
			{PlusButtonsAPIExample.mee.HideButtons();}
			// The target scene name must be set before the Loading scene starts.
			Loading.levelName="TruckSelection";
            Application.LoadLevel("Loading");
           
        }
        if (settingsBtn.GetScreenRect().Contains(position))
        {
			if(PlusButtonsAPIExample.mee)
			{PlusButtonsAPIExample.mee.HideButtons();}		
            Application.LoadLevel("settingsnew");
        }
        if (help.GetScreenRect().Contains(position))
        {
			if(PlusButtonsAPIExample.mee)
			{PlusButtonsAPIExample.mee.HideButtons();}
			
            Application.LoadLevel("Store");
        }
        if (google.GetScreenRect().Contains(position))
        {          
        }
		if (moregames.GetScreenRect().Contains(position))
        {

            if (!mgamesclicked)
            {
				// Hands a store search link to the operating system.
				Application.OpenURL("market://search?q=pub:Example Games Studio");
				  print("MOREGAMES BUTTON ACTION AT MENU");
            }
           
        }
        if (achivements.GetScreenRect().Contains(position))
        {
			
			Debug.Log("ach");			
				// Achievements and the leaderboard are opened through GSConfig.
				GSConfig.ShowAchievements();
        }
        if (lBoard.GetScreenRect().Contains(position))
        {
            Debug.Log("ldb");
            GSConfig.ShowLeaderBoard();
        }
    }

    private bool nowShowBtn = false;
   
    
    void OnGUI(){

        StartCoroutine(showBtn());
        if (nowShowBtn)
        {
        }
        
        
    }
    /// <summary>
    /// Sets nowShowBtn once 1.5 seconds have passed since it started.
    /// </summary>
    IEnumerator showBtn()
 {
	 yield return new WaitForSeconds (1.5f);
	 	nowShowBtn = true;
	}
}
