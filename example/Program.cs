// The example: builds a mode's scene (Scenes), runs it through the engine stand-in, gives the
// player's inputs and prints what the scripts did. Usage: dotnet run --project example -- MODE
using System;
using UnityEngine;
using UnityEngine.UI;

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
		selector.next();
		Engine.Run(0.1f);
		Showroom(selector, "next");
		selector.ondownload();
		Engine.Run(0.1f);
		Showroom(selector, "download");
	}

	static void Showroom(CarSelector selector, string step)
	{
		HObject car = GameObject.FindGameObjectWithTag("Player").GetComponent<HObject>();
		Console.WriteLine($"{step}: showing {car.name} (bought: {car.bought}), money {GameObject.Find("Money").GetComponent<Text>().text}, " +
			$"button \"{selector.backtext.text}\" {Shown(selector.backtext.transform.parent)}, cost \"{selector.carcost.text}\" {Shown(selector.carcost)}, " +
			$"download {Shown(selector.downloadnow)}");
	}

	static string Shown(Component c) => c.gameObject.activeSelf ? "shown" : "hidden";
}
