/*
 * Each time the object is enabled, it waits sure seconds and then deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class AutoDisable : MonoBehaviour {
	public float sure=0;

	void OnEnable () {
		StartCoroutine (sil ());
	}
	IEnumerator sil(){
		yield return new WaitForSeconds (sure);
		gameObject.SetActive (false);
	}
}
