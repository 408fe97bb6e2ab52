/*
 * Drives a car around the WaypointManager's looping nodes by setting the EVP controller's inputs
 * each frame and pushing its Rigidbody toward the current node with extra torque and impulse.
 */
using UnityEngine;

public class RaceCar : MonoBehaviour {

    EVP.VehicleController target;
    WaypointManager wm;
    Rigidbody rigid;
    int position=0;
    bool oneup = false;
    public float stability = 10000.3f;
    public float speed = 100f;

    // Use this for initialization
    void Start()
    {
        if (GetComponent<EVP.VehicleStandardInput>()) Destroy(GetComponent<EVP.VehicleStandardInput>());
        target = GetComponent<EVP.VehicleController>();
        wm = FindObjectOfType<WaypointManager>();
        rigid = GetComponent<Rigidbody>();

        target.maxDriveForce *= 2f;

    }

    // Update is called once per frame
    void Update()
    {
        // w1 is read before any early skip, so the distance test below measures the node held at
        // the start of the frame.
        WaypointManager.WayNode w1 = wm.waypoints[position];
        w1.g.GetComponent<MeshRenderer>().material.color = Color.red;
        Vector3 forward = wm.waypoints[position].pos - transform.position;
        float angle = Vector3.Angle(transform.forward, forward);

        // oneup permits one early skip, past a node more than 70 degrees off the heading, until a
        // node is reached.
        if (!oneup && angle > 70)
        {
            oneup = true;
            position = (position + 1) % wm.waypoints.Length;
            forward = wm.waypoints[position].pos - transform.position;
            angle = Vector3.Angle(transform.forward, forward);
        }

        Vector3 localTarget = transform.InverseTransformPoint(wm.waypoints[position].pos);
        // Sideways share of the direction, from -1 to 1: a node 5 right and 5 ahead gives 5/7.07,
        // about 0.71.
        float newSteer = localTarget.x / localTarget.magnitude;

        // Drag comes from the node's precomputed brake value.
        rigid.drag = wm.waypoints[position].brake;
        target.throttleInput = 1f - target.brakeInput;
        target.steerInput = newSteer;

        Vector3 torque = Vector3.Cross(transform.forward, forward);
        rigid.AddTorque(torque * angle * 10f);
        rigid.AddForce(forward * 2f, ForceMode.Impulse);

        // Within 10 units of the current waypoint, the car moves on to the next index, and from
        // the last to the first.
        if (Vector3.Distance(w1.pos, transform.position) < 10f)
        {
            oneup = false;
            position = (position + 1) % wm.waypoints.Length;
        }


    }
}
