/*
 * Counts objects on layer layertag inside this trigger. bittimi is set whenever the count reaches
 * olmasıgereken.
 */
using UnityEngine;
using System.Collections.Generic;

public class KepceDizTrigger : MonoBehaviour {
	public int objectcount;
	[HideInInspector]
	public int olmasıgereken;
	[HideInInspector]
	public bool bittimi;
	public int layertag = 9;
	public List<GameObject> objs = new List<GameObject>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer==layertag)
		{
			objectcount++;
			bittimi=objectcount>=olmasıgereken;
			objs.Add(other.gameObject);
		}
	}
	void OnTriggerExit(Collider other)
	{
		// Only objects already listed in objs lower the count, so an exit without a matching entry
		// changes nothing.
		if(other.gameObject.layer==layertag&&objs.Contains(other.gameObject))
		{
			objs.Remove(other.gameObject);
			objectcount--;
			bittimi=objectcount>=olmasıgereken;
		}
	}
	/// <summary>
	/// Lets KepceDizController discount an object that the zone below also counts.
	/// </summary>
	public void removeObject(GameObject g)
	{
		objs.Remove(g);
		objectcount--;
		bittimi=objectcount>=olmasıgereken;
	}
}
