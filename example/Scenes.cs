// The example plays the engine's part: each builder lays out in code the scene that the Unity
// scene would hold, with the fewest objects that the mode's scripts look up.
using System;
using System.Linq;
using System.Reflection;
using EVP;
using RootMotion.Demos;
using RootMotion.FinalIK;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Utility;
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

	/// <summary>The free-roam city: the HUD with a car and a player panel, the manager, the follow and
	/// fixed cameras, a non-preload Money, the walking player with its IK character and an orbit
	/// camera, the player's car (door trigger, input, view config with two fixed positions, seats,
	/// nitro, brake light, distance pay) and a traffic car.</summary>
	public static GTAManager City()
	{
		Transform canvas = Make("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
		Ui<Text>("Money", canvas).gameObject.AddComponent<Money>();
		GTAUIController ui = Ui<GTAUIController>("HUD", canvas);
		ui.car = Ui<Button>("CarPanel", canvas).transform;
		ui.player = Ui<Button>("PlayerPanel", canvas).transform;
		ui.car.gameObject.SetActive(false);
		ui.player.gameObject.SetActive(false);
		GTAManager manager = Make("GTAManager", null).AddComponent<GTAManager>();
		Make("FollowCamera", null, typeof(Camera), typeof(AutoCam));
		Make("FixedCamera", null, typeof(Camera), typeof(FixedCam));

		GameObject walker = Make("Player", null, typeof(Rigidbody), typeof(BoxCollider), typeof(PlayerObject));
		walker.GetComponent<PlayerObject>().name = "walker";
		walker.transform.position = new Vector3(-5, 0, 0);
		walker.GetComponent<BoxCollider>().size = new Vector3(0.5f, 2, 0.5f);
		FullBodyBipedIK ik = Make("character", walker.transform, typeof(FullBodyBipedIK), typeof(CharacterAnimationBase)).GetComponent<FullBodyBipedIK>();
		ik.references.leftHand = Make("lefthand", ik.transform, typeof(HandPoser)).transform;
		ik.references.rightHand = Make("righthand", ik.transform, typeof(HandPoser)).transform;
		Make("OrbitCamera", null, typeof(Camera), typeof(PlayerCamera)).GetComponent<PlayerCamera>().target = walker.transform;

		GameObject car = Car("car", 1500, 60, 6500);
		car.GetComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
		Make("door", car.transform, typeof(BoxCollider)).transform.localPosition = new Vector3(-1.5f, 0, 0);
		car.GetComponentsInChildren<BoxCollider>()[1].isTrigger = true;
		car.AddComponent<VehicleStandardInput>().active = false;
		VehicleViewConfig view = car.AddComponent<VehicleViewConfig>();
		view.viewDistance = 7;
		view.viewHeight = 2.5f;
		view.fixedpositions = new[] { Make("hood", car.transform).transform, Make("roof", car.transform).transform };
		view.fixedpositions[0].localPosition = new Vector3(0, 1, 1.5f);
		view.fixedpositions[1].localPosition = new Vector3(0, 3, -2);
		PlayerPoser poser = car.AddComponent<PlayerPoser>();
		poser.body = Make("seat", car.transform).transform;
		poser.body.localPosition = new Vector3(-0.4f, 0.3f, 0);
		poser.leftfoot = Make("leftpedal", poser.body).transform;
		poser.rightfoot = Make("rightpedal", poser.body).transform;
		poser.lefthand = Make("wheelleft", poser.body).transform;
		poser.righthand = Make("wheelright", poser.body).transform;
		Transform nitro = Make("nitro", car.transform, typeof(Nitro)).transform;
		Make("flame", nitro).SetActive(false);
		Make("smoke", nitro).SetActive(false);
		Make("light", Make("backlight", car.transform, typeof(BackLight)).transform, typeof(LensFlare));
		car.AddComponent<DistanceMoney>();

		GameObject traffic = Car("traffic", 1200, 50, 5000);
		traffic.transform.position = new Vector3(20, 0, 0);
		traffic.AddComponent<TSTrafficAI>();
		traffic.AddComponent<TSNavigation>();
		return manager;
	}

	/// <summary>A drag car: children carBody and four wheels (the rear ones with tyre smoke), and
	/// engine sound.</summary>
	public static DragCar Dragster(string name, float z, bool bot)
	{
		DragCar car = Make(name, null, typeof(AudioSource), typeof(DragCar)).GetComponent<DragCar>();
		car.transform.position = new Vector3(0, 0, z);
		car.botmu = bot;
		car.torque = 25;
		car.maxspeed = 300;
		car.gearcount = 5;
		car.chassis = Make("carBody", car.transform).transform;
		Func<string, float, float, Transform> wheel = (wheelname, x, z) =>
		{
			Transform t = Make(wheelname, car.transform).transform;
			t.localPosition = new Vector3(x, 0, z);
			return t;
		};
		car.fl = wheel("FrontL", 1.3f, 0.8f);
		car.fr = wheel("FrontR", 1.3f, -0.8f);
		car.rl = wheel("BackL", -1.3f, 0.8f);
		car.rr = wheel("BackR", -1.3f, -0.8f);
		Make("smoke", car.rl, typeof(ParticleSystem));
		Make("smoke", car.rr, typeof(ParticleSystem));
		return car;
	}

	/// <summary>The drag strip: the player's car and a bot, the rev needle with its green band, the
	/// speedometer, the throttle button, two progress sliders and the two shift banners.</summary>
	public static DragRaceController Drag()
	{
		Transform canvas = Make("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
		DragRaceController race = Make("DragRace", null).AddComponent<DragRaceController>();
		race.car = Dragster("you", 0, false);
		race.enemy = Dragster("bot", 4, true);
		race.roadlenght = 400;
		race.ibre = Ui<Image>("needle", canvas);
		race.serit = Ui<Image>("band", canvas);
		race.serit.transform.localEulerAngles = new Vector3(0, 0, 60);
		race.serit.fillAmount = 0.2f;
		race.speedometer = Ui<Image>("speedometer", canvas);
		race.bthrottle = Ui<Button>("throttle", canvas);
		race.scar = Ui<Slider>("you", canvas);
		race.senemy = Ui<Slider>("bot", canvas);
		race.niceshift = Ui<AutoDisable>("nice", canvas);
		race.greatshift = Ui<AutoDisable>("great", canvas);
		race.niceshift.sure = race.greatshift.sure = 1;
		race.niceshift.gameObject.SetActive(false);
		race.greatshift.gameObject.SetActive(false);
		return race;
	}

	/// <summary>The menu's part of the chase: two enemy car prefabs stored under "enemies".</summary>
	public static void ChooseEnemies()
	{
		EnemyObjects chosen = ScriptableObject.CreateInstance<EnemyObjects>();
		chosen.enemies = new[] { "enemy1", "enemy2" }.Select(name =>
		{
			GameObject car = Car(name, 1500, 60, 6500);
			car.AddComponent<VehicleStandardInput>();
			return Engine.Prefab(car);
		}).ToArray();
		GameSettings.Set("enemies", chosen);
	}

	/// <summary>The chase: the player's car ahead and an enemy spawner with two spawn points.</summary>
	public static void Chase()
	{
		GameObject player = Car("player", 1500, 60, 6500);
		player.tag = "Player";
		player.transform.position = new Vector3(10, 0, 30);
		Transform spawner = Make("EnemySpawner", null, typeof(EnemySpawner)).transform;
		Make("spawn1", spawner).transform.position = new Vector3(-5, 0, 0);
		Make("spawn2", spawner).transform.position = new Vector3(5, 0, 0);
	}

	/// <summary>The circuit: waypoints with a hairpin at the second-to-last node and their marker, the
	/// same points as a WaypointCircuit, the player's car, two AI cars, the race manager with its
	/// texts and the minimap.</summary>
	public static RaceManager Race()
	{
		Vector3[] track = { new Vector3(0, 0, 0), new Vector3(0, 0, 40), new Vector3(20, 0, 20), new Vector3(20, 0, 40), new Vector3(0, 0, -40) };
		WaypointManager waypoints = Make("Waypoints", null).AddComponent<WaypointManager>();
		WaypointCircuit circuit = Make("Circuit", null).AddComponent<WaypointCircuit>();
		foreach (Vector3 point in track)
		{
			Make("node", waypoints.transform).transform.position = point;
			Make("node", circuit.transform).transform.position = point;
		}
		waypoints.tocopy = Engine.Prefab(Make("marker", null, typeof(MeshRenderer), typeof(BoxCollider)));
		waypoints.tocopy.GetComponent<MeshRenderer>().sharedMaterials = new[] { new Material("marker") };

		GameObject player = Make("player", null, typeof(Rigidbody), typeof(WaypointProgressTracker));
		player.tag = "Player";
		player.transform.position = new Vector3(-5, 0, 0);
		for (int i = 1; i <= 2; i++)
		{
			GameObject ai = Make("ai" + i, null, typeof(Rigidbody), typeof(VehicleController), typeof(VehicleStandardInput), typeof(WaypointProgressTracker), typeof(RaceCar));
			ai.tag = "Enemy";
			ai.GetComponent<Rigidbody>().mass = 50;
			ai.transform.position = new Vector3(i * 5, 0, -10 * i);
		}

		Transform canvas = Make("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
		RaceManager manager = Make("RaceManager", null).AddComponent<RaceManager>();
		manager.maxlaps = 3;
		manager.t_Lap = Ui<Text>("lap", canvas);
		manager.t_pos = Ui<Text>("place", canvas);
		RaceGUI map = Make("Minimap", null).AddComponent<RaceGUI>();
		map.map = Make("map", Make("mapframe", canvas, typeof(RectTransform)).transform, typeof(RectTransform)).GetComponent<RectTransform>();
		map.prefab = Engine.Prefab(Make("dot", null, typeof(RectTransform), typeof(Image)));
		return manager;
	}

	/// <summary>A box mesh of the given size, centred on its object.</summary>
	public static Mesh Box(Vector3 size) => new Mesh
	{
		vertices = Enumerable.Range(0, 8).Select(i => Vector3.Scale(size / 2, new Vector3(i % 2 * 2 - 1, i / 2 % 2 * 2 - 1, i / 4 * 2 - 1))).ToArray()
	};

	/// <summary>A canvas with the HUD panel (Activable 0), the hidden game-over panel (99) and the
	/// money earned in the level.</summary>
	public static Transform Hud()
	{
		Transform canvas = Make("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
		Ui<Activable>("HUD", canvas);
		Ui<Activable>("GameOver", canvas).type = 99;
		GameObject.Find("GameOver").SetActive(false);
		Ui<Text>("Money", canvas).gameObject.AddComponent<Money>();
		return canvas;
	}

	/// <summary>Taxi: the player's car, the manager with its arrow, three pickup points and the
	/// passenger prefab, the timer and the HUD.</summary>
	public static TaxiManager Taxi()
	{
		Make("Timer", Hud(), typeof(RectTransform), typeof(Text), typeof(GameTimer));
		Make("taxi", null, typeof(Rigidbody), typeof(BoxCollider)).tag = "Player";
		TaxiManager taxi = Make("TaxiManager", null).AddComponent<TaxiManager>();
		taxi.arrow = Make("arrow", null);
		taxi.noktalar = Make("points", null).transform;
		foreach (Vector3 point in new[] { new Vector3(0, 0, 150), new Vector3(-120, 0, 60), new Vector3(100, 0, -80) })
			Make("point", taxi.noktalar).transform.position = point;
		GameObject passenger = Make("passenger", null, typeof(BoxCollider), typeof(TaxiTrigger));
		passenger.GetComponent<BoxCollider>().isTrigger = true;
		passenger.GetComponent<TaxiTrigger>().adam = Make("adam", passenger.transform);
		taxi.adamlar = new[] { Engine.Prefab(passenger) };
		return taxi;
	}

	/// <summary>Traffic racer: the player's car with its box mesh, the manager with a traffic car
	/// prefab and two lanes, the following camera, a roadside tree and the HUD.</summary>
	public static TrafficRacerManager Traffic()
	{
		Transform canvas = Hud();
		GameObject player = Make("player", null, typeof(Rigidbody), typeof(BoxCollider), typeof(MeshFilter), typeof(VehicleController), typeof(TrafficRaceHelper));
		player.tag = "Player";
		player.GetComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
		player.GetComponent<MeshFilter>().mesh = Box(new Vector3(2, 1.5f, 4));
		TrafficRacerManager manager = Make("TrafficRacer", null).AddComponent<TrafficRacerManager>();
		manager.lanes = new[] { -3.5f, 3.5f };
		manager.bonustext = Ui<Text>("bonus", canvas);
		GameObject traffic = Make("traffic", null, typeof(BoxCollider), typeof(TrafficRacerCar));
		traffic.tag = "Enemy";
		traffic.GetComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
		manager.prefabs = new[] { Engine.Prefab(traffic) };
		Make("camera", null, typeof(Camera), typeof(TrafficRacerCamera)).transform.position = new Vector3(0, 3, -20);
		Make("tree", null, typeof(RemoveFarObject)).transform.position = new Vector3(12, 0, 0);
		return manager;
	}

	/// <summary>The excavator: an arm part turned by E and Q, a swinging part, the stacking rows'
	/// controller with its row prefab, and three blocks on layer 9.</summary>
	public static KepceDizController Excavator()
	{
		KepceUcu arm = Make("arm", null).AddComponent<KepceUcu>();
		arm.positive = KeyCode.E;
		arm.negative = KeyCode.Q;
		arm.minValue = -30;
		arm.maxValue = 45;
		arm.multiplier = 2;
		KepceUcu bucket = Make("bucket", arm.transform).AddComponent<KepceUcu>();
		bucket.minValue = -20;
		bucket.maxValue = 20;
		bucket.animate = true;
		KepceDizController rows = Make("rows", null).AddComponent<KepceDizController>();
		rows.pref = Engine.Prefab(Make("row", null, typeof(BoxCollider), typeof(KepceDizTrigger)));
		rows.pref.GetComponent<BoxCollider>().isTrigger = true;
		foreach (string name in new[] { "A", "B", "C" })
		{
			GameObject block = Make(name, null, typeof(Rigidbody), typeof(BoxCollider));
			block.layer = 9;
			block.GetComponent<BoxCollider>().size = Vector3.one * 0.6f;
			block.transform.position = new Vector3(5, 0, 0);
		}
		return rows;
	}

	/// <summary>Level 0: the garage, with a play button that carries the chosen car on.</summary>
	public static void LevelZero()
	{
		Garage();
		Ui<DontDestroyPlayer>("Play", GameObject.Find("Canvas").transform);
	}

	/// <summary>Level 1: a start point and a camera rig that goes to it on load.</summary>
	public static void LevelOne()
	{
		Make("start", null).transform.position = new Vector3(50, 0, 20);
		Make("camera rig", null).AddComponent<GoOnStart>().togo = "start";
	}

	/// <summary>The Editor's part: invokes the [ContextMenu] item of that name on a component.</summary>
	public static void InvokeMenu(Component component, string item) =>
		component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.First(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == item).Invoke(component, null);

	/// <summary>What the editor commands work on: a drag car with its fields empty, a building of
	/// two box meshes, and a Money.</summary>
	public static void Workshop()
	{
		DragCar car = Dragster("car", 0, false);
		car.chassis = car.fl = car.fr = car.rl = car.rr = null;
		GameObject building = Make("building", null, typeof(CombineMesh));
		building.transform.position = new Vector3(10, 0, 0);
		for (int i = 0; i < 2; i++)
		{
			GameObject part = Make("part" + i, building.transform, typeof(MeshFilter), typeof(MeshRenderer));
			part.GetComponent<MeshFilter>().mesh = Box(Vector3.one);
			part.GetComponent<MeshRenderer>().sharedMaterials = new[] { new Material(i == 0 ? "wall" : "roof") };
			part.transform.localPosition = new Vector3(0, i * 2, 0);
		}
		Make("Money", null, typeof(Money));
	}
}
