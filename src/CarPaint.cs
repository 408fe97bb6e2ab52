/*
 * Finds the renderer's paint material once and sets its colour on request. The first material is
 * the default. With several materials, the last one whose name contains "body" wins; if none does,
 * the last one containing "paint" wins. SetColor runs the lookup itself if Start has not yet run.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class CarPaint:MonoBehaviour
{
	Material mat;
	bool initalized;

	// Use this for initialization
	void Start()
	{
		if (initalized)
			return;
		mat = GetComponent<MeshRenderer>().materials[0];
		if (GetComponent<MeshRenderer>().materials.Length > 1)
		{
			bool foundbody = false;
			foreach (var item in GetComponent<MeshRenderer>().materials)
			{
				if (item.name.ToLower().Contains("body"))
				{
					mat = item;
					foundbody = true;
				}
			}
			if (!foundbody)
			{
				foreach (var item in GetComponent<MeshRenderer>().materials)
				{
					if (item.name.ToLower().Contains("paint"))
					{
						mat = item;
					}
				}
			}
		}
		initalized = true;
	}
	public void SetColor(Color c)
	{
		if (!initalized)
		{
			Start();
		}
		mat.color = c;
	}
}
