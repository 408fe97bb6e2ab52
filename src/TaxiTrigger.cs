using UnityEngine;

public class TaxiTrigger : MonoBehaviour {

    public GameObject adam;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Any collider pays out and spawns the next target, then removes this one.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        TaxiManager.instance.CreateTarget();
        Destroy(gameObject);
    }
}
