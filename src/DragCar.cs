/*
 * Simulates one car in a side-on drag race that moves along world X. Until the shared static
 * running flag is set, the car stays in place while throttlewithbrake and donormal build or bleed
 * bspeed. These are called by DragRaceController for the player, or by the car itself when botmu
 * is set. bspeed spins the rear wheels, shakes the chassis and, above 30, plays smoke and swings
 * the heading. Once running, speed grows by torque and is capped by the current gear's ratio. Bot
 * cars shift up on their own through a delayed coroutine that compares their X position with the
 * other car's.
 */
using UnityEngine;
using System.Collections;

public class DragCar : MonoBehaviour {
	public bool botmu;
	bool atcakmi;
	public Transform chassis;
	public Transform fl, fr, rl, rr;
	ParticleSystem prl, prr;
	public float torque;
	public float maxspeed;
	public int gearcount;
	public float [] gearratios;
	public int currgear;
	public AudioSource engine;
	Vector3 onpos, arkapos;
	[HideInInspector]
	public float burnout = 0;
	DragCar enemy;
	Vector3 temp;

	public float carspeed;
	public bool ondusur;
	public float bspeed;
	public bool brake=true;
	public bool onkaldir = true;
    public static bool running = false;
	float chassisrot;
	float tochassis;
	float drift;
	float currdrift;
	/// <summary>
	/// Set while the swing is heading toward a negative drift target.
	/// </summary>
	bool revdrift;

