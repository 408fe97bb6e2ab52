/*
 * Checks three things: the excavator's arm, bucket and block rows; the level flow that carries a
 * chosen car between levels; and the editor menu commands. The arm and bucket are driven by held
 * keys and sampled over time. Blocks are moved by hand into the KepceDizTrigger rows, so the
 * physics sends trigger enter and exit messages as overlaps begin and end. Menu commands run
 * through Scenes.InvokeMenu by their labels, and their results are read back from meshes, names
 * and PlayerPrefs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;
using Object = UnityEngine.Object;

public class ExcavatorLevelsEditorTests
{
	/// <summary>
	/// Maps an angle in 0 to 360 onto -180 to 180, so 340 reads as -20 and 20 stays 20.
	/// </summary>
	static float Signed(float angle) => angle > 180 ? angle - 360 : angle;

	[Fact]
	public void ArmTurnsWithinItsLimitsAndRowsCompleteWithBlocksCountedOnce()
	{
		Engine.Reset();
		Scenes.Excavator();
		Transform arm = GameObject.Find("arm").transform, bucket = GameObject.Find("bucket").transform;
		Engine.Run(0.1f);
		// Holding E turns the arm 60 degrees a second: it reads 60 after 1 s and then stops at
		// 91.2. Holding Q for 1 s turns it back at the same rate, 91.2 - 60 = 31.2.
		CrossPlatformInputManager.SetKey(KeyCode.E, true);
		Engine.Run(1);
		Assert.Equal(60, arm.localEulerAngles.y, 2);
		Engine.Run(2);
		Assert.Equal(91.2f, arm.localEulerAngles.y, 2);
		CrossPlatformInputManager.SetKey(KeyCode.E, false);
		CrossPlatformInputManager.SetKey(KeyCode.Q, true);
		Engine.Run(1);
		Assert.Equal(31.2f, arm.localEulerAngles.y, 2);
		CrossPlatformInputManager.SetKey(KeyCode.Q, false);
		float low = 0, high = 0;
		// The bucket is sampled before each of 100 runs of 0.06 s. Its swing must peak between 20
		// and 20.7 degrees on each side.
		for (int i = 0; i < 100; i++, Engine.Run(0.06f))
		{
			low = Math.Min(low, Signed(bucket.localEulerAngles.y));
			high = Math.Max(high, Signed(bucket.localEulerAngles.y));
		}
		Assert.InRange(low, -20.7f, -20);
		Assert.InRange(high, 20, 20.7f);

		// Enter is sent only when a pair begins to overlap and exit only when it stops, so a block
		// left in place is not counted again. Moving C away takes row 0 from 2 to 1.
		KepceDizTrigger[] rows = Object.FindObjectsOfType<KepceDizTrigger>();
		// Console.Out is swapped for a StringWriter to catch the "bitti" line. It is put back in
		// finally, so a failed assert cannot leave output redirected.
		TextWriter output = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			GameObject.Find("A").transform.position = new Vector3(-0.5f, 0, 0);
			GameObject.Find("C").transform.position = new Vector3(0, 0.5f, 0);
			Engine.Run(0.04f);
			Assert.Equal(new[] { 2, 0 }, new[] { rows[0].objectcount, rows[1].objectcount });
			GameObject.Find("C").transform.position = new Vector3(5, 0, 0);
			Engine.Run(0.04f);
			Assert.Equal(new[] { 1, 0 }, new[] { rows[0].objectcount, rows[1].objectcount });
			Assert.DoesNotContain("bitti", log.ToString());
			GameObject.Find("B").transform.position = new Vector3(0.5f, 0, 0);
			GameObject.Find("C").transform.position = new Vector3(0, 1, 0);
			Engine.Run(0.04f);
			Assert.Contains("bitti", log.ToString());
		}
		finally
		{
			Console.SetOut(output);
		}
	}

	[Fact]
	public void ChosenCarIsCarriedIntoTheNextLevelAndDroppedInLevelZero()
	{
		Engine.Reset();
		// After Play is clicked, the Player-tagged car survives the load of level 1, where no
		// Canvas remains and the camera rig sits at (50, 0, 20). Loading level 0 again destroys
		// the car, which Unity's bool test on a destroyed object shows, and leaves a single
		// Player.
		Engine.LoadLevel(0, Scenes.LevelZero);
		Engine.Run(0.1f);
		GameObject.Find("Play").GetComponent<DontDestroyPlayer>().OnPointerClick(new PointerEventData());
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		Engine.LoadLevel(1, Scenes.LevelOne);
		Engine.Run(0.1f);
		Assert.True(car);
		Assert.Null(GameObject.Find("Canvas"));
		Assert.Equal(new Vector3(50, 0, 20), GameObject.Find("camera rig").transform.position);
		Engine.LoadLevel(0, Scenes.LevelZero);
		Engine.Run(0.1f);
		Assert.False(car);
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
	}

	[Fact]
	public void EditorCommandsPickWheelsCombineMeshesAndSetMoney()
	{
		Engine.Reset();
		Scenes.Workshop();
		DragCar car = Object.FindObjectOfType<DragCar>();
		// Menu labels are passed exactly as they stand. The wheel pick must fill chassis and
		// wheels with the children of these names.
		Scenes.InvokeMenu(car, "Otomatik Tekervs seç");
		Assert.Equal(new[] { "carBody", "FrontL", "FrontR", "BackL", "BackR" }, new[] { car.chassis.name, car.fl.name, car.fr.name, car.rl.name, car.rr.name });

		GameObject building = GameObject.Find("building");
		// Combining leaves one mesh of 16 vertices whose bounds span y from -0.5 to 2.5. It
		// removes part1 and keeps the materials wall and roof in that order.
		Scenes.InvokeMenu(building.GetComponent<CombineMesh>(), "Combine");
		Mesh mesh = building.GetComponent<MeshFilter>().mesh;
		Assert.Equal(16, mesh.vertices.Length);
		Assert.Equal(new Bounds(new Vector3(0, 1, 0), new Vector3(1, 3, 1)), mesh.bounds);
		Assert.Null(GameObject.Find("part1"));
		Assert.Equal(new[] { "wall", "roof" }, Array.ConvertAll(building.GetComponent<MeshRenderer>().sharedMaterials, m => m.name));

		Money money = Object.FindObjectOfType<Money>();
		PlayerPrefs.SetInt("car1", 1);
		Scenes.InvokeMenu(money, "Parayı Maxla");
		Assert.Equal(9999999, PlayerPrefs.GetInt("money"));
		// The read with a -1 default returns -1, so no other money value is stored; car1 goes back
		// to 0.
		Scenes.InvokeMenu(money, "Parayı Minle");
		Assert.Equal(-1, PlayerPrefs.GetInt("money", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("car1"));
	}
}
