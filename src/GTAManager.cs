/*
 * Keeps one scene-wide manager that owns which HObject the player controls and which camera views
 * it. SetVehicle disables input on the previous object and enables its traffic components, then
 * reverses this for the new object. It also configures the follow camera, raises onchanged and
 * reapplies the camera mode. Fire1 steps the mode through the follow camera and each fixed
 * position the vehicle offers.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.CrossPlatformInput;

public class GTAManager:MonoBehaviour
{
	public HObject player;
	AutoCam cam;
	public FixedCam fixedcam;
	public static GTAManager instance;

	int mode;

	public delegate void changed(HObject obj);
	/// <summary>
	/// The empty delegate keeps the event non-null, so it can be raised with no subscribers.
	/// </summary>
	public event changed onchanged = delegate { };
	// Use this for initialization
	void Start()
	{
		instance = this;
		cam = FindObjectOfType<AutoCam>();
		if (!fixedcam)
		{
			fixedcam = FindObjectOfType<FixedCam>();
		}
		player = FindObjectOfType<PlayerObject>();
		if (!player)
		{
			player = FindObjectOfType<HObject>();
		}
		// Here player and obj are the same object, so the release steps run first and the
		// take-over steps then win.
		SetVehicle(player);
	}

	// Update is called once per frame
	void Update()
	{
		if (CrossPlatformInputManager.GetButtonDown("Fire1"))
		{
			++mode;
			changecam();
		}
	}

	public void SetVehicle(HObject obj)
	{
		// Hands the previous object back to traffic AI and navigation, and takes the new one from
		// them as it takes input.
		if (player)
		{
			player.tag = "Untagged";
			if (player.GetComponent<EVP.VehicleStandardInput>())
			{
				player.GetComponent<EVP.VehicleStandardInput>().setdisabled();
			}
			if (player.GetComponent<TSTrafficAI>())
			{
				player.GetComponent<TSTrafficAI>().enabled = true;
			}
			if (player.GetComponent<TSNavigation>())
			{
				player.GetComponent<TSNavigation>().enabled = true;
			}
		}
		// obj must be non-null, and cam must have been found in Start.
		if (obj.GetComponent<EVP.VehicleStandardInput>())
		{
			obj.GetComponent<EVP.VehicleStandardInput>().active = true;
		}
		if (obj.GetComponent<TSTrafficAI>())
		{
			obj.GetComponent<TSTrafficAI>().enabled = false;
		}
		if (obj.GetComponent<TSNavigation>())
		{
			obj.GetComponent<TSNavigation>().enabled = false;
		}

		var viewconfig = obj.GetComponent<EVP.VehicleViewConfig>();
		if (viewconfig!=null)
		{
			// Without a VehicleViewConfig, the camera uses a distance of 10 and a height of 3.5.
			cam.Distance = viewconfig.viewDistance;
			cam.followheight = viewconfig.viewHeight;
		}
		else
		{
			cam.Distance = 10;
			cam.followheight = 3.5f;
		}
		player = obj;
		cam.Target = player.transform;
		player.tag = "Player";
		onchanged(player);
		changecam();
	}
	/// <summary>
	/// Mode 0 is the follow camera, and mode n uses fixedpositions[n - 1]. A mode past the
	/// vehicle's list resets to 0. With two fixed positions, mode 3 becomes 0, and the loop ends
	/// because mode 0 always breaks. This also revalidates the kept mode after a vehicle change.
	/// </summary>
	public void changecam()
	{
		while (true)
		{
			if (mode == 0)
			{
				cam.gameObject.SetActive(true);
				fixedcam.gameObject.SetActive(false);
				break;
			}
			else if (player.GetComponent<EVP.VehicleViewConfig>() && mode - 1 < player.GetComponent<EVP.VehicleViewConfig>().fixedpositions.Length)
			{
				cam.gameObject.SetActive(false);
				fixedcam.gameObject.SetActive(true);
				fixedcam.target = player.GetComponent<EVP.VehicleViewConfig>().fixedpositions[mode - 1];
				break;
			}
			else
			{
				mode = 0;
			}
		}
	}
}
