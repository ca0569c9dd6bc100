using UnityEngine;


/// <summary>
/// Pulses MGIcon between 0.7 and full scale and moves two sparks around a rectangle next to this
/// object, mirrored left to right.
/// </summary>
public class type3Script : MonoBehaviour {
	
	public GameObject type3Spark1;
	public GameObject type3Spark2;
	public GameObject MGIcon;
	
	private float sparkMoveTime;
	
	private float posX;
	private float posY;
	// Use this for initialization
	void Start () {
	posX = transform.position.x;
	// The sparks' y travels between posY+0.48 and posY+1.25, so the loop spans 0.42 to 0.35 above
	// this object's y.
	posY = transform.position.y-0.9f;
	
	print("pos::"+posX+"::"+posY);
	
	scaleOut();
	// Set before moveTo1, which also uses it as the Invoke delay.
	sparkMoveTime=1;
	moveTo1();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void scaleIn(){
	
	// The Invoke delay equals the tween time, so the icon keeps alternating without gaps.
	Invoke("scaleOut",0.5f);//calling recursively
	iTween.ScaleTo(MGIcon, iTween.Hash("x", 1,"y",1,"time", 0.5f, "easetype", iTween.EaseType.linear));
		
	}
	public void scaleOut(){
	
	Invoke("scaleIn",0.5f);//calling recursively
	iTween.ScaleTo(MGIcon, iTween.Hash("x", 0.7f,"y",0.7f,"time", 0.5f, "easetype", iTween.EaseType.linear));
		
	}	
	
	
	/// <summary>
	/// The cycle is moveTo1, moveTo2, moveTo3, moveTo4, then back to moveTo1. Each step schedules
	/// the next when its own tween ends, so one lap takes 3 × sparkMoveTime (3 s at 1).
	/// </summary>
	public void moveTo1(){
	Invoke("moveTo2",sparkMoveTime);//calling recursively
	iTween.MoveTo(type3Spark1, iTween.Hash("x",posX-1.18f , "time", sparkMoveTime, "easetype", iTween.EaseType.linear));
	iTween.MoveTo(type3Spark2, iTween.Hash("x",posX+1.13f , "time", sparkMoveTime, "easetype", iTween.EaseType.linear));
	
	
	
	}
	public void moveTo2(){
	Invoke("moveTo3",sparkMoveTime/2);//calling recursively
	iTween.MoveTo(type3Spark1, iTween.Hash("y",posY+0.48f , "time", sparkMoveTime/2, "easetype", iTween.EaseType.linear));
	iTween.MoveTo(type3Spark2, iTween.Hash("y",posY+0.48f , "time", sparkMoveTime/2, "easetype", iTween.EaseType.linear));
	
	
	}
	public void moveTo3(){
	Invoke("moveTo4",sparkMoveTime);//calling recursively
	iTween.MoveTo(type3Spark1, iTween.Hash("x", posX+1.13f , "time", sparkMoveTime, "easetype", iTween.EaseType.linear));
	iTween.MoveTo(type3Spark2, iTween.Hash("x", posX-1.18f , "time", sparkMoveTime, "easetype", iTween.EaseType.linear));
	
	
	}
	public void moveTo4(){
	Invoke("moveTo1",sparkMoveTime/2);//calling recursively
	iTween.MoveTo(type3Spark1, iTween.Hash("y", posY+1.25f , "time", sparkMoveTime/2, "easetype", iTween.EaseType.linear));
	iTween.MoveTo(type3Spark2, iTween.Hash("y", posY+1.25f , "time", sparkMoveTime/2, "easetype", iTween.EaseType.linear));
	
	
	}
	
	
	
}
