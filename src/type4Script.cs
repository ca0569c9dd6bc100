using UnityEngine;


public class type4Script : MonoBehaviour {
	public Sprite[] type4SpirteList;
	private int textureCount;
	// Use this for initialization
	void Start () {
	// The first swap shows index 1. Index 0 only comes back after index 4.
	textureCount = 1;
	 
	Invoke("changeTexture",0.5f);

	}
	
	/// <summary>
	/// Shows the current frame, then advances and wraps after index 4. The list needs at least 5
	/// sprites, and any beyond index 4 are never shown.
	/// </summary>
	public void changeTexture(){
	transform.gameObject.GetComponent<SpriteRenderer> ().sprite = type4SpirteList[textureCount];
		
	if(textureCount<4){
		textureCount++;
		}else{
			textureCount = 0;
		}
	
	
	Invoke("changeTexture",0.5f);//calling recursively
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
}
