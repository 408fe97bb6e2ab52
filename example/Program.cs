// The example: builds a mode's scene (Scenes), runs it through the engine stand-in, gives the
// player's inputs and prints what the scripts did. Usage: dotnet run --project example -- MODE
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	static readonly string[] modes = { "garage" };

	public static void Main(string[] args)
	{
		switch (args.Length > 0 ? args[0] : "")
		{
			case "garage": Garage(); break;
			default: Console.WriteLine("modes: " + string.Join(", ", modes)); break;
		}
	}

	static void Garage()
	{
		PlayerPrefs.SetInt("money", 3000);
		CarSelector selector = Scenes.Garage();
		Engine.Run(0.1f);
		Showroom(selector, "start");
		selector.next();
		Engine.Run(0.1f);
		Showroom(selector, "next");
		selector.onbackbutton();
		Engine.Run(0.1f);
		Showroom(selector, "buy with too little money");
		Money.AddMoney(4000);
		selector.next();
		selector.onbackbutton();
		Engine.Run(0.1f);
		Showroom(selector, "next, buy with enough");
		Console.WriteLine("saved money: " + PlayerPrefs.GetInt("money"));
		selector.next();
		Engine.Run(0.1f);
		Showroom(selector, "next");
		selector.ondownload();
		Engine.Run(0.1f);
		Showroom(selector, "download");

		Activable.GetActivable(0).SetActive(false);
		Activable.GetActivable(2).SetActive(true);
		Console.WriteLine("paint panel shown, menu hidden: " + Shown(Activable.GetActivable(2)) + ", " + Shown(Activable.GetActivable(0)));
		Material[] materials = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<MeshRenderer>().materials;
		foreach (string swatch in new[] { "Red", "Blue" })
		{
			GameObject.Find(swatch).GetComponent<PaintButton>().OnPointerClick(new PointerEventData());
			Console.WriteLine($"{swatch} swatch: {materials[1].name} {materials[1].color}, {materials[0].name} {materials[0].color}");
		}
		Activable.GetActivable(2).SetActive(false);
		Activable.GetActivable(0).SetActive(true);
		Transform title = GameObject.Find("Title").transform;
		for (int i = 0; i < 3; i++, Engine.Run(0.1f))
			Console.WriteLine($"menu shown, title scale {title.localScale}");
		Console.WriteLine("menu camera: " + Activable.GetActivable(0).cam.name);
		Transform banner = GameObject.Find("Banner").transform;
		Console.WriteLine("banner " + Shown(banner));
		Engine.Run(1);
		Console.WriteLine($"after 1 s: banner {Shown(banner)}, wiggle at {GameObject.Find("Wiggle").transform.localPosition}, " +
			$"turned to {GameObject.Find("Rotate").transform.localEulerAngles.z:F2}");
		GameObject.Find("Rate").GetComponent<RateApp>().OnPointerClick(new PointerEventData());
	}

	static void Showroom(CarSelector selector, string step)
	{
		HObject car = GameObject.FindGameObjectWithTag("Player").GetComponent<HObject>();
		CarSettingsGUI stats = Object.FindObjectOfType<CarSettingsGUI>();
		Console.WriteLine($"{step}: showing {car.name} (bought: {car.bought}), money {GameObject.Find("Money").GetComponent<Text>().text}, " +
			$"button \"{selector.backtext.text}\" {Shown(selector.backtext.transform.parent)}, cost \"{selector.carcost.text}\" {Shown(selector.carcost)}, " +
			$"download {Shown(selector.downloadnow)}; stats: mass {stats.mass.value:F2}, speed {stats.speed.value:F2}, drive force {stats.acceleration.value:F2}");
	}

	static string Shown(Component c) => c.gameObject.activeSelf ? "shown" : "hidden";
}
