using UnityEngine;
using System.Collections;

public class DistanceMoney : MonoBehaviour {
	Vector3 position;

	// Use this for initialization
	void Start () {
		StartCoroutine (addmoney ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Every 2 s pays 0.2 per unit of horizontal distance moved, so 50 units give 10; height
	/// changes are ignored.
	/// </summary>
	public IEnumerator addmoney()
	{
		position = transform.position;
		yield return new WaitForSeconds (2);
		Vector3 npos = transform.position;
		position.y=npos.y=0;
		Money.AddMoney ((int)(Vector3.Distance (npos,position) * .2f));
		StartCoroutine (addmoney ());
	}
}
