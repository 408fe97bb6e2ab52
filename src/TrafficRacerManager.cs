using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the traffic race: spawns a traffic car ahead of the player every interval while fewer
/// than max are out, counts the near-miss bonus and ends the race once.
/// </summary>
public class TrafficRacerManager : MonoBehaviour {

    /// <summary>
    /// Traffic cars out, kept by the cars themselves.
    /// </summary>
    public static int enemyCount;
    public bool isRunning;

    public GameObject[] prefabs;
    public float[] lanes;
    public int max = 8;
    public float distance = 80;
    public float interval = 1;
    float next;
    public Text bonustext;
    public int bonus;

	void Start () {
        isRunning = true;
	}
	
	void Update () {
        if (isRunning && enemyCount < max && Time.time >= next)
        {
            next = Time.time + interval;
            GameObject g = Instantiate(prefabs[Random.Range(0, prefabs.Length)]);
            Vector3 pos = Game.player.transform.position + Vector3.forward * distance;
            pos.x = lanes[Random.Range(0, lanes.Length)];
            g.transform.position = pos;
        }
	}

    public void addbonus()
    {
        bonus++;
        bonustext.text = bonus.ToString();
    }

    /// <summary>
    /// Pays and saves the bonus and swaps activable 0 for 99, as TaxiManager does.
    /// </summary>
    public void gameover()
    {
        if (!isRunning)
            return;
        isRunning = false;
        Money.AddMoney(bonus);
        Money.Save();
        Activable.GetActivable(0).SetActive(false);
        Activable.GetActivable(99).SetActive(true);
    }
}
