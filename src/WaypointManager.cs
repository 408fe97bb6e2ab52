/*
 * Turns the child transforms into an array of nodes with marker copies, gives each inner node a
 * brake value from how sharply the path bends there, then removes the children.
 */
using UnityEngine;

public class WaypointManager : MonoBehaviour
{

    public struct WayNode
    {
        public Vector3 pos;
        public float angle;
        public float brake;
        public GameObject g;
    }

    public GameObject tocopy;
    public WayNode[] waypoints;
    // Use this for initialization
    void Start()
    {

        waypoints = new WayNode[transform.childCount];
        for (int a = 0; a < waypoints.Length; a++)
        {
            WayNode w = new WayNode();
            w.pos = transform.GetChild(a).position;
            waypoints[a] = w;
            GameObject g = Instantiate(tocopy);
            Destroy(g.GetComponent<Collider>());
            waypoints[a].g = g;
            g.transform.position = waypoints[a].pos;
        }

        // Node 0 and the last node are never computed and keep brake 0.
        for (int a = 1; a < waypoints.Length - 1; a++)
        {
            WayNode w = waypoints[a-1];
            WayNode w1 = waypoints[a];
            WayNode w2 = waypoints[a + 1];
            Vector3 forward = w1.pos - w.pos;
            // Turn angle per distance to the next node, times 15, then over 90: a 45-degree bend
            // with the next node 5 away gives 1.5, with it 30 away 0.25, which is zeroed below.
            float angle = Mathf.Abs(Vector3.Angle(forward, w2.pos - w1.pos)) / Vector3.Distance(w1.pos, w2.pos) * 15f;
            w1.brake =  angle/90f;

            if(w1.brake < 0.3f)
            {
                w1.brake = 0;
            }

            // WayNode is a struct, so the edited copy must be written back.
            waypoints[a] = w1;
        }

        foreach(Transform t in transform)
        {
            Destroy(t.gameObject);
        }
    }
}
