/*
 * Drives the city scene through the engine and checks it from outside: a walker getting into and
 * out of a car, the cameras and HUD panels that follow control, the car's nitro, brake light and
 * reset, pay per distance driven, and the orbit camera's limits. Each test rebuilds the scene with
 * Engine.Reset and Scenes.City, either through Open or directly. Input goes in through
 * CrossPlatformInputManager. A button set before an Engine.Run lasts one frame, while axes stay
 * set until they are changed.
 */
using EVP;
using RootMotion.FinalIK;
using UnityEngine;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class CityTests
{
	/// <summary>
	/// Set by Open: the scene's manager, the walker found first, and the CarObject on the object
	/// named "car".
	/// </summary>
	GTAManager manager;
	PlayerObject walker;
	CarObject car;

	/// <summary>Builds the city; with getIn, the walker walks into the car's door trigger and gets in.</summary>
	void Open(bool getIn)
	{
		Engine.Reset();
		manager = Scenes.City();
		walker = Object.FindObjectOfType<PlayerObject>();
		car = GameObject.Find("car").GetComponent<CarObject>();
		Engine.Run(0.1f);
		if (!getIn)
			return;
		// Moving at 2 units a second for 1.5 seconds carries the walker 3 units along x, into the
		// car's door trigger. Zeroing the velocity keeps it there before dotrigger asks to get in.
		walker.GetComponent<Rigidbody>().velocity = new Vector3(2, 0, 0);
		Engine.Run(1.5f);
		walker.GetComponent<Rigidbody>().velocity = Vector3.zero;
		walker.dotrigger();
		Engine.Run(0.1f);
	}

	[Fact]
	public void ControlPassesBetweenWalkerAndCarsWithCamerasAndPanels()
	{
		Open(true);
		GTAUIController hud = Object.FindObjectOfType<GTAUIController>();
		AutoCam follow = Object.FindObjectOfType<AutoCam>();
		Assert.Same(car, manager.player);
		Assert.Equal(7, follow.Distance);
		Assert.True(hud.car.gameObject.activeSelf);
		Assert.False(hud.player.gameObject.activeSelf);

		FixedCam fixedcam = manager.fixedcam;
		// A press lasts only one frame, so it is set again before each run. Two presses swap the
		// follow camera for the fixed camera at the roof, and a third press brings the follow
		// camera back.
		CrossPlatformInputManager.SetButtonDown("Fire1");
		Engine.Run(0.1f);
		CrossPlatformInputManager.SetButtonDown("Fire1");
		Engine.Run(0.1f);
		Assert.False(follow.gameObject.activeSelf);
		Assert.Equal(GameObject.Find("roof").transform.position, fixedcam.transform.position);
		CrossPlatformInputManager.SetButtonDown("Fire1");
		Engine.Run(0.1f);
		Assert.True(follow.gameObject.activeSelf);
		Assert.False(fixedcam.gameObject.activeSelf);

		CarObject traffic = GameObject.Find("traffic").GetComponent<CarObject>();
		// Switching to the traffic car turns off its TSTrafficAI and TSNavigation and the old
		// car's standard input. Switching back turns the traffic components on again and leaves
		// the traffic car untagged.
		manager.SetVehicle(traffic);
		Assert.False(traffic.GetComponent<TSTrafficAI>().enabled || traffic.GetComponent<TSNavigation>().enabled);
		Assert.False(car.GetComponent<VehicleStandardInput>().active);
		manager.SetVehicle(car);
		Assert.True(traffic.GetComponent<TSTrafficAI>().enabled && traffic.GetComponent<TSNavigation>().enabled);
		Assert.Equal("Untagged", traffic.tag);
	}

	[Fact]
	public void WalkerGetsInPosedAndOutBesideTheCar()
	{
		// Calling dotrigger before the walker has reached the door trigger leaves the walker in
		// control.
		Open(false);
		walker.dotrigger();
		Assert.Same(walker, manager.player);

		Open(true);
		FullBodyBipedIK ik = Object.FindObjectOfType<FullBodyBipedIK>();
		Assert.False(walker.gameObject.activeSelf);
		Assert.Same(car.transform, ik.transform.parent);
		Assert.Equal(GameObject.Find("seat").transform.position, ik.transform.position);
		Assert.Equal(1, ik.references.rightHand.GetComponent<HandPoser>().weight);

		// Getting out gives control back to the walker, 0.75 units to the car's -x side. The IK
		// character returns to the walker at zero offset, with its body effector released.
		car.dotrigger();
		Engine.Run(0.1f);
		Assert.Same(walker, manager.player);
		Assert.True(walker.gameObject.activeSelf);
		Assert.False(walker.GetComponent<Rigidbody>().isKinematic);
		Assert.Same(walker.transform, ik.transform.parent);
		Assert.Equal(Vector3.zero, ik.transform.localPosition);
		Assert.Null(ik.solver.bodyEffector.target);
		Assert.Equal(car.transform.position - new Vector3(0.75f, 0, 0), walker.transform.position);

		// After one Fire1 press, choosing the car again still leaves the fixed camera off.
		CrossPlatformInputManager.SetButtonDown("Fire1");
		Engine.Run(0.02f);
		manager.SetVehicle(car);
		Assert.False(manager.fixedcam.gameObject.activeSelf);
	}

	[Fact]
	public void NitroBrakeLightAndResetWorkOnTheCar()
	{
		Open(true);
		VehicleController controller = car.GetComponent<VehicleController>();
		// Shift down raises nitro to 5 and shows the flame; Shift up sets nitro back to 1.
		CrossPlatformInputManager.SetButtonDown("Shift");
		Engine.Run(0.1f);
		Assert.Equal(5, controller.nitro);
		Assert.True(GameObject.Find("flame").activeSelf);
		CrossPlatformInputManager.SetButtonUp("Shift");
		Engine.Run(0.1f);
		Assert.Equal(1, controller.nitro);

		Transform light = GameObject.Find("backlight").transform.GetChild(0);
		// The brake light is still on 0.1 s after the brake is released, and off 0.6 s after.
		controller.brakeInput = 1;
		Engine.Run(0.1f);
		Assert.True(light.gameObject.activeSelf);
		controller.brakeInput = 0;
		Engine.Run(0.1f);
		Assert.True(light.gameObject.activeSelf);
		Engine.Run(0.5f);
		Assert.False(light.gameObject.activeSelf);

		// Reset on Fire2 keeps only the 90-degree yaw, lifts the car 1.6 units and stops it. The
		// 0.06 on x and z is the (3, 0, 3) velocity times the 0.02 s run.
		car.transform.rotation = Quaternion.Euler(20, 90, 10);
		car.GetComponent<Rigidbody>().velocity = new Vector3(3, 0, 3);
		Vector3 before = car.transform.position;
		CrossPlatformInputManager.SetButtonDown("Fire2");
		Engine.Run(0.02f);
		Assert.Equal(new Vector3(0, 90, 0), car.transform.eulerAngles);
		Assert.Equal(before + new Vector3(0.06f, 1.6f, 0.06f), car.transform.position);
		Assert.Equal(Vector3.zero, car.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void DrivingPaysPerDistanceIgnoringHeight()
	{
		Engine.Reset();
		Scenes.City();
		Engine.Run(0.02f);
		// In 2 seconds the car covers 50 units along z and climbs 20. The expected 10 rests on the
		// horizontal 50 alone.
		GameObject.Find("car").GetComponent<Rigidbody>().velocity = new Vector3(0, 10, 25);
		Engine.Run(2);
		Assert.Equal(10, Money.GetMoney());
	}

	[Fact]
	public void OrbitCameraTurnsAndZoomsWithinLimits()
	{
		Open(false);
		PlayerCamera orbit = Object.FindObjectOfType<PlayerCamera>();
		// The axes stay set across frames, so the camera turns and zooms for the whole 3 seconds
		// and ends at its limits: pitch 340 (that is, -20) and a distance of 5 from the walker.
		CrossPlatformInputManager.SetAxis("Mouse Y", 1);
		CrossPlatformInputManager.SetAxis("Mouse ScrollWheel", 1);
		Engine.Run(3);
		Assert.Equal(340, orbit.transform.eulerAngles.x, 2);
		Assert.Equal(5, Vector3.Distance(orbit.transform.position, walker.transform.position), 2);
	}
}
