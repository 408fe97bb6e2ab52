using UnityEngine;

/// <summary>
/// Show animation of a UI element: grows its scale from zero to its rest scale over duration.
/// </summary>
public class GUIAnim : MonoBehaviour {
	public float duration = 0.3f;
	Vector3 restscale;
	float time = -1;

	void Awake () {
		restscale = transform.localScale;
	}

	public void restart () {
		time = 0;
		transform.localScale = Vector3.zero;
	}

	void Update () {
		if (time < 0)
			return;
		time += Time.deltaTime;
		transform.localScale = restscale * Mathf.Min (1, time / duration);
		if (time >= duration)
			time = -1;
	}
}
