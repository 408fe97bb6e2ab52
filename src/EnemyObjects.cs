/*
 * Asset holding the enemy prefabs that EnemySpawner instantiates.
 */
using UnityEngine;

public class EnemyObjects : ScriptableObject {
	public GameObject [] enemies;
}
