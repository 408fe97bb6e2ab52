/*
 * Shows the vehicle's rear lights while it reverses or brakes, reading input from the
 * VehicleController on a parent object. The first child is switched on at once, and every lens
 * flare fades toward full brightness; once the input stops, the flares fade out before the child
 * is switched off.
 */
using UnityEngine;
using EVP;

public class BackLight : MonoBehaviour
{

	Transform child;
	LensFlare[] flares;

	VehicleController cont;

	bool isactive;
	// Use this for initialization
	void Start()
	{
		child = transform.GetChild(0);
		// Passing true also finds flares on the child that is about to be deactivated.
		flares = GetComponentsInChildren<LensFlare>(true);
		child.gameObject.SetActive(false);
		isactive = false;
		cont = GetComponentInParent<VehicleController>();
	}

	// Update is called once per frame
	void Update()
	{
		if (cont.throttleInput < -0.1f || cont.brakeInput > 0.1f)
		{
			if (!isactive)
			{
				isactive = true;
				child.gameObject.SetActive(true);
			}
			foreach (var item in flares)
			{
				// A factor of Time.deltaTime * 10 eases brightness. At 60 fps (factor about 0.17),
				// a flare at 0 reaches about 0.17 after one frame.
				item.brightness = Mathf.Lerp(item.brightness, 1, Time.deltaTime * 10);
			}
		}
		else if (isactive)
		{
			foreach (var item in flares)
			{
				item.brightness = Mathf.Lerp(item.brightness, 0, Time.deltaTime * 10);
			}
			// This uses only the first flare as the fade gauge, so at least one flare must exist.
			if (flares[0].brightness < 0.05f)
			{
				child.gameObject.SetActive(false);
				isactive = false;
			}
		}
	}
}
