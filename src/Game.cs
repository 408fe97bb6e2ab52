using UnityEngine;

public static class Game {
	/// <summary>
	/// The object tagged Player.
	/// </summary>
	public static GameObject player {
		get { return GameObject.FindGameObjectWithTag ("Player"); }
	}
}
