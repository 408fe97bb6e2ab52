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

	/// <summary>A car prefab: body, collider, controller and its CarObject.</summary>
	public static GameObject Car(string name, int price = 0, string package = null)
	{
		GameObject g = Make(name, null, typeof(Rigidbody), typeof(BoxCollider), typeof(VehicleController), typeof(CarObject));
		CarObject car = g.GetComponent<CarObject>();
		car.name = name;
		car.price = price;
		car.isAd = package != null;
		car.packagename = package;
		return Engine.Prefab(g);
	}

	/// <summary>The showroom: a preloaded Money text, the selector's texts and download button, three
	/// car prefabs (the first, a dearer one to buy, an advertised one) and the first on display.</summary>
	public static CarSelector Garage()
	{
		Transform canvas = Make("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
		Ui<Text>("Money", canvas).gameObject.AddComponent<Money>().preload = true;
		CarSelector selector = Make("CarSelector", null).AddComponent<CarSelector>();
		selector.carcost = Ui<Text>("carcost", canvas);
		selector.backtext = Ui<Text>("backtext", Make("back", canvas, typeof(RectTransform), typeof(Button)).transform);
		selector.downloadnow = Ui<Button>("download", canvas);
		selector.downloadnow.gameObject.SetActive(false);
		selector.cars = new[] { Car("car1"), Car("car2", 5000), Car("car3", 0, "com.studio.car3") }
			.Select(g => g.GetComponent<HObject>()).ToArray();
		Object.Instantiate(selector.cars[0].gameObject).tag = "Player";
		return selector;
	}
}
