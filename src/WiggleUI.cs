/*
 * Jitters the object around its starting local position with random x/y offsets and a random z
 * rotation. Start saves the resting position, and each new pose is added to it. Update and the
 * wiggle coroutine each draw a new pose every wigglerate seconds.
 */
using UnityEngine;
using System.Collections;

public class WiggleUI : MonoBehaviour {

    private Vector3 defpos;
    public float wigglerate = 0.15f;
    public float minpos = -15f;
    public float maxpos = 15f;
    public float minrot = -20f;
    public float maxrot = 20f;

    private Vector3 toadd = new Vector3();
    private float time;

	void Start () {
        defpos = gameObject.transform.localPosition;
    }
	
	public void Update () {
        // time starts at zero, so the first pose appears once Time.time exceeds wigglerate.
        if(Time.time - time > wigglerate) {
            toadd.Set(Random.Range(minpos, maxpos), Random.Range(minpos, maxpos), 0f);
            gameObject.transform.localPosition = defpos + toadd;
            gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, Random.Range(minrot, maxrot));
            time = Time.time;
        }
	}

    public IEnumerator wiggle() {
        toadd.Set(Random.Range(minpos, maxpos), Random.Range(minpos, maxpos), 0f);
        gameObject.transform.localPosition = defpos + toadd;
        gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, Random.Range(minrot, maxrot));
        yield return new WaitForSeconds(wigglerate);
        // Each pass starts a new coroutine instead of looping, so the posing repeats until
        // coroutines are stopped.
        StartCoroutine(wiggle());
    }
}
