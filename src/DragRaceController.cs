/*
 * Runs the drag race screen. During a five-second countdown, holding the throttle button fills a
 * rev needle and drives the car's pre-race revving. Time spent with the needle inside the serit
 * band builds car.burnout. startgame then sets the shared DragCar.running flag. From then on,
 * Update maps gear progress to the needle and engine pitch, speed to the speedometer, and both
 * cars' X travel to progress sliders. upgear rewards shifts made while the needle is inside the
 * band.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DragRaceController : MonoBehaviour {
	public Image ibre,serit,speedometer;
	public Button bthrottle;
	public float throttle;
    public DragCar car;
    public DragCar enemy;
	public float roadlenght;
	public Slider scar,senemy;
	Vector3 startpos;
	public AutoDisable niceshift,greatshift;

	/// <summary>
	/// Zero revs maps to minrot and full revs to maxrot, interpolated linearly.
	/// </summary>
	public float maxrot=-173, minrot=70;
	// Use this for initialization
	void Start () {
		StartCoroutine(startgame());
		startpos=car.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (DragCar.running) {
			Vector3 ang = ibre.transform.eulerAngles;
			
			// devint is the fraction of the current gear's top speed reached. For example, 50 in a
			// gear topping at 100 gives 0.5: the needle eases toward about -51.5 degrees and the
			// pitch becomes 1.75.
			float devint = (car.carspeed+car.bspeed/300) / car.gearratios [car.currgear];
			ang.z=Mathf.LerpAngle(ang.z,minrot+devint*(maxrot-minrot),Time.deltaTime*2);
			car.engine.pitch=1+devint*1.5f;
			ibre.transform.eulerAngles=ang;
			
			ang=speedometer.transform.eulerAngles;
			// The dial starts at 80 degrees for 0 and turns -260 degrees per 360 km/h, so 180 km/h
			// gives -50.
			ang.z=80+car.carspeed/360*-260;
			speedometer.transform.eulerAngles=ang;

			// Both sliders show the fraction of roadlenght covered along X, measured from the
			// player's starting point.
			scar.value=(car.transform.position.x-startpos.x)/roadlenght;
			senemy.value=(enemy.transform.position.x-startpos.x)/roadlenght;
		} else {
			Vector3 ang = ibre.transform.eulerAngles;
			ang.z=minrot+throttle*(maxrot-minrot);
			ibre.transform.eulerAngles=ang;
            if (thdown)
            {
                throttle += 1 * Time.deltaTime;
                // throttle rises 1 per second and snaps back to 1 after passing 1.05.
                if (throttle > 1.05f)
                    throttle = 1;
                car.throttlewithbrake();
            }
            else
            {
                throttle = Mathf.Max(0, throttle - .35f * Time.deltaTime);
                car.donormal();
            }
			
			// dif is how far the needle sits past the band's start, offset by 89 degrees. The
			// needle counts as inside the band for 0 < dif < fillAmount*360; a fill of 0.06 gives
			// a 21.6 degree band.
			float dif=ibre.transform.localEulerAngles.z-89-serit.transform.localEulerAngles.z;
			
			if(dif<serit.fillAmount*360 && dif>0){
				car.burnout+=1*Time.deltaTime;
			}

            car.engine.pitch= 1+throttle*1.5f;
		}
	}
	IEnumerator startgame(){
		yield return new WaitForSeconds(5);
		car.brake=false;
		DragCar.running = true;
		// At the start the band moves to 154 degrees and narrows to 0.06 for shift timing.
		serit.rectTransform.eulerAngles = new Vector3 (0, 0, 154)
			;
		serit.fillAmount = 0.06f;
		Debug.Log("burnout: "+car.burnout);
		// More than 4 seconds in total inside the band during the countdown adds 2 at launch.
		if(car.burnout>4)
			car.carspeed+=2;
		bthrottle.gameObject.SetActive(false);
	}
	bool thdown;
	public void throttledown(){
		thdown=true;
	}
	public void throttleup(){
		thdown=false;
	}
	public void upgear(){
		if(!DragCar.running)
			return;
		if(car.gearcount<=car.currgear+1)
			return;
		car.currgear++;
		// Uses the same band test as the countdown: within 2.5 degrees of the band start gives a
		// great shift (+2), anywhere else in the band gives a nice shift (+0.5).
		float dif=ibre.transform.localEulerAngles.z-89-serit.transform.localEulerAngles.z;
		if(dif<serit.fillAmount*360 && dif>0){
			if(dif<2.5f)
			{
				greatshift.gameObject.SetActive(true);
				car.carspeed+=2;
			}
			else
			{
				niceshift.gameObject.SetActive(true);
				car.carspeed+=.5f;
			}
		}
		Debug.LogError(dif);
		// Each successful shift narrows the band by 0.06/gearcount. With 5 gears, 4 shifts leave
		// 0.012, about 4.3 degrees.
		serit.fillAmount-=.06f/car.gearcount;
	}
	public void downgear(){
		if(!DragCar.running)
			return;
		car.currgear=Mathf.Max(0,car.currgear-1);
	}
}
