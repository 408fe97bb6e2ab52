/*
 * Spawns each prefab from the EnemyObjects stored under "enemies" in GameSettings and makes it an
 * AI car. It then removes that entry and destroys the spawner.
 */
using UnityEngine;
using EVP;

public class EnemySpawner : MonoBehaviour {

	// Use this for initialization
	void Start () {
		EnemyObjects eo = GameSettings.Get ("enemies") as EnemyObjects;
		if (eo != null) {
						for (int i=0; i<eo.enemies.Length; i++) {
								GameObject g = Instantiate (eo.enemies [i]);
								g.AddComponent<EnemyCar>();
								if(g.GetComponent<VehicleStandardInput>())
									Destroy(g.GetComponent<VehicleStandardInput>());
						// Enemy i is placed at child i, so the spawner needs at least as many
						// children as there are prefabs.
						g.transform.position=transform.GetChild(i).position;
					}
			GameSettings.Remove("enemies");
				} else {
						Debug.LogError ("enemy bulunamadı");
				}
		Destroy (this.gameObject);
	}
}
