using UnityEngine;

public class JDisplayDrive : MonoBehaviour {
	public JCar car;
	float reading;
	public float factor=51f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		int c = 0;
		// Maps Front to 0, All to 1 and Back to 2, so the All reading sits between the other two.
		switch (car.wheelDrive){
		case JWheelType.Front:
			c =0;
			break;	
		case JWheelType.Back:
			c = 2;
			break;
		case JWheelType.All:
			c = 1;
			break;
		}
		// Moves 20% toward the target each frame. For Back the target is 102°, and the first frame
		// reaches 20.4°.
		reading = 0.8f*reading + 0.2f * c*factor;
		transform.localRotation = Quaternion.Euler(reading,0,0);
	}
}
