using EVP;
using UnityEngine;
using Xunit;

public class RaceTests
{
	[Fact]
	public void DragRevsBurnoutAndShiftsInsideTheBand()
	{
		Engine.Reset();
		DragCar.running = false;
		DragRaceController race = Scenes.Drag();
		Engine.Run(0.1f);
		race.throttledown();
		Engine.Run(4.9f);
		race.upgear();
		Assert.False(DragCar.running);
		Assert.Equal(0, race.car.currgear);
		Assert.True(race.car.burnout > 4);
		Engine.Run(0.04f);
		Assert.True(DragCar.running);
		Assert.False(race.bthrottle.gameObject.activeSelf);
		Assert.Equal(2, race.car.carspeed - race.enemy.carspeed, 3);

		float speed = race.car.carspeed;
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

		Engine.Run(3);
		Assert.True(race.enemy.currgear > 0);
		Assert.True(race.senemy.value > 0);
		Assert.False(race.greatshift.gameObject.activeSelf);
	}

	[Fact]
	public void StoredEnemiesSpawnOnceThenChaseAndBackUp()
	{
		Engine.Reset();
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
}
