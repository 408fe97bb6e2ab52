/*
 * Drives an AI vehicle toward the object tagged Player by setting VehicleController inputs every
 * frame. yavassure counts up while speed is below 3 and back down otherwise. Once it passes 3, the
 * car reverses with opposite steering for 1.2 seconds, then resets both timers and charges again.
 */
using UnityEngine;
using EVP;

public class EnemyCar : MonoBehaviour {

	GameObject target;
	VehicleController vehicle;

	Rect cevre;

	
	enum arabadurum { daliyo = 3, gerivites = 4};
	arabadurum durum=arabadurum.daliyo;

	float yavassure=0;
	float gerisure=0;
	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag ("Player");
		vehicle = GetComponent<VehicleController>();
		if(!vehicle)
			Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 v=GetComponent<Rigidbody>().velocity;
		if(v.magnitude<3)
		{
			yavassure+=1*Time.deltaTime;
		}
		else if(yavassure>0){
			yavassure-=1*Time.deltaTime;
		}

		if(yavassure>3){
			durum=arabadurum.gerivites;
		}

		switch(durum)
			{
			case arabadurum.daliyo:
				Vector3 dirr=transform.InverseTransformPoint(target.transform.position);
				// x is the sideways share of the direction to the target in local space, from -1
				// to 1. It is used directly as steering, so a target straight ahead gives 0.
				float x=dirr.x/dirr.magnitude;
				vehicle.throttleInput=1;
				vehicle.steerInput=x;
				break;
			case arabadurum.gerivites:
				gerisure+=Time.deltaTime;
				if(gerisure>1.2f)
				{
					gerisure=yavassure=0;
					durum=arabadurum.daliyo;
					break;
				}
					dirr=transform.InverseTransformPoint(target.transform.position);
					 x=dirr.x/dirr.magnitude;
					vehicle.throttleInput=-1;
					vehicle.steerInput=-x;
					break;
			}

	}
}
