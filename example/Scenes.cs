// The example plays the engine's part: each builder lays out in code the scene that the Unity
// scene would hold, with the fewest objects that the mode's scripts look up.
using System;
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
	public static GameObject Make(string name, Transform parent, params Type[] components)
	{
		var g = new GameObject(name, components);
		g.transform.SetParent(parent, false);
		return g;
	}

	public static T Ui<T>(string name, Transform parent) where T : Component =>
		Make(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>();

	/// <summary>A car: body, collider, controller, its CarObject and a painted body mesh whose
	/// materials are glass and body.</summary>
	public static GameObject Car(string name, float mass, float speed, float force, int price = 0, string package = null)
	{
		GameObject g = Make(name, null, typeof(Rigidbody), typeof(BoxCollider), typeof(VehicleController), typeof(CarObject));
		g.GetComponent<Rigidbody>().mass = mass;
		g.GetComponent<VehicleController>().maxSpeedForward = speed;
		g.GetComponent<VehicleController>().maxDriveForce = force;
		CarObject car = g.GetComponent<CarObject>();
		car.name = name;
		car.price = price;
		car.isAd = package != null;
		car.packagename = package;
		Make("body", g.transform, typeof(MeshRenderer), typeof(CarPaint)).GetComponent<MeshRenderer>().sharedMaterials =
			new[] { new Material("glass"), new Material("carbody") };
		return g;
	}

	/// <summary>The showroom: a preloaded Money text, the selector's texts and download button, three
	/// car prefabs (the first, a dearer one to buy, an advertised one) and the first on display; the
	/// stats sliders; panel 0 with a GUIAnim and a camera, panel 2 with two paint swatches; an
	/// auto-hiding banner, a wiggling and a turning element and the rate button.</summary>
	public static CarSelector Garage()
	{
		Transform canvas = Make("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
		Ui<Text>("Money", canvas).gameObject.AddComponent<Money>().preload = true;
		CarSelector selector = Make("CarSelector", null).AddComponent<CarSelector>();
		selector.carcost = Ui<Text>("carcost", canvas);
		selector.backtext = Ui<Text>("backtext", Make("back", canvas, typeof(RectTransform), typeof(Button)).transform);
		selector.downloadnow = Ui<Button>("download", canvas);
		selector.downloadnow.gameObject.SetActive(false);
		selector.cars = new[] { Car("car1", 1500, 60, 6500), Car("car2", 1200, 90, 9750, 5000), Car("car3", 2400, 120, 13000, 0, "com.studio.car3") }
			.Select(g => Engine.Prefab(g).GetComponent<HObject>()).ToArray();
		Object.Instantiate(selector.cars[0].gameObject).tag = "Player";

		CarSettingsGUI stats = Ui<CarSettingsGUI>("Stats", canvas);
		stats.mass = Ui<Slider>("mass", stats.transform);
		stats.speed = Ui<Slider>("speed", stats.transform);
		stats.acceleration = Ui<Slider>("acceleration", stats.transform);
		Activable menu = Ui<Activable>("Menu", canvas);
		Ui<GUIAnim>("Title", menu.transform);
		Ui<Activable>("MenuCamera", menu.transform).type = (byte)Tips.Camera;
		GameObject.Find("MenuCamera").AddComponent<Camera>();
		Activable paint = Ui<Activable>("Paint", canvas);
		paint.type = 2;
		Ui<PaintButton>("Red", paint.transform).gameObject.AddComponent<Image>().color = Color.red;
		Ui<PaintButton>("Blue", paint.transform).gameObject.AddComponent<Image>().color = new Color(0, 0, 1);
		paint.gameObject.SetActive(false);
		Ui<AutoDisable>("Banner", canvas).sure = 1;
		Ui<WiggleUI>("Wiggle", canvas);
		Ui<RotateButton>("Rotate", canvas);
		Ui<RateApp>("Rate", canvas).packagename = "com.studio.cars";
		return selector;
	}
}
