/*
 * Draws a ten-button level-select grid with immediate-mode GUI and loads a level's scene when it
 * is unlocked. Start reads the unlocked count once from PlayerPrefs. OnGUI rebuilds the rectangles
 * from the current screen size on every GUI event, so the layout follows resolution changes.
 */
using UnityEngine;


public class levels : MonoBehaviour
{

    /// <summary>
    /// Read only in Start, so unlocks saved while this screen is open are not seen until it starts
    /// again. A missing key reads as 0, which leaves only level 1 playable.
    /// </summary>
    private int levelcompletecheck1;
    // Use this for initialization
    void Start()
    {
        levelcompletecheck1 = PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnGUI()
    {
        // The grid uses three columns at 1/6, 1/3 and 1/2 of screen width and rows at 1/8, 1/3.5
        // and 1/2.25 of height. On 1280 x 720, columns start at 213, 426 and 640 and rows at 90,
        // about 206 and 320, with each button 160 x 90. Level 10 sits under the middle column at y
        // 450.
        Rect OneBtnRect = new Rect(Screen.width / 6, Screen.height / 8, Screen.width / 8, Screen.height / 8);
        Rect TwoBtnRect = new Rect(Screen.width / 3, Screen.height / 8, Screen.width / 8, Screen.height / 8);
        Rect ThreeBtnRect = new Rect(Screen.width / 2, Screen.height / 8, Screen.width / 8, Screen.height / 8);
        Rect FourBtnRect = new Rect(Screen.width / 6, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);
        Rect FiveBtnRect = new Rect(Screen.width / 3, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);
        Rect SixBtnRect = new Rect(Screen.width / 2, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);
        Rect SevenBtnRect = new Rect(Screen.width / 6, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);
        Rect EightBtnRect = new Rect(Screen.width / 3, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);
        Rect NineBtnRect = new Rect(Screen.width / 2, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);
        Rect TenBtnRect = new Rect(Screen.width / 3, Screen.height / 1.6f, Screen.width / 8, Screen.height / 8);

        // GUI.Button returns true only on the event that completes a click. Level 1 has no check;
        // level N loads only when the stored count is at least N, and otherwise the click does
        // nothing.
        if (GUI.Button(OneBtnRect, "LEVEL 1"))
        {
            Application.LoadLevel("LEVEL1");
        }
        if (GUI.Button(TwoBtnRect, "LEVEL 2"))
        {
            if (levelcompletecheck1 > 1 || levelcompletecheck1 == 2)
            {
                Application.LoadLevel("LEVEL2");
            }
        }
        if (GUI.Button(ThreeBtnRect, "LEVEL 3"))
        {
            if (levelcompletecheck1 > 2 || levelcompletecheck1 == 3)
            {
                Application.LoadLevel("LEVEL3");
            }
        }
        if (GUI.Button(FourBtnRect, "LEVEL 4"))
        {
            if (levelcompletecheck1 > 3 || levelcompletecheck1 == 4)
            {
                Application.LoadLevel("LEVEL4");
            }
        }
        if (GUI.Button(FiveBtnRect, "LEVEL 5"))
        {
            if (levelcompletecheck1 > 4 || levelcompletecheck1 == 5)
            {
                Application.LoadLevel("LEVEL5");
            }
        }
        if (GUI.Button(SixBtnRect, "LEVEL 6"))
        {
            if (levelcompletecheck1 > 5 || levelcompletecheck1 == 6)
            {
                Application.LoadLevel("LEVEL6");
            }
        }
        if (GUI.Button(SevenBtnRect, "LEVEL 7"))
        {
            if (levelcompletecheck1 > 6 || levelcompletecheck1 == 7)
            {
                Application.LoadLevel("LEVEL7");
            }
        }
        if (GUI.Button(EightBtnRect, "LEVEL 8"))
        {
            if (levelcompletecheck1 > 7 || levelcompletecheck1 == 8)
            {
                Application.LoadLevel("LEVEL8");
            }
        }
        if (GUI.Button(NineBtnRect, "LEVEL 9"))
        {
            if (levelcompletecheck1 > 8 || levelcompletecheck1 == 9)
            {
                Application.LoadLevel("LEVEL9");
            }
        }
        if (GUI.Button(TenBtnRect, "LEVEL 10"))
        {
            if (levelcompletecheck1 > 9 || levelcompletecheck1 == 10)
            {
                Application.LoadLevel("LEVEL10");
            }
        }
    }
}
