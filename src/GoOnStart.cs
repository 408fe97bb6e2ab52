/*
 * On each scene load other than index 0, moves this object to the position and rotation of the
 * object named togo, if one exists; on scene 0 it destroys itself.
 */
using UnityEngine;

public class GoOnStart : MonoBehaviour {
	public string togo;
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnLevelWasLoaded(int level){
		if (level == 0) {
				Destroy (gameObject);
				return;
		}
				
		if (GameObject.Find (togo)) {
			transform.position = GameObject.Find (togo).transform.position;
			transform.rotation = GameObject.Find (togo).transform.rotation;
		}

	}
}
