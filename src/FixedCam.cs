using UnityEngine;

/// <summary>
/// Camera that takes its target's position and rotation each frame.
/// </summary>
public class FixedCam : MonoBehaviour {
	public Transform target;

	void LateUpdate () {
		transform.position = target.position;
		transform.rotation = target.rotation;
	}
}
