/*
 * Runs a taxi loop: each CreateTarget call pays out from the GameTimer, spawns a passenger at a
 * random point under noktalar and restarts the timer from the distance, while an arrow over the
 * player points at it. The timer's finish event switches activable 0 off and 99 on.
 */
using UnityEngine;

public class TaxiManager : MonoBehaviour {

    GameObject player;
    public GameObject arrow;
    public Transform noktalar;
    public GameObject[] adamlar;

    public GameObject gameoverscene;

    public static TaxiManager instance;

    GameTimer timer;
    
    int tcount = 0, lastWaypoint = -1;
    
    Transform currtarget;



	// Use this for initialization
	void Start () {
        instance = this;
        player = GameObject.FindGameObjectWithTag("Player");
        timer = FindObjectOfType<GameTimer>();
        // Falls back to the first GameTimer under the Canvas, inactive ones included.
        if (!timer) timer = FindObjectOfType<Canvas>().GetComponentsInChildren<GameTimer>(true)[0];

        timer.onfinished += gameover;


        CreateTarget();
	}
	
	// Update is called once per frame
	void Update () {
        arrow.transform.position = player.transform.position + Vector3.up * 2;
        arrow.transform.LookAt(currtarget);
    }

    public void CreateTarget()
    {
        Money.AddMoney((int)timer.times);

        int r;
        Transform t;

        do
        {
            r = Random.Range(0, noktalar.childCount);
            t = noktalar.GetChild(r);
        } while (r == lastWaypoint && noktalar.childCount != 1);

        lastWaypoint = r;

        GameObject k = Instantiate(adamlar[Random.Range(0, adamlar.Length)]);

        if (tcount % 2 == 1) k.GetComponent<TaxiTrigger>().adam.SetActive(false);

        k.transform.position = t.position;

        float d = Vector3.Distance(player.transform.position, t.position);

        // Time allowed is distance over 10: a point 300 units away gives 30.
        timer.SetTimer(d / 10f);

        tcount++;

        currtarget = k.transform;

    }

    void gameover()
    {
        Activable.GetActivable(0).SetActive(false);
        Activable.GetActivable(99).SetActive(true);
    }
}
