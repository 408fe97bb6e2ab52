/*
 * Rotates this transform about its local Y axis at 30 degrees per second, times multiplier, while
 * the positive or negative key is held. The unscaled angle is tracked in value, and no further
 * turning is allowed once value passes maxValue (positive key) or minValue (negative key). With no
 * key held and animate set, it swings back and forth between those limits by itself.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class KepceUcu : MonoBehaviour {
	public Axis rotAxis;
	public float minValue;
	public float maxValue;
	float value=0;
	public bool animate=false;
	bool animIn;

	public KeyCode positive, negative;

	public int multiplier=1;

	public enum Axis  { X, Y, Z };

	private Vector3 getAxis(){
		switch (rotAxis) {
				case Axis.X:
						return Vector3.right;

				case Axis.Y:
						return Vector3.up;

				case Axis.Z:
						return Vector3.forward;
				default:
						return Vector3.up;
				}
	}
	private float getValue(Vector3 v){
		switch (rotAxis) {
		case Axis.X:
			return v.x;
			
		case Axis.Y:
			return v.y;
			
		case Axis.Z:
			return v.z;
		default:
			return v.y;
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		bool pos =CrossPlatformInputManager.GetKey (positive);
		bool neg =CrossPlatformInputManager.GetKey (negative);
		int direction = 0;
		// If both keys are held, the positive key wins.
		if (pos) {
				direction = 1;
		} else if (neg) {
				direction = -1;
		}

		if (direction != 0) {
			// The limit is tested before the step, so value can overshoot by one step, 0.6 degrees
			// at the default fixed rate of 50 Hz.
			if ((value > maxValue && pos)||(value < minValue && neg))
				{}else{
		float degisim = Time.fixedDeltaTime * 30*direction;
		transform.Rotate (Vector3.up, degisim*multiplier, Space.Self);
				value+=degisim;}}
		else if (animate) {
			float degisim=(animIn?1:-1)* Time.fixedDeltaTime * 30;
				transform.Rotate (Vector3.up, degisim*multiplier, Space.Self);
			value+=degisim;
			if(value<minValue)
			{
				animIn=true;
			}
			else if(value>maxValue)
			{
				animIn=false;
			}
		}
	}
}
