// The example: builds a mode's scene (Scenes), runs it through the engine stand-in, gives the
// player's inputs and prints what the scripts did. Usage: dotnet run --project example -- MODE
using System;
using System.Linq;
using EVP;
using RootMotion.FinalIK;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Lists the same names the switch in Main accepts; it is only read to print the list when no
	/// mode or an unknown mode is given.
	/// </summary>
	static readonly string[] modes = { "garage", "city", "drag", "chase", "race", "taxi", "traffic", "excavator", "levels", "editor" };

	public static void Main(string[] args)
	{
		// The first command-line argument picks the mode. A missing argument becomes an empty
		// string, which falls through to the default branch like any unknown word.
		switch (args.Length > 0 ? args[0] : "")
		{
			case "garage": Garage(); break;
			case "city": City(); break;
			case "drag": Drag(); break;
			case "chase": Chase(); break;
			case "race": Race(); break;
			case "taxi": Taxi(); break;
			case "traffic": Traffic(); break;
			case "excavator": Excavator(); break;
			case "levels": Levels(); break;
			case "editor": Editor(); break;
			default: Console.WriteLine("modes: " + string.Join(", ", modes)); break;
		}
	}

	/// <summary>
	/// Walks the showroom through browsing, a refused and an accepted purchase, a download,
	/// painting, the menu's animations and the rate button. After each input, Engine.Run advances
	/// 0.1 s so the scene's scripts update before Showroom prints.
	/// </summary>
	static void Garage()
	{
		// Seeds the saved "money" preference before the scene is built, so the first purchase
		// attempt works against 3000.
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
		// Adds 4000 to the held money: 3000 + 4000 = 7000, more than the 5000 price Scenes gives
		// car2, so the next buy attempt has enough.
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

		// Panels are reached through their Activable numbers: 0 is the menu and 2 is the paint
		// panel (Scenes sets type 2 on Paint). The menu is hidden before the swatches are clicked.
		Activable.GetActivable(0).SetActive(false);
		Activable.GetActivable(2).SetActive(true);
		Console.WriteLine("paint panel shown, menu hidden: " + Shown(Activable.GetActivable(2)) + ", " + Shown(Activable.GetActivable(0)));
		// The array is fetched once from the Player car's body. Scenes orders it glass then
		// carbody, so index 1 is the body and index 0 the glass, both printed after each swatch
		// click.
		Material[] materials = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<MeshRenderer>().materials;
		foreach (string swatch in new[] { "Red", "Blue" })
		{
			GameObject.Find(swatch).GetComponent<PaintButton>().OnPointerClick(new PointerEventData());
			Console.WriteLine($"{swatch} swatch: {materials[1].name} {materials[1].color}, {materials[0].name} {materials[0].color}");
		}
		Activable.GetActivable(2).SetActive(false);
		Activable.GetActivable(0).SetActive(true);
		Transform title = GameObject.Find("Title").transform;
		// Engine.Run sits in the iterator, so the first print comes before any time passes. Each
		// later print follows another 0.1 s, and a third run follows the last print, so 0.3 s pass
		// in all.
		for (int i = 0; i < 3; i++, Engine.Run(0.1f))
			Console.WriteLine($"menu shown, title scale {title.localScale}");
		Console.WriteLine("menu camera: " + Activable.GetActivable(0).cam.name);
		Transform banner = GameObject.Find("Banner").transform;
		Console.WriteLine("banner " + Shown(banner));
		// One second matches the sure = 1 that Scenes gives the banner, so the banner's state
		// before and after this run can be compared.
		Engine.Run(1);
		Console.WriteLine($"after 1 s: banner {Shown(banner)}, wiggle at {GameObject.Find("Wiggle").transform.localPosition}, " +
			$"turned to {GameObject.Find("Rotate").transform.localEulerAngles.z:F2}");
		GameObject.Find("Rate").GetComponent<RateApp>().OnPointerClick(new PointerEventData());
	}

	/// <summary>
	/// Drives the free-roam city: walk to the car, get in, use nitro, brakes and distance pay, tilt
	/// the car, take and leave a traffic car, then turn the orbit camera with the mouse axes.
	/// </summary>
	static void City()
	{
		GTAManager manager = Scenes.City();
		PlayerObject walker = Object.FindObjectOfType<PlayerObject>();
		CarObject car = GameObject.Find("car").GetComponent<CarObject>();
		GTAUIController hud = Object.FindObjectOfType<GTAUIController>();
		AutoCam follow = Object.FindObjectOfType<AutoCam>();
		FixedCam fixedcam = Object.FindObjectOfType<FixedCam>();
		FullBodyBipedIK ik = walker.GetComponentInChildren<FullBodyBipedIK>();
		Engine.Run(0.1f);
		// The printer reports who the manager controls, the two HUD panels, the walker and IK
		// character, and the camera. It shows the follow camera's target and distances when that
		// camera object is active, otherwise the fixed camera's position.
		Action<string> say = step => Console.WriteLine($"{step}: controlling {manager.player.name}, panels car {Shown(hud.car)} player {Shown(hud.player)}, " +
			$"walker {Shown(walker)} at {walker.transform.position}, character under {ik.transform.parent.name} at {ik.transform.position}, " +
			$"camera {(follow.gameObject.activeSelf ? $"follow {follow.Target.name} at {follow.Distance}/{follow.followheight}" : "fixed at " + fixedcam.transform.position)}");
		say("start");
		// Starting from x = -5, 2 units/s for 1.5 s brings the walker to about x = -2, next to the
		// car's door trigger at local x = -1.5. The velocity is then zeroed so the walker stays
		// there.
		walker.GetComponent<Rigidbody>().velocity = new Vector3(2, 0, 0);
		Engine.Run(1.5f);
		walker.GetComponent<Rigidbody>().velocity = Vector3.zero;
		say("walked to the door");
		walker.dotrigger();
		Engine.Run(0.1f);
		say("player panel button");
		Console.WriteLine($"seated: body on {ik.solver.bodyEffector.target.name}, left hand on {ik.references.leftHand.GetComponent<HandPoser>().poseRoot.name}");
		// Three separate presses, each followed by its own 0.1 s run, so each press is seen as a
		// fresh button-down and its effect is printed on its own.
		for (int i = 0; i < 3; i++)
		{
			CrossPlatformInputManager.SetButtonDown("Fire1");
			Engine.Run(0.1f);
			say("Fire1");
		}

		VehicleController controller = car.GetComponent<VehicleController>();
		// The first child of "nitro" is the "flame" object that Scenes creates hidden.
		Transform flame = GameObject.Find("nitro").transform.GetChild(0);
		CrossPlatformInputManager.SetButtonDown("Shift");
		Engine.Run(0.1f);
		Console.WriteLine($"Shift down: nitro {controller.nitro}, flame {Shown(flame)}");
		CrossPlatformInputManager.SetButtonUp("Shift");
		Engine.Run(0.1f);
		Console.WriteLine($"Shift up: nitro {controller.nitro}, flame {Shown(flame)}");
		Transform light = GameObject.Find("backlight").transform.GetChild(0);
		// Brake is held 0.2 s, then released. The two following 0.2 s runs show the light and
		// flare brightness at 0.2 s and 0.4 s after release.
		controller.brakeInput = 1;
		Engine.Run(0.2f);
		Console.WriteLine($"braking: light {Shown(light)}, flare {light.GetComponent<LensFlare>().brightness:F2}");
		controller.brakeInput = 0;
		for (int i = 0; i < 2; i++)
		{
			Engine.Run(0.2f);
			Console.WriteLine($"released: light {Shown(light)}, flare {light.GetComponent<LensFlare>().brightness:F2}");
		}

		// For example, at Time.time 5.3 the run lasts 2.02 - 1.3 = 0.72 s, ending at 6.02. At 4.02
		// it lasts 2.0 s, so the run is always positive and ends on a 0.02 + 2k mark.
		Engine.Run(2.02f - Time.time % 2); // DistanceMoney counts every 2 s from its Start at 0.02 s
		// At 25 units/s for 2 s, the car covers about 50 units along z during exactly one counting
		// interval.
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 25);
		Engine.Run(2);
		car.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Console.WriteLine($"drove 2 s at 25 to {car.transform.position}, DistanceMoney counted 2 s: money {GameObject.Find("Money").GetComponent<Text>().text}");
		// The car is tilted and given sideways speed, then Fire2 is pressed for a single 0.02 s
		// step, so the print shows the result of that one step.
		car.transform.rotation = Quaternion.Euler(20, 90, 10);
		car.GetComponent<Rigidbody>().velocity = new Vector3(3, 0, 3);
		CrossPlatformInputManager.SetButtonDown("Fire2");
		Engine.Run(0.02f);
		Console.WriteLine($"tilted, Fire2: car at {car.transform.position}, rotation {car.transform.eulerAngles}, velocity {car.GetComponent<Rigidbody>().velocity}");
		car.dotrigger();
		Engine.Run(0.1f);
		say("car panel button");

		CarObject traffic = GameObject.Find("traffic").GetComponent<CarObject>();
		// The traffic car is taken and then the walker is taken back. The AI and navigation flags
		// are printed after each switch to show how SetVehicle treats a vehicle it takes and one
		// it leaves.
		manager.SetVehicle(traffic);
		Console.WriteLine($"traffic car taken: its AI {traffic.GetComponent<TSTrafficAI>().enabled}, navigation {traffic.GetComponent<TSNavigation>().enabled}");
		manager.SetVehicle(walker);
		Console.WriteLine($"traffic car left: its AI {traffic.GetComponent<TSTrafficAI>().enabled}, navigation {traffic.GetComponent<TSNavigation>().enabled}");

		PlayerCamera orbit = Object.FindObjectOfType<PlayerCamera>();
		// The axes are left at these values for the whole 3 s run. The resulting angles and
		// distance are printed next to the camera's limits.
		CrossPlatformInputManager.SetAxis("Mouse X", 1);
		CrossPlatformInputManager.SetAxis("Mouse Y", -1);
		CrossPlatformInputManager.SetAxis("Mouse ScrollWheel", -1);
		Engine.Run(3);
		Console.WriteLine($"orbit camera, mouse moved: turned to {orbit.transform.eulerAngles}, {Vector3.Distance(orbit.transform.position, walker.transform.position):F2} from the walker (limits {orbit.maxVerticalAngle}, {orbit.maxDistance})");
	}

	static void Drag()
	{
		DragRaceController race = Scenes.Drag();
		DragCar car = race.car, bot = race.enemy;
		Engine.Run(0.1f);
		// Throttle is held across runs of 1, 1, 1, 1 and 0.9 s. With the earlier 0.1 s, the fifth
		// print lands 5.0 s after the scene started.
		race.throttledown();
		for (int i = 1; i <= 5; i++)
		{
			Engine.Run(i < 5 ? 1 : 0.9f);
			Console.WriteLine($"throttle held {i} s: throttle {race.throttle:F2}, rev {car.bspeed:F0}, burnout {car.burnout:F2}; bot rev {bot.bspeed:F0}; racing {DragCar.running}");
		}
		race.throttleup();
		// Steps at 0.02 s for at most 1000 frames (20 s), stopping as soon as either progress
		// slider reaches 1.
		for (int frame = 1; frame <= 1000 && race.senemy.value < 1 && race.scar.value < 1; frame++)
		{
			Engine.Run(0.02f);
			// The needle's angle relative to the band, offset by 89°. With the band at 60°, a
			// needle at 160° gives 160 - 89 - 60 = 11. The wide window is fillAmount × 360 = 0.2 ×
			// 360 = 72°, the narrow one 2.5°.
			float dif = race.ibre.transform.localEulerAngles.z - 89 - race.serit.transform.localEulerAngles.z;
			// The player shifts inside the green band once the gear is 70% through, waiting for the
			// band's start in odd gears.
			if (dif > 0 && dif < (car.currgear % 2 == 0 ? 2.5f : race.serit.fillAmount * 360) && car.currgear + 1 < car.gearcount &&
				car.carspeed >= 0.7f * car.gearratios[car.currgear])
			{
				float before = car.carspeed;
				race.upgear();
				// The shift's grade is read from whichever banner is active. Both banners are
				// hidden right after, so the next shift's grade is not confused with this one.
				Console.WriteLine($"upgear to {car.currgear + 1}: {(race.greatshift.gameObject.activeSelf ? "great" : race.niceshift.gameObject.activeSelf ? "nice" : "no")} shift, +{car.carspeed - before:F1} km/h");
				race.greatshift.gameObject.SetActive(false);
				race.niceshift.gameObject.SetActive(false);
			}
			// 50 frames of 0.02 s make one second of race time.
			if (frame % 50 == 0)
				Console.WriteLine($"{frame / 50} s: you {car.carspeed:F0} km/h gear {car.currgear + 1} at {race.scar.value:F2}, bot {bot.carspeed:F0} km/h gear {bot.currgear + 1} at {race.senemy.value:F2}, " +
					(race.scar.value >= race.senemy.value ? "you lead" : "bot leads"));
		}
		race.downgear();
		Console.WriteLine($"finish: you {race.scar.value:F2}, bot {race.senemy.value:F2}; downgear to {car.currgear + 1}");
	}

	static void Chase()
	{
		// The enemy prefabs are stored in GameSettings before the level loads, as a menu would do,
		// so the chase scene can spawn them.
		Scenes.ChooseEnemies();
		Engine.LoadLevel(1, Scenes.Chase);
		Engine.Run(0.1f);
		EnemyCar[] chasers = Object.FindObjectsOfType<EnemyCar>();
		Console.WriteLine($"spawned: {string.Join(", ", Array.ConvertAll(chasers, c => $"{c.name} at {c.transform.position}, input {(c.GetComponent<VehicleStandardInput>() ? "kept" : "removed")}"))}; " +
			$"stored enemies {(GameSettings.Get("enemies") == null ? "removed" : "kept")}, spawner {(GameObject.Find("EnemySpawner") ? "kept" : "gone")}");
		// The runs add up to 9.4 s after the first 0.1 s. The chasers' throttle and steering are
		// sampled at four points as they close in.
		foreach (float t in new[] { 0.9f, 2.5f, 1, 5 })
		{
			Engine.Run(t);
			Console.WriteLine($"{Time.time:F1} s: " + string.Join(", ", Array.ConvertAll(chasers, c =>
				$"{c.name} throttle {c.GetComponent<VehicleController>().throttleInput}, steer {c.GetComponent<VehicleController>().steerInput:F2}")));
		}
		Console.WriteLine("loading the chase with nothing stored:");
		// ChooseEnemies is not called again, so this load only sees whatever the first load left
		// under "enemies".
		Engine.LoadLevel(1, Scenes.Chase);
		Engine.Run(0.1f);
		Console.WriteLine($"spawner {(GameObject.Find("EnemySpawner") ? "kept" : "gone")}, chasers {Object.FindObjectsOfType<EnemyCar>().Length}");
	}

	static void Race()
	{
		RaceManager manager = Scenes.Race();
		// Only the player gets a velocity, set once. The AI cars move under their own scripts.
		GameObject.Find("player").GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 12);
		// Used to turn a tracker's progressDistance into a lap number. With progress 250 on a 200
		// circuit, 250 / 200 truncates to 1, so lap 2 is printed.
		float length = Object.FindObjectOfType<WaypointCircuit>().Length;
		for (int second = 1; second <= 20; second++)
		{
			Engine.Run(1);
			Console.WriteLine($"{second} s: lap {manager.t_Lap.text}, place {manager.t_pos.text}; " + string.Join("; ", Array.ConvertAll(
				Object.FindObjectsOfType<WaypointProgressTracker>(), t => $"{t.name} at {t.transform.position} place {t.pos} lap {(int)(t.progressDistance / length) + 1}" +
				(t.GetComponent<RaceCar>() ? $" drag {t.GetComponent<Rigidbody>().drag:F2}" : ""))) +
				$"; red nodes {Array.FindAll(Object.FindObjectsOfType<MeshRenderer>(), r => r.material.color.g == 0).Length}; map at {GameObject.Find("map").transform.localPosition}");
		}
	}

	static void Taxi()
	{
		Scenes.Taxi();
		Engine.Run(0.1f);
		GameTimer timer = Object.FindObjectOfType<GameTimer>();
		Rigidbody car = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
		Transform arrow = GameObject.Find("arrow").transform;
		Text money = GameObject.Find("Money").GetComponent<Text>();
		for (int i = 0; i < 3; i++)
		{
			// Looked up on every pass because each pickup is a different object.
			TaxiTrigger passenger = Object.FindObjectOfType<TaxiTrigger>();
			Vector3 way = passenger.transform.position - car.position;
			Console.WriteLine($"passenger at {passenger.transform.position} (shown: {passenger.adam.activeSelf}), {way.magnitude:F0} away: timer {timer.times:F1} s, " +
				$"arrow off by {Vector3.Angle(arrow.forward, passenger.transform.position - arrow.position):F1} degrees");
			// At 40 units/s, a passenger 150 away is reached in about 3.75 s of 0.02 s steps.
			car.velocity = way.normalized * 40;
			// Unity's overloaded bool turns false once the passenger object is destroyed, which
			// ends the loop.
			while (passenger)
				Engine.Run(0.02f);
			car.velocity = Vector3.zero;
			Console.WriteLine($"picked up at {car.position}: money {money.text}, timer {timer.times:F1} s");
		}
		// Numbers 0 and 99 are the HUD and game-over panels that Scenes.Hud creates.
		Activable hud = Activable.GetActivable(0), gameover = Activable.GetActivable(99);
		for (int i = 0; i < 3; i++)
		{
			Engine.Run(10);
			Console.WriteLine($"waiting: timer {timer.GetComponent<Text>().text}, HUD {Shown(hud)}, game over {Shown(gameover)}");
		}
	}

	static void Traffic()
	{
		TrafficRacerManager manager = Scenes.Traffic();
		Rigidbody player = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
		Transform camera = Object.FindObjectOfType<TrafficRacerCamera>().transform;
		player.velocity = new Vector3(0, 0, 10);
		// second == 1 guarantees the first pass even if isRunning starts false. After that, the
		// loop lasts while the manager reports the run still going.
		for (int second = 1; second == 1 || manager.isRunning; second++)
		{
			Engine.Run(1);
			Console.WriteLine($"{second} s: speed {player.velocity.z:F1}, traffic {TrafficRacerManager.enemyCount} ({Object.FindObjectsOfType<TrafficRacerCar>().Length} in the scene), " +
				$"bonus {manager.bonustext.text}, camera {player.position.z - camera.position.z:F1} behind, tree {(GameObject.Find("tree") ? "kept" : "removed")}");
			if (second == 2)
				player.velocity = new Vector3(0, 0, 40);
			// At 10 s the player is moved into the lane of a car more than 5 units ahead and sped
			// up to 50, so it closes in from behind.
			if (second == 10)
			{
				TrafficRacerCar ahead = Array.Find(Object.FindObjectsOfType<TrafficRacerCar>(), c => c.transform.position.z > player.position.z + 5);
				player.position = new Vector3(ahead.transform.position.x, 0, player.position.z);
				player.velocity = new Vector3(0, 0, 50);
				Console.WriteLine($"lane change behind the car at {ahead.transform.position}, speed 50");
			}
		}
		Console.WriteLine($"crash: running {manager.isRunning}, bonus {manager.bonus}, money {Money.GetMoney()} held, {PlayerPrefs.GetInt("money")} saved, " +
			$"HUD {Shown(Activable.GetActivable(0))}, game over {Shown(Activable.GetActivable(99))}");
	}

	static void Excavator()
	{
		Scenes.Excavator();
		Transform arm = GameObject.Find("arm").transform, bucket = GameObject.Find("bucket").transform;
		Engine.Run(0.1f);
		// Each key is held only for its run and released before the print: E for 1 s, then 2 s, Q
		// for 1 s, then 3 s, then E for 0.5 s, showing turning in both directions and the limits.
		foreach (var (key, seconds) in new[] { (KeyCode.E, 1f), (KeyCode.E, 2f), (KeyCode.Q, 1f), (KeyCode.Q, 3f), (KeyCode.E, 0.5f) })
		{
			CrossPlatformInputManager.SetKey(key, true);
			Engine.Run(seconds);
			CrossPlatformInputManager.SetKey(key, false);
			Console.WriteLine($"{key} held {seconds} s: arm turned to {arm.localEulerAngles.y:F1}, bucket swung to {bucket.localEulerAngles.y:F1}");
		}
		KepceDizTrigger[] rows = Object.FindObjectsOfType<KepceDizTrigger>();
		// Each step moves blocks A to C (0.6 units wide) to fixed positions. x = 5 is where Scenes
		// first puts them, so moving C there takes it out.
		foreach (var (step, moves) in new[] {
			("A in the lower row, C between both rows", new[] { ("A", new Vector3(-0.5f, 0, 0)), ("C", new Vector3(0, 0.5f, 0)) }),
			("C taken out", new[] { ("C", new Vector3(5, 0, 0)) }),
			("B in the lower row, C in the upper row", new[] { ("B", new Vector3(0.5f, 0, 0)), ("C", new Vector3(0, 1, 0)) }) })
		{
			Console.WriteLine(step + ":");
			foreach (var (block, to) in moves)
				GameObject.Find(block).transform.position = to;
			// Two 0.02 s steps, so the rows' triggers see the moved blocks before their counts are
			// printed.
			Engine.Run(0.04f);
			Console.WriteLine($"rows hold {rows[0].objectcount} of {rows[0].olmasıgereken} and {rows[1].objectcount} of {rows[1].olmasıgereken}");
		}
	}

	static void Levels()
	{
		Engine.LoadLevel(0, Scenes.LevelZero);
		Engine.Run(0.1f);
		GameObject.Find("Play").GetComponent<DontDestroyPlayer>().OnPointerClick(new PointerEventData());
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		// The cast uses Unity's overloaded conversion, true only when the car has a LevelHelper.
		Console.WriteLine($"level 0, play clicked: {car.name} carried (LevelHelper: {(bool)car.GetComponent<LevelHelper>()}); objects: {Objects()}");
		Engine.LoadLevel(1, Scenes.LevelOne);
		Engine.Run(0.1f);
		// car keeps the reference from level 0, so this line shows whether the carried object
		// survived the load and where it ended up.
		Console.WriteLine($"level 1: {car.name} {(car ? "still here" : "gone")} at {car.transform.position}, camera rig at {GameObject.Find("camera rig").transform.position}; objects: {Objects()}");
		Engine.LoadLevel(0, Scenes.LevelZero);
		Engine.Run(0.1f);
		Console.WriteLine($"level 0 again: carried car {(car ? "still here" : "gone")}; objects: {Objects()}");
	}

	/// <summary>
	/// Maps child transforms to null and filters them out, leaving only the names of root objects.
	/// </summary>
	static string Objects() => string.Join(", ", Array.ConvertAll(Object.FindObjectsOfType<Transform>(), t => t.parent == null ? t.name : null).Where(n => n != null));

	static void Editor()
	{
		Scenes.Workshop();
		DragCar car = Object.FindObjectOfType<DragCar>();
		// Calls the DragCar's context-menu item by name through reflection. Every wheel and
		// chassis field starts null, so the print shows what the command filled in.
		Scenes.InvokeMenu(car, "Otomatik Tekervs seç");
		Console.WriteLine($"Otomatik Tekervs seç: chassis {car.chassis.name}, wheels {car.fl.name} {car.fr.name} {car.rl.name} {car.rr.name}");
		GameObject building = GameObject.Find("building");
		Scenes.InvokeMenu(building.GetComponent<CombineMesh>(), "Combine");
		Mesh mesh = building.GetComponent<MeshFilter>().mesh;
		Console.WriteLine($"Combine: {mesh.vertices.Length} vertices, bounds {mesh.bounds}, parts {(GameObject.Find("part0") ? "shown" : "hidden")}, materials {string.Join(" ", building.GetComponent<MeshRenderer>().sharedMaterials.Select(m => m.name))}");
		Money money = Object.FindObjectOfType<Money>();
		Scenes.InvokeMenu(money, "Parayı Maxla");
		Console.WriteLine("Parayı Maxla: saved money " + PlayerPrefs.GetInt("money"));
		Scenes.InvokeMenu(money, "Parayı Minle");
		// The -1 default shows up when the "money" key is no longer stored.
		Console.WriteLine("Parayı Minle: saved money " + PlayerPrefs.GetInt("money", -1) + " (cleared)");
	}

	/// <summary>
	/// Prints the current Player car, whether it is bought, the Money text, the selector's button,
	/// cost and download states, and the three stats sliders.
	/// </summary>
	static void Showroom(CarSelector selector, string step)
	{
		HObject car = GameObject.FindGameObjectWithTag("Player").GetComponent<HObject>();
		CarSettingsGUI stats = Object.FindObjectOfType<CarSettingsGUI>();
		Console.WriteLine($"{step}: showing {car.name} (bought: {car.bought}), money {GameObject.Find("Money").GetComponent<Text>().text}, " +
			$"button \"{selector.backtext.text}\" {Shown(selector.backtext.transform.parent)}, cost \"{selector.carcost.text}\" {Shown(selector.carcost)}, " +
			$"download {Shown(selector.downloadnow)}; stats: mass {stats.mass.value:F2}, speed {stats.speed.value:F2}, drive force {stats.acceleration.value:F2}");
	}

	/// <summary>
	/// Uses activeSelf, the object's own flag, so an object whose parent is hidden still reads
	/// "shown".
	/// </summary>
	static string Shown(Component c) => c.gameObject.activeSelf ? "shown" : "hidden";
}
