using UnityEngine;

public class RemoveFarObject : MonoBehaviour {

    public Transform target;
    public int max = 150;


	// Use this for initialization
	void Start () {
        target = Game.player.transform;
}
	
	// Update is called once per frame
	void Update () {
        // Removed once farther than max units from the player, in any direction.
        if (Vector3.Distance(transform.position, target.position) > max) Destroy(gameObject);

    }
}
