/*
 * Reads a mouse press-and-release over this object as a swipe and moves the gear texture's pixel
 * inset to match. The mouse handlers record the start and end points, and Update compares them
 * every frame against an 80-pixel threshold. The up and right flags are then copied into static
 * fields on changetexture.
 */
using UnityEngine;

public class swipe : MonoBehaviour {

	public GUITexture gear;

    private bool isclicked;

	//Other Variable(s)
    Vector2 pos1;
    Vector2 pos2;

    bool isdown=false;
    /// <summary>
    /// isright blocks vertical swipes and isup blocks horizontal ones, so once right or up is set,
    /// only a left or down swipe clears it.
    /// </summary>
    bool isright=false;
    bool isup = false;
	// Use this for initialization
	void Awake () 
    {
        // Makes the gear a square a tenth of the screen width on each side, for example 128x128 on
        // a 1280-wide screen.
        gear.pixelInset = new Rect(0, (-gear.pixelInset.height)+0.1f, Screen.width / 10, Screen.width / 10);
        

        
	}
	
	// Update is called once per frame
	void Update () {

        

        //For Mouse
        if (pos1.x - pos2.x > 80 && isup==false)
        {
            print("left swipe");
            gear.pixelInset = new Rect(-(gear.pixelInset.height/18f), (-gear.pixelInset.height) / 1.5f, Screen.width / 10, Screen.width / 10);
            isright = false;
        }

        if (pos1.x - pos2.x < -80 && isup == false)
        {
            print("right");
            gear.pixelInset = new Rect(gear.pixelInset.height, (-gear.pixelInset.height) / 1.5f, Screen.width / 10, Screen.width / 10);
            isright = true;
        }

        if (pos1.y - pos2.y > 80 && isright == false)
        {
            print("down swipe");
            gear.pixelInset = new Rect(0, (-gear.pixelInset.height) / 1.5f, Screen.width / 10, Screen.width / 10);
            isdown = true;
            isup = false;
        }
       
        if (pos1.y - pos2.y < -80 && isright == false)
        {
            print("up");
            gear.pixelInset = new Rect(0, gear.pixelInset.height, Screen.width / 10, Screen.width / 10);
            isup = true;
            isdown = false;
        }

        changetexture.swipegear = isup;
        changetexture.park = isright;
        print(" isdown " + isdown + " isup " +isup + " isright " + isright);

	}

    void OnMouseDown()
    {
        isclicked =true;
        pos1 = Input.mousePosition;
        // Setting pos2 equal to pos1 keeps the difference at zero while the button is held, so no
        // swipe is read until release; both then keep their values, so the same branch reapplies
        // every frame.
        pos2 = Input.mousePosition;
    }
    void OnMouseUp()
    {
        isclicked = false;
        pos2 = Input.mousePosition;
        
    }
}
