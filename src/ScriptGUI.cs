/*
 * Sets the base for GUI panels that reload shown values on demand through refresh.
 */
using UnityEngine;
public abstract class ScriptGUI:MonoBehaviour
{
	public abstract void refresh();
}
