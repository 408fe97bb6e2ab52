/*
 * Shows the UI panel that matches the controlled object: car for a CarObject, player for a
 * PlayerObject. It hides the previous panel whenever GTAManager raises onchanged.
 */
using UnityEngine;

public class GTAUIController:MonoBehaviour
{
	GTAManager manager;

	public Transform current;

	public Transform car;
	public Transform player;

	// Use this for initialization
	void Start()
	{
		manager = FindObjectOfType<GTAManager>();
		manager.onchanged += onplayerchanged;
	}

	public void onplayerchanged(HObject h)
	{
		if (current)
		{
			current.gameObject.SetActive(false);
		}
		if (h is CarObject)
		{
			current = car;
		}
		else if (h is PlayerObject)
		{
			current = player;
		}
		current.gameObject.SetActive(true);
	}
}
