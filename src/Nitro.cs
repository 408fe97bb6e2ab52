/*
 * Pressing the Shift button sets the parent VehicleController's nitro to 5 and shows this object's
 * children; releasing it restores 1 and hides them.
 */
using UnityEngine;
using EVP;
using UnityStandardAssets.CrossPlatformInput;

public class Nitro : MonoBehaviour {
	VehicleController vc;
	// Use this for initialization
	void Start () {
		vc = GetComponentInParent<VehicleController> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (CrossPlatformInputManager.GetButtonDown ("Shift")) {
			enable();}
		else if (CrossPlatformInputManager.GetButtonUp ("Shift")) {
			disable();}
	}

	public void enable(){
		vc.nitro = 5;
		// Only direct children are toggled, not deeper descendants.
		foreach (Transform t in transform) {
			t.gameObject.SetActive (true);
				}
	}
	public void disable(){
		vc.nitro = 1;
		foreach (Transform t in transform) {
			t.gameObject.SetActive (false);
		}
	}
}
