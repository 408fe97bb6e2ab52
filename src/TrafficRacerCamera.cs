using UnityEngine;

public class TrafficRacerCamera : MonoBehaviour {

    Transform target;
    public float zDelta = 5f;
    Vector3 temp = new Vector3();
    
	// Use this for initialization
	void Start () {
        target = Game.player.transform;
	}
	
	// Update is called once per frame
	void Update () {
        temp = transform.position;
        temp.z = Mathf.Lerp(temp.z, target.position.z - zDelta, Time.deltaTime*2f);
        // Camera z stays exactly zDelta behind the target. x and y are left as they are.
        temp.z = target.position.z - zDelta;
        transform.position = temp;
	}
}
