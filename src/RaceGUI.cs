/*
 * Draws a minimap: the map image shifts with the player's scaled X/Z position, and one marker per
 * Enemy-tagged object, spawned at start, is placed relative to it each frame.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class RaceGUI : MonoBehaviour {

    struct Enemy
    {
        public Transform transform;
        public RectTransform maptransform;
    }

    public GameObject prefab;
    public Transform player;
    Enemy[] enemies;

    public float scalex = 0.1f;
    public float scaley = 0.1f;

    public Vector3 pos = Vector3.zero;
    public RectTransform map;

    public Vector2 delta;

    // Use this for initialization
    void Start()
    {
        GameObject[] obj = GameObject.FindGameObjectsWithTag("Enemy");
        enemies = new Enemy[obj.Length];
        for (int a = 0; a < obj.Length; a++)
        {
            enemies[a].transform = obj[a].transform;
            enemies[a].maptransform = Instantiate(prefab).GetComponent<RectTransform>();
            // Markers sit beside the map under the same parent, so they do not take on the map's
            // own offset.
            enemies[a].maptransform.parent = map.parent;
            enemies[a].maptransform.localScale = Vector3.one;
        }

        if (!player) player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        pos.x = player.position.x * scalex-delta.x;
        pos.y = player.position.z * scaley-delta.y;
        map.localPosition = pos;

        foreach (var enemy in enemies)
        {
            Vector3 a = Vector3.zero;
            a.x = enemy.transform.position.x * scalex-delta.x;
            a.y = enemy.transform.position.z * scaley-delta.y;
            // pos - a equals the player-to-enemy offset times the scales, with delta cancelling
            // out: player x 100, enemy x 120 and scale 0.1 put the marker at x -2.
            enemy.maptransform.localPosition = pos-a;
        }

    }
}
