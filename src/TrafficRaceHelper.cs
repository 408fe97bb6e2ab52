/*
 * Keeps the player car moving along world +Z while the race runs, torques it back toward +Z, pays
 * a bonus for passing close to Enemy objects at speed, and ends the game on hitting an Enemy or
 * Obstacle.
 */
using UnityEngine;

public class TrafficRaceHelper : MonoBehaviour {

    Rigidbody rigid;
    public float stability = 10.3f;
    public float speed = 2f;
    TrafficRacerManager manager;

    float raysize;
    RaycastHit hit;

	// Use this for initialization
	void Start () {
        rigid =  GetComponent<Rigidbody>();
        manager = FindObjectOfType<TrafficRacerManager>();

        Bounds b = new Bounds();

        foreach(MeshFilter m in GetComponentsInChildren<MeshFilter>())
        {
            b.Encapsulate(m.sharedMesh.bounds);
        }

        // Side rays reach the mesh bounds' width plus one unit.
        raysize = b.size.x + 1f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void FixedUpdate()
    {
        if (manager.isRunning)
        {
            Vector3 temp = rigid.velocity;
            temp.z = Mathf.Max(15f, temp.z);
            rigid.velocity = temp;
            // Heading after rotating by the spin rate scaled by stability over speed; its cross
            // with +Z gives torque back toward +Z. speed here still holds the previous step's
            // value.
            Vector3 vel = Quaternion.AngleAxis((rigid.angularVelocity.magnitude * Mathf.Rad2Deg * stability) / speed, rigid.angularVelocity) * transform.forward;
            Vector3 torque = Vector3.Cross(vel, new Vector3(0, 0, 1));
            // Forward speed times 5, floored at 100: 30 gives 150, 10 gives 100.
            speed = Mathf.Max(Vector3.Dot(rigid.velocity, transform.forward) * 5f,100);
            rigid.AddTorque(torque * speed * speed);
            
        }

        if(rigid.velocity.magnitude > 25f)
        {

            // Each fixed step with an Enemy beside the car adds one bonus per side.
            if (Physics.Raycast(transform.position, Vector3.right, out hit, raysize) && hit.transform.tag == "Enemy")
                manager.addbonus();

            if (Physics.Raycast(transform.position, -Vector3.right, out hit, raysize) && hit.transform.tag == "Enemy")
                manager.addbonus();
        }

    }

    void OnCollisionEnter(Collision c)
    {
        if (c.transform.tag == "Enemy" || c.transform.tag == "Obstacle") manager.gameover(); 
    }
}
