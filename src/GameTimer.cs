using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Countdown shown in its Text; raises onfinished once when it reaches zero.
/// </summary>
public class GameTimer : MonoBehaviour {
	public float times;
	bool running;

	public delegate void finished();
	public event finished onfinished = delegate { };

	public void SetTimer (float seconds) {
		times = seconds;
		running = true;
		gameObject.SetActive (true);
	}

	void Update () {
		if (!running)
			return;
		times = Mathf.Max (0, times - Time.deltaTime);
		GetComponent<Text> ().text = ((int)times).ToString ();
		if (times <= 0) {
			running = false;
			onfinished ();
		}
	}
}
