/*
 * Checks the racing modes: the drag race's revving, launch and needle-timed gear shifts, an AI car
 * left past a waypoint, stored enemies spawning into the chase level, and AI cars lapping the
 * circuit with the race HUD and minimap. Each test resets the engine and builds its scene through
 * Scenes. Results are read from vehicle fields, transforms and UI after timed Engine.Run calls.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class RaceTests
{
	[Fact]
	public void DragRevsBurnoutAndShiftsInsideTheBand()
	{
		Engine.Reset();
		// DragCar.running is static, so it is cleared here before the race is built.
		DragCar.running = false;
		DragRaceController race = Scenes.Drag();
		Engine.Run(0.1f);
		race.throttledown();
		// While revving, the heading must first pass 180, that is turn below zero, and then come
		// back to between 0.5 and 180.
		bool left = false, back = false;
		for (int i = 0; i < 49; i++, Engine.Run(0.1f))
		{
			float heading = race.car.transform.eulerAngles.y;
			left |= heading > 180;
			back |= left && heading > 0.5f && heading < 180;
		}
		Assert.True(back);
		// The launch from gear 0 after a burnout above 4 is not immediate: running turns true only
		// after the next 0.04 s run. By then the throttle button is hidden and the car is 2 faster
		// than the enemy.
		race.upgear();
		Assert.False(DragCar.running);
		Assert.Equal(0, race.car.currgear);
		Assert.True(race.car.burnout > 4);
		Engine.Run(0.04f);
		Assert.True(DragCar.running);
		Assert.False(race.bthrottle.gameObject.activeSelf);
		Assert.Equal(2, race.car.carspeed - race.enemy.carspeed, 3);

		float speed = race.car.carspeed;
		// The needle is set relative to 89 + 154. One degree past gives a great shift worth 2
		// speed, ten past gives a nice shift worth 0.5 more, and one short adds nothing. The
		// downgear then leaves gear 2.
		race.ibre.transform.localEulerAngles = new Vector3(0, 0, 89 + 154 + 1);
		race.upgear();
		Assert.Equal(1, race.car.currgear);
		Assert.Equal(speed + 2, race.car.carspeed);
		Assert.True(race.greatshift.gameObject.activeSelf);
		race.ibre.transform.localEulerAngles = new Vector3(0, 0, 89 + 154 + 10);
		race.upgear();
		Assert.Equal(speed + 2.5f, race.car.carspeed);
		Assert.True(race.niceshift.gameObject.activeSelf);
		race.ibre.transform.localEulerAngles = new Vector3(0, 0, 89 + 154 - 1);
		race.upgear();
		Assert.Equal(speed + 2.5f, race.car.carspeed);
		race.downgear();
		Assert.Equal(2, race.car.currgear);

		// After 3 s the enemy has shifted and its slider has moved, the great-shift label is
		// hidden again, and the chassis is level on x and y.
		Engine.Run(3);
		Assert.True(race.enemy.currgear > 0);
		Assert.True(race.senemy.value > 0);
		Assert.False(race.greatshift.gameObject.activeSelf);
		Assert.Equal(0, race.car.chassis.localEulerAngles.x, 3);
		Assert.Equal(0, race.car.chassis.localEulerAngles.y, 3);
	}

	[Fact]
	public void AiCarSkipsAWaypointLeftBehindItAndDrivesOn()
	{
		Engine.Reset();
		Scenes.Race();
		Engine.Run(0.1f);
		GameObject ai = GameObject.Find("ai1");
		// Placed at z 15 facing +z with no speed, the AI car must be moving along +z within 0.04
		// s.
		ai.transform.position = new Vector3(0, 0, 15);
		ai.transform.rotation = Quaternion.identity;
		ai.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Engine.Run(0.04f);
		Assert.True(ai.GetComponent<Rigidbody>().velocity.z > 0);
	}

	[Fact]
	public void StoredEnemiesSpawnOnceThenChaseAndBackUp()
	{
		Engine.Reset();
		// The enemies stored by ChooseEnemies spawn on the chase level's load: two chasers, the
		// first at (-5, 0, 0). Both the stored setting and the spawner are gone afterwards, so a
		// second load spawns none.
		Scenes.ChooseEnemies();
		Engine.LoadLevel(1, Scenes.Chase);
		Engine.Run(0.1f);
		EnemyCar[] chasers = Object.FindObjectsOfType<EnemyCar>();
		Assert.Equal(2, chasers.Length);
		Assert.Equal(new Vector3(-5, 0, 0), chasers[0].transform.position);
		Assert.Null(chasers[0].GetComponent<VehicleStandardInput>());
		Assert.Null(GameSettings.Get("enemies"));
		Assert.Null(GameObject.Find("EnemySpawner"));

		VehicleController vehicle = chasers[0].GetComponent<VehicleController>();
		// Chasers first drive forward steering 0.447. After 3.1 s more they back up with throttle
		// -1 and the opposite steer, and 1.3 s later they drive forward again.
		Assert.Equal(1, vehicle.throttleInput);
		Assert.Equal(0.447f, vehicle.steerInput, 3);
		Engine.Run(3.1f);
		Assert.Equal(-1, vehicle.throttleInput);
		Assert.Equal(-0.447f, vehicle.steerInput, 3);
		Engine.Run(1.3f);
		Assert.Equal(1, vehicle.throttleInput);

		Engine.LoadLevel(1, Scenes.Chase);
		Engine.Run(0.1f);
		Assert.Empty(Object.FindObjectsOfType<EnemyCar>());
		Assert.Null(GameObject.Find("EnemySpawner"));
	}

	[Fact]
	public void AiCarsLapTheCircuitBrakingBeforeTheHairpin()
	{
		Engine.Reset();
		RaceManager manager = Scenes.Race();
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// The player is set moving at 12 along z; its z later sets the minimap's offset.
		player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 12);
		Engine.Run(0.1f);
		GameObject[] ai = GameObject.FindGameObjectsWithTag("Enemy");
		Assert.Null(ai[0].GetComponent<VehicleStandardInput>());
		Assert.Equal(4000, ai[0].GetComponent<VehicleController>().maxDriveForce);
		// The AI drive force is 4000, not the controller's 2000 default. Waypoint brake values are
		// rounded to two places before comparing.
		Assert.Equal(new[] { 0, 0.8f, 1.12f, 0.34f, 0 }, Object.FindObjectOfType<WaypointManager>().waypoints.Select(w => (float)System.Math.Round(w.brake, 2)));

		// After 20 s each AI car has covered more than three circuit lengths and every marker is
		// red. The player reads lap 2/3 in place 3/3, with the AI cars in places 1 and 2.
		Engine.Run(19.9f);
		float length = Object.FindObjectOfType<WaypointCircuit>().Length;
		Assert.All(ai, car => Assert.True(car.GetComponent<WaypointProgressTracker>().progressDistance > 3 * length));
		Assert.All(Object.FindObjectsOfType<MeshRenderer>(), marker => Assert.Equal(Color.red, marker.material.color));
		Assert.Equal("2/3", manager.t_Lap.text);
		Assert.Equal("3/3", manager.t_pos.text);
		Assert.Equal(new[] { 1, 2 }, ai.Select(car => car.GetComponent<WaypointProgressTracker>().pos).OrderBy(p => p));

		RaceGUI map = Object.FindObjectOfType<RaceGUI>();
		// The map shifts by the player's z times scaley. Each AI dot sits at map.pos minus that
		// car's x times scalex and z times scaley.
		Assert.Equal(player.transform.position.z * map.scaley, map.map.localPosition.y, 3);
		Assert.Equal(map.pos - new Vector3(ai[0].transform.position.x * map.scalex, ai[0].transform.position.z * map.scaley),
			GameObject.Find("dot(Clone)").transform.localPosition);
	}
}
