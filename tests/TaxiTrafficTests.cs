/*
 * Plays the taxi and traffic-racer scenes with a fixed random seed and moves cars by hand to
 * trigger pickups and crashes. The taxi test follows a fare from the countdown through payment,
 * the next pickup and the end-of-game panels. The traffic test follows spawning ahead of the
 * player, slowing behind a slower car, the passing bonus and a crash that pays the bonus once.
 * Both read results through PlayerPrefs, the Activable panel lookup and the static enemy counter.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TaxiTrafficTests
{
	[Fact]
	public void PassengersPayTheTimeLeftUntilTheTimerRunsOut()
	{
		Engine.Reset();
		Random.InitState(1);
		Scenes.Taxi();
		Engine.Run(0.1f);
		GameTimer timer = Object.FindObjectOfType<GameTimer>();
		Transform car = GameObject.FindGameObjectWithTag("Player").transform;
		TaxiTrigger first = Object.FindObjectOfType<TaxiTrigger>();
		Assert.True(first.adam.activeSelf);
		// The timer starts at distance / 10 less the 0.1 s already run: a pickup 50 units away
		// gives 5 - 0.1 = 4.9 s.
		Assert.Equal(Vector3.Distance(first.transform.position, car.position) / 10 - 0.1f, timer.times, 3);
		Transform arrow = GameObject.Find("arrow").transform;
		Assert.InRange(Vector3.Angle(arrow.forward, first.transform.position - arrow.position), 0, 0.1f);

		// Arriving pays the whole seconds left, truncated: 4.9 s pays 4.
		int left = (int)timer.times;
		car.position = first.transform.position;
		Engine.Run(0.02f);
		Assert.Equal(left, Money.GetMoney());
		TaxiTrigger second = Object.FindObjectOfType<TaxiTrigger>();
		// Unity's bool conversion is false for a destroyed object, so this checks that the reached
		// pickup was removed and another was spawned elsewhere.
		Assert.False(first);
		Assert.NotEqual(first.transform.position, second.transform.position);
		Assert.False(second.adam.activeSelf);

		int finished = 0;
		timer.onfinished += () => finished++;
		// Stopping 0.1 s short of zero keeps panel 0 up. One more second passes zero, shows 0,
		// swaps panel 0 for panel 99 and fires onfinished exactly once.
		Engine.Run(timer.times - 0.1f);
		Assert.True(Activable.GetActivable(0).gameObject.activeSelf);
		Engine.Run(1);
		Assert.Equal("0", timer.GetComponent<UnityEngine.UI.Text>().text);
		Assert.False(Activable.GetActivable(0).gameObject.activeSelf);
		Assert.True(Activable.GetActivable(99).gameObject.activeSelf);
		Assert.Equal(1, finished);
	}

	[Fact]
	public void TrafficComesAheadSlowsPaysBonusAndTheRaceEndsOnceOnACrash()
	{
		Engine.Reset();
		// enemyCount is static, so it is zeroed here to start the count clean.
		TrafficRacerManager.enemyCount = 0;
		Random.InitState(1);
		TrafficRacerManager manager = Scenes.Traffic();
		Rigidbody player = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
		Engine.Run(10);
		TrafficRacerCar[] traffic = Object.FindObjectsOfType<TrafficRacerCar>();
		Assert.Equal(15, player.velocity.z);
		Assert.Equal(manager.max, traffic.Length);
		Assert.Equal(manager.max, TrafficRacerManager.enemyCount);
		// Every spawned car sits more than 50 units ahead of the player, the camera trails the
		// player by 5, and no tree object exists in the scene.
		Assert.All(traffic, car => Assert.True(car.transform.position.z > player.position.z + 50));
		Assert.Equal(player.position.z - 5, Object.FindObjectOfType<TrafficRacerCamera>().transform.position.z);
		Assert.Null(GameObject.Find("tree"));

		// The rearmost car becomes the slow leader and another is placed 8 units behind it at
		// speed 30. Within 0.2 s it must drop below 20.
		TrafficRacerCar slow = traffic.OrderBy(car => car.transform.position.z).First(), fast = traffic.First(car => car != slow);
		fast.transform.position = slow.transform.position - new Vector3(0, 0, 8);
		slow.speed = 10;
		fast.speed = 30;
		Engine.Run(0.2f);
		Assert.True(fast.speed < 20);

		// At 40 the player passes traffic. Passed cars are removed, enemyCount matches the cars
		// still marked as targets, and none stays more than 9 units behind.
		player.velocity = new Vector3(0, 0, 40);
		Engine.Run(8);
		Assert.True(manager.bonus > 0);
		Assert.Equal(manager.bonus.ToString(), manager.bonustext.text);
		Assert.False(slow);
		Assert.Equal(Object.FindObjectsOfType<TrafficRacerCar>().Count(car => car.target), TrafficRacerManager.enemyCount);
		Assert.All(Object.FindObjectsOfType<TrafficRacerCar>(), car => Assert.True(car.transform.position.z >= player.position.z - 9));

		// The first crash stops the race and saves the bonus as money. A second crash must not pay
		// again.
		Object.FindObjectOfType<TrafficRacerCar>().transform.position = player.position;
		Engine.Run(0.02f);
		int bonus = manager.bonus;
		Assert.False(manager.isRunning);
		Assert.Equal(bonus, PlayerPrefs.GetInt("money"));
		Assert.True(Activable.GetActivable(99).gameObject.activeSelf);
		Object.FindObjectsOfType<TrafficRacerCar>().Last().transform.position = player.position;
		Engine.Run(0.02f);
		Assert.Equal(bonus, PlayerPrefs.GetInt("money"));
	}
}
