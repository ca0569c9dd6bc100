// Stand-in of the JCar car plug-in that the truck derives from: the gears, the wheel drive, the
// engine's rpm from the driven wheels, and the motor and steering handed to the wheel colliders.
using System;
using UnityEngine;

public enum JWheelType { Front, Back, All }

[Serializable]
public class WheelData {
	public WheelCollider col;
	/// <summary>Front or Back: which axle the wheel is on.</summary>
	public JWheelType axle;
}

public class JCar : MonoBehaviour {
	public JWheelType wheelDrive = JWheelType.Back;
	public WheelData[] wheels = new WheelData[0];
	/// <summary>The gear ratios; gear 0 is reverse.</summary>
	public float[] gears = { -4f, 4f, 2.5f, 1.8f, 1.3f, 1f };
	public int CurrentGear = 1;
	public float idleRPM = 800f;
	public float maxSteerAngle = 30f;

	/// <summary>The driven wheels' mean rpm through the current gear, never under idle.</summary>
	public float MotorRPM {
		get {
			float sum = 0;
			int count = 0;
			foreach (WheelData w in wheels) {
				if (!Driven(w)) continue;
				sum += w.col.rpm;
				count++;
			}
			float rpm = count == 0 ? 0 : Mathf.Abs(sum / count * gears[CurrentGear]);
			return Mathf.Max(rpm, idleRPM);
		}
	}

	bool Driven (WheelData w) {
		return wheelDrive == JWheelType.All || wheelDrive == w.axle;
	}

	public void ShiftUp () {
		if (CurrentGear < gears.Length - 1) CurrentGear++;
	}

	public void ShiftDown () {
		if (CurrentGear > 0) CurrentGear--;
	}

	/// <summary>Front wheels steer by steering times the largest angle; driven wheels get motor times the gear's ratio.</summary>
	public void HandleMotor (float steering, float motor) {
		foreach (WheelData w in wheels) {
			if (w.axle == JWheelType.Front) w.col.steerAngle = steering * maxSteerAngle;
			w.col.motorTorque = Driven(w) ? motor * gears[CurrentGear] : 0;
		}
	}
}