	void Start () {
		prl=rl.GetComponentInChildren<ParticleSystem> ();
		prr=rr.GetComponentInChildren<ParticleSystem> ();

		// Each ratio is the top speed of that gear, and the formula makes the last one equal
		// maxspeed. With maxspeed 300 and 5 gears, temprate is about 0.43 and the ratios come to
		// about 25.7, 68.6, 128.6, 205.7 and 300.
		float temprate = maxspeed / (gearcount * 20) / (gearcount+2);
		gearratios = new float[gearcount];
		for (int i = 0; i < gearratios.Length; i++) {
			gearratios[i]=(i+1)*20*temprate*(i+3);
		}
		engine = GetComponent<AudioSource> ();
		engine.loop = true;
		// The front-axle midpoint is the pivot for the pre-race heading swing; the rear midpoint
		// is recomputed later for lifting the nose.
		onpos = (fl.position + fr.position) / 2;
		arkapos = (rl.position + rr.position) / 2;
		// The integer overload gives a first swing target of 2 to 9 degrees.
		drift = Random.Range (2,10);
		// A bot keeps the last other DragCar found as its enemy, so with more than two cars the
		// choice depends on search order.
		if (botmu) {
			foreach(DragCar d in FindObjectsOfType<DragCar>())
			{
				if(d!=this)
					enemy=d;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
        if (running)
        {
            if (prl.isPlaying)
            {
                prl.Stop();
                prr.Stop();
            }
            float addspeed = torque;

            temp = chassis.localEulerAngles;
            temp.z = Mathf.LerpAngle(temp.z, 3f, Time.deltaTime);
            if (bspeed > 1)
            {
                // Shake amplitude is zero up to bspeed 30; at bspeed 180 it is 1 degree. bspeed
                // then decays toward -1, so the shake fades after launch.
                temp.x = Mathf.Max(0, (bspeed - 30) / 150) * Mathf.Sin(Time.time * 30);
                bspeed = Mathf.Lerp(bspeed, -1, Time.deltaTime * 2f);
            }
            else
            {
                temp.x = Mathf.LerpAngle(temp.x, 0, Time.deltaTime);
            }
            temp.y = Mathf.LerpAngle(temp.y, 0, Time.deltaTime);
            chassis.localEulerAngles = temp;

            // Acceleration is halved while below 70% of the next-lower gear's top speed. In gear 2
            // with the ratios above, that means under about 48.
            if (currgear > 0 && carspeed / gearratios[currgear - 1] < 0.7f)
            {
                addspeed /= 2;
                if (!botmu)
                {
                    Debug.Log("düsüktork");
                }
            }
            carspeed += addspeed * Time.deltaTime;
            // carspeed is treated as km/h; dividing by 3.6 gives metres per second for the move
            // along world X.
            float speed = carspeed / 3.6f;
            transform.Translate(speed * Time.deltaTime, 0, 0, Space.World);
            
            // A bot past 80% of its gear's top speed schedules one shift; atcakmi blocks further
            // scheduling until the coroutine clears it.
            if (botmu && (carspeed / gearratios[currgear] > 0.8f) & !atcakmi)
            {
                atcakmi = true;
                StartCoroutine(randomvitesat());
            }
            // At a gear's top speed with a higher gear left, the player's car is held 1 below it
            // until the player shifts.
            if (currgear + 1 < gearcount && carspeed >= gearratios[currgear])
            {
                if (botmu)
                {
                    if (!atcakmi)
                    {
                        atcakmi = true;
                        StartCoroutine(randomvitesat());
                    }
                }
                else
                    carspeed = gearratios[currgear] - 1;
            }
            // This clamp also covers top gear, where the check above does not apply.
            if (carspeed >= gearratios[currgear])
            {
                carspeed = gearratios[currgear] - 1;
            }
            
            // The rear wheels add the leftover bspeed, so just after launch they spin faster than
            // the fronts.
            rl.Rotate(0, 0, -carspeed - bspeed);
            rr.Rotate(0, 0, -carspeed - bspeed);
            fl.Rotate(0, 0, -carspeed);
            fr.Rotate(0, 0, -carspeed);
            
            // Yaw eases back to 0, undoing any pre-race swing.
            temp = transform.eulerAngles;
            temp.y = Mathf.LerpAngle(temp.y, 0, Time.deltaTime * 1f);
            transform.eulerAngles = temp;
            
			// At launch the nose lifts by pivoting about the rear axle, faster while the angle is
			// small. For example, at 5 degrees it lifts (25-5)/2 = 10 degrees per second. Past 20
			// degrees, ondusur lowers the nose back to about 1 degree.
			if(onkaldir)
			{
				arkapos = (rl.position + rr.position) / 2;
				transform.RotateAround(arkapos, Vector3.forward, (25-temp.z)*Time.deltaTime/2);
				if(temp.z>20)
				{
					onkaldir=false;
					ondusur=true;
				}
			}
			else if(ondusur)
			{
				arkapos = (rl.position + rr.position) / 2;
				transform.RotateAround(arkapos, Vector3.forward, (1-temp.z)*Time.deltaTime);
				if(temp.z<=1)
				{
					ondusur=false;
				}
			}
        }
        else
        {
			// Before the start a bot holds its own throttle every frame.
			if(botmu)
			{
				throttlewithbrake();
			}
            rl.Rotate(0, 0, -bspeed);
            rr.Rotate(0, 0, -bspeed);
            temp = chassis.localEulerAngles;
            temp.z = -chassisrot;
            temp.x = Mathf.Max(0, (bspeed - 30) / 150) * Mathf.Sin(Time.time * 30);
			// Above bspeed 30 the rear smoke plays and the car sways about the front-axle
			// midpoint.
			if(bspeed>30)
			{
				prl.Play();
				prr.Play();

				// The heading eases toward 2 past drift so it overshoots drift and flips the swing;
				// drift alternates between a positive and a negative random value.
				float cur=Mathf.Lerp(currdrift,drift+2*Mathf.Sign(drift),Time.deltaTime*3);

				transform.RotateAround(onpos, Vector3.up, cur-currdrift);
				currdrift=cur;
				if(currdrift>=drift && !revdrift)
				{
					drift= Random.Range (2,10)*-1;
					revdrift=true;
				}
				else if(drift>=currdrift && revdrift)
				{
					drift=Random.Range (2,10);
					revdrift=false;
				}
			}
			else if(prl.isPlaying)
			{
				prl.Stop();
				prr.Stop();
			}
            chassis.localEulerAngles = temp;
        }
	}
    /// <summary>
    /// bspeed rises 30 per second, reaching the smoke threshold after 1 second of holding and the
    /// cap of 300 after 10 seconds.
    /// </summary>
    public void throttlewithbrake()
    {
        bspeed += 30 * Time.deltaTime;
        bspeed = Mathf.Min(300, bspeed);
		chassisrot = Mathf.Lerp(chassisrot, 2, Time.deltaTime * 5);
        tochassis = chassisrot;
    }
    /// <summary>
    /// Each call keeps 14/15 of bspeed, so the decay depends on call rate: after 60 calls about
    /// 1.6% remains. chassisrot eases toward minus half itself only while above 0.1.
    /// </summary>
    public void donormal()
    {
        if (chassisrot > .1f)
        {
			chassisrot = Mathf.Lerp(chassisrot, -chassisrot / 2, Time.deltaTime * 3);
        }
        bspeed = Mathf.Max(0, bspeed - bspeed / 15);
    }
	/// <summary>
	/// Editor menu command that fills the five transforms by searching descendants for these name
	/// fragments, ignoring case.
	/// </summary>
	[ContextMenu("Otomatik Tekervs seç")]
	void otoSec(){
		chassis=buliçinde(transform,"carBody");
		fl=buliçinde(transform,"FrontL");
		fr=buliçinde(transform,"FrontR");
		rl=buliçinde(transform,"BackL");
		rr=buliçinde(transform,"BackR");
	}
	/// <summary>
	/// Depth-first: each child is tested before its own descendants, and the first match in that
	/// order wins. Returns null if nothing matches.
	/// </summary>
	Transform buliçinde(Transform ana,string ismi){
		foreach (Transform t in ana) {
			if(t.name.ToUpper().Contains(ismi.ToUpper()))
			{
				return t;
			}
			Transform found=buliçinde(t,ismi);
			if(found!=null)
				return found;
		}
		return null;
	}
	/// <summary>
	/// After a random 0.05 to 0.6 s delay, the bot moves up a gear and may gain speed based on
	/// distance, which is positive when the enemy is ahead. At distance 0, a roll of 8 or 9 gives
	/// +2, 3 to 7 gives +0.5, and 0 to 2 gives nothing.
	/// </summary>
	IEnumerator randomvitesat(){
		yield return new WaitForSeconds(Random.Range(.05f,.6f));
		currgear++;
		// Leaving here skips clearing atcakmi, so a bot already in top gear schedules no further
		// shifts.
		if(currgear>=gearcount){
			currgear=gearcount-1;
			yield break;
		}else{
			float distance=enemy.transform.position.x-transform.position.x;
			float rnd=Random.Range(0,10);
			
			if(rnd>(7-distance*2))
			{
				carspeed+=2f;
			}
			else if(rnd>(2+distance))
			{
				carspeed+=.5f;
			}
			else
			{
				// The two checks are independent: an enemy more than 8 ahead gives both bonuses,
				// +2.5 in total.
				if(enemy.transform.position.x-transform.position.x>8){
					carspeed+=2f;
				}
				if(enemy.transform.position.x-transform.position.x>3){
					carspeed+=.5f;
				}
			}
			currgear=Mathf.Min(currgear,gearcount-1);
		}
		atcakmi=false;
	}
		
}
