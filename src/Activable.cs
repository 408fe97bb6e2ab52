/*
 * Tags scene or UI objects with a byte type and finds them by that type inside this object, inside
 * a given Canvas, or inside the first Canvas found in the scene. Each search includes inactive
 * children. SetActive toggles the object, asks every ScriptGUI in the scene to refresh, and
 * restarts this object's GUIAnim children.
 */
using UnityEngine;

public class Activable : MonoBehaviour {

	//Unique
	public byte type;
	

	//Character Type
	public Camera Camerasi;
	/// <summary>
	/// The camera is cached after the first lookup that finds one; while none is found, every read
	/// repeats the child search.
	/// </summary>
	public Camera cam{
		get{
			if(Camerasi!=null)
				return Camerasi;
			GameObject g = getactivableinchild((byte) Tips.Camera); //SLOW
			if (g!=null) {
				Camerasi= g.GetComponent<Camera>();
			}
			return Camerasi;
		}
		set{Camerasi=value;}
	}
	
	public void SetActive(bool val){
		gameObject.SetActive (val);
		foreach (ScriptGUI a in FindObjectsOfType<ScriptGUI>()) {
			a.refresh();		}
		foreach (GUIAnim a in gameObject.GetComponentsInChildren<GUIAnim>())
			a.restart ();
		}
	/// <summary>
	/// Returns the first match in hierarchy order, which can be this object itself, or null when
	/// nothing matches.
	/// </summary>
	public GameObject getactivableinchild(byte type)
	{
		foreach (Activable a in GetComponentsInChildren<Activable>(true)) {
			if(a.type==type)
				return a.gameObject;
		}
		return null;
	}
	public static Activable getactivableinchild(Canvas c,byte type)
	{
		foreach (Activable a in c.GetComponentsInChildren<Activable>(true)) {
			if(a.type==type)
				return a;
		}
		return null;
	}
	public static Activable GetActivable(byte type)
	{
		foreach (Activable a in FindObjectOfType<Canvas>().GetComponentsInChildren<Activable>(true)) {
			if(a.type==type)
				return a;
		}
		return null;
	}
}
