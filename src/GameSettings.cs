using System.Collections.Generic;

/// <summary>
/// Values kept by name for the whole run, so that one scene can hand them to the next.
/// </summary>
public static class GameSettings {
	static Dictionary<string, object> values = new Dictionary<string, object> ();

	public static void Set (string key, object value) {
		values [key] = value;
	}
	/// <summary>
	/// Null when nothing is stored under key.
	/// </summary>
	public static object Get (string key) {
		object value;
		return values.TryGetValue (key, out value) ? value : null;
	}
	public static void Remove (string key) {
		values.Remove (key);
	}
}
