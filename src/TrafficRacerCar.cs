/*
 * Moves a traffic car forward at a random speed, slows it to match what is ahead, and removes it
 * once it is more than 8 units behind the player on Z, keeping TrafficRacerManager.enemyCount in
 * step.
 */
using UnityEngine;

public class TrafficRacerCar : MonoBehaviour {

    [HideInInspector]
    public float speed = 30f;

    public float minSpeed = 20;
    public float maxSpeed = 35;

    public Transform target;
    RaycastHit hit = new RaycastHit();
    public bool kill = false;

	// Use this for initialization
	void Start () {
        target = Game.player.transform;
        speed = Random.Range(minSpeed, maxSpeed);
        TrafficRacerManager.enemyCount++;
	}
	
	// Update is called once per frame
	void Update () {
        transform.position += speed * Time.deltaTime * transform.forward;
        if (Physics.Raycast(transform.position, transform.forward, out hit, 10f))
        {
            TrafficRacerCar c;
            if (c = hit.collider.gameObject.GetComponent<TrafficRacerCar>())
            {
                // Eases to 1 below the car ahead; the rate factor 12 minus distance makes closer
                // hits react faster, 10 at 2 units and 2 at 10.
                speed = Mathf.Lerp(speed, Mathf.Max(0, c.speed - 1f), Time.deltaTime * (12 - hit.distance));
            }
            else if (hit.rigidbody)
            {
                speed = Mathf.Lerp(speed, Mathf.Max(0, hit.rigidbody.velocity.magnitude - 1f), Time.deltaTime * (12 - hit.distance));
            }
            
        }
	}

    void FixedUpdate()
    {
        if((transform.position - target.position).z < -8f)
        {
            Debug.Log(TrafficRacerManager.enemyCount);
            TrafficRacerManager.enemyCount--;
            Debug.Log(TrafficRacerManager.enemyCount);
            Destroy(gameObject);
            // Disabling stops further FixedUpdate calls, and so a second decrement, before the
            // deferred Destroy runs.
            enabled = false;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Speed stays 0 until a forward ray hit pulls it toward something ahead.
        speed = 0;

    }
}
