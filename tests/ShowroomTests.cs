using UnityEngine;
using Xunit;

// The engine stand-in holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ShowroomTests
{
	[Fact]
	public void BuyingTakesMoneyOnlyWhenThereIsEnough()
	{
		Engine.Reset();
		PlayerPrefs.SetInt("money", 3000);
		CarSelector selector = Scenes.Garage();
		Engine.Run(0.1f);
		selector.next();
		Engine.Run(0.1f);
		Assert.Equal("$5000", selector.carcost.text);
		selector.onbackbutton();
		Engine.Run(0.1f);
		Assert.Equal("car1", GameObject.FindGameObjectWithTag("Player").GetComponent<HObject>().name);
		Assert.Equal(3000, Money.GetMoney());

		Money.AddMoney(2000);
		selector.next();
		selector.onbackbutton();
		Engine.Run(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
		Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<HObject>().bought);

		selector.next();
		Engine.Run(0.1f);
		Assert.True(selector.downloadnow.gameObject.activeSelf);
		Assert.False(selector.carcost.gameObject.activeSelf);
	}
}
