/*
 * Drives the garage scene through its public button handlers and checks buying, stats, paint,
 * money and panel behaviour, advancing simulated time between steps so the scene's updates and
 * animations run. Each test starts from a reset engine. Open also seeds the saved money and lets
 * the scene start before handing back the selector. Shown reads whichever car is tagged as the
 * player, so each check sees the car on display at that moment.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ShowroomTests
{
	/// <summary>
	/// Seeding 3000 before the garage loads puts the balance below the second car's 5000 price,
	/// which the purchase test relies on.
	/// </summary>
	static CarSelector Open()
	{
		Engine.Reset();
		PlayerPrefs.SetInt("money", 3000);
		CarSelector selector = Scenes.Garage();
		Engine.Run(0.1f);
		return selector;
	}

	static HObject Shown() => GameObject.FindGameObjectWithTag("Player").GetComponent<HObject>();

	[Fact]
	public void BuyingTakesMoneyOnlyWhenThereIsEnough()
	{
		CarSelector selector = Open();
		selector.next();
		Engine.Run(0.1f);
		Assert.Equal("$5000", selector.carcost.text);
		// With 3000 against a 5000 price, backing out leaves car1 on display and the balance
		// unchanged.
		selector.onbackbutton();
		Engine.Run(0.1f);
		Assert.Equal("car1", Shown().name);
		Assert.Equal(3000, Money.GetMoney());

		// Topping up to exactly 5000 lets the purchase go through and leaves 0, both saved and
		// shown in the Money text.
		Money.AddMoney(2000);
		selector.next();
		selector.onbackbutton();
		Engine.Run(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
		Assert.Equal("$0", GameObject.Find("Money").GetComponent<Text>().text);
		Assert.True(Shown().bought);

		// After the purchase, moving on shows the download control and hides the price.
		selector.next();
		Engine.Run(0.1f);
		Assert.True(selector.downloadnow.gameObject.activeSelf);
		Assert.False(selector.carcost.gameObject.activeSelf);
	}

	[Fact]
	public void StatsShowTheCarOnDisplayAndRefreshOnPanelSwitch()
	{
		CarSelector selector = Open();
		CarSettingsGUI stats = Object.FindObjectOfType<CarSettingsGUI>();
		selector.next();
		Engine.Run(0.1f);
		Assert.Equal(new[] { 0.4f, 0.75f, 0.75f }, new[] { stats.mass.value, stats.speed.value, stats.acceleration.value });
		// Zeroing the slider and then showing panel 2 checks that activating the panel rewrites
		// the sliders from the displayed car.
		stats.mass.value = 0;
		Activable.GetActivable(2).SetActive(true);
		Assert.Equal(0.4f, stats.mass.value);
	}

	[Fact]
	public void SwatchPaintsTheBodyMaterialOnly()
	{
		Open();
		Activable.GetActivable(2).SetActive(true);
		GameObject.Find("Red").GetComponent<PaintButton>().OnPointerClick(new PointerEventData());
		// materials returns per-renderer copies, so the prefab's shared body material must stay
		// white.
		Material[] materials = Shown().GetComponentInChildren<MeshRenderer>().materials;
		Assert.Equal(Color.red, materials[1].color);
		Assert.Equal(Color.white, materials[0].color);
		Assert.Equal(Color.white, Object.FindObjectOfType<CarSelector>().cars[0].GetComponentInChildren<MeshRenderer>().sharedMaterials[1].color);
	}

	[Fact]
	public void EarnedMoneyIsHeldUntilSavedAndSavedOnce()
	{
		Engine.Reset();
		PlayerPrefs.SetInt("money", 100);
		// Before any Money component exists, AddMoney writes straight to the saved value: 100 + 5
		// = 105.
		Money.AddMoney(5);
		Assert.Equal(105, PlayerPrefs.GetInt("money"));
		new GameObject("Money", typeof(Text), typeof(Money));
		Engine.Run(0.02f);
		// Once a Money object has run, earnings are held unsaved: 20 - 5 = 15 pending while the
		// saved value stays 105.
		Money.AddMoney(20);
		Money.RemMoney(5);
		Assert.Equal(15, Money.GetMoney());
		Assert.Equal(105, PlayerPrefs.GetInt("money"));
		// Saving twice adds the 15 only once: 105 + 15 = 120, and the pending amount drops to 0.
		Money.Save();
		Money.Save();
		Assert.Equal(120, PlayerPrefs.GetInt("money"));
		Assert.Equal(0, Money.GetMoney());
	}

	[Fact]
	public void PanelsSwitchReplayAnimationsAndFindTheirCamera()
	{
		Open();
		Transform title = GameObject.Find("Title").transform;
		Transform banner = GameObject.Find("Banner").transform;
		// Toggling panel 0 off and on restarts its title animation from zero scale, reaching full
		// scale within 0.4 s.
		Activable.GetActivable(0).SetActive(false);
		Activable.GetActivable(0).SetActive(true);
		Assert.Equal(Vector3.zero, title.localScale);
		Engine.Run(0.4f);
		Assert.Equal(Vector3.one, title.localScale);
		Assert.Equal("MenuCamera", Activable.GetActivable(0).cam.name);
		// Index 5 has no registered panel, so the lookup yields null.
		Assert.Null(Activable.GetActivable(5));
		// After another 0.6 s, one second in all, the banner has hidden itself.
		Engine.Run(0.6f);
		Assert.False(banner.gameObject.activeSelf);
	}
}
