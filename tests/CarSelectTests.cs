using System.Linq;
using UnityEngine;
using Xunit;

public class CarSelectTests
{
	[Fact]
	public void BrowsingPicksCarsOneToThreeAndTheScreenFollowsThePickedCar()
	{
		Play.Fresh();
		GameConfig.getLocalConfig();
		// getLocalConfig first saves the default records, and this record then replaces car 3's;
		// GameConfigTests shows that a later getLocalConfig keeps a changed record.
		PlayerPrefs.SetString("CarModel3", "car3|2|1|3|4|2500|0");
		Play.Load(0);
		Play.Do("click Play", "frames 15", "click Prev");
		// Play.Load set the index to 1, and Prev at the first car leaves it there; three Nexts
		// from 1 stop at 3.
		Assert.Equal(1, CarShower.selectedIndex);
		Play.Do("click Next", "click Next", "click Next", "frames 40");
		Assert.Equal(3, CarShower.selectedIndex);
		Assert.Equal(new float[] { 45, 135, 90, 180 }, new[] { "ACC_label", "SPD_label", "LIFE_label", "CTRL_label" }.Select(n => Play.Find(n).transform.localScale.x));
		Assert.Equal("2500", Play.Text("Price_label"));
		Assert.Equal(100, Play.Find("Car3").transform.position.z, 3);
		Assert.NotNull(Play.Find("Name3"));
		Assert.Null(Play.Find("Name1"));
		Assert.NotNull(Play.Find("Lock3"));
		Assert.NotNull(Play.Find("Buy_Button"));
		Assert.Null(Play.Find("Play_Button"));
		// Dragging a touch from x 200 to x 350 over two frames steps back one car, from 3 to 2,
		// whose default price is 1250.
		Play.Do("touch Began 200 240", "frames 1", "touch Moved 350 240", "frames 1", "touch none", "frames 40");
		Assert.Equal(2, CarShower.selectedIndex);
		Assert.Equal("1250", Play.Text("Price_label"));
		Assert.Equal(0, Play.Find("Car2").transform.position.x, 3);
	}

	[Fact]
	public void BuyingTakesThePriceAndUnlocksTheCarForGood()
	{
		Play.Start(0);
		PlayerPrefs.SetInt("coins", 2000);
		// Starting from car 1, two Nexts reach car 3, and buying it must leave the 2000 coins
		// untouched.
		Play.Do("click Play", "frames 15", "click Next", "click Next", "click Buy_Button");
		Assert.Equal(2000, PlayerPrefs.GetInt("coins"));
		Assert.Contains("no button Play_Button", Play.Output(() => Play.Do("click Play_Button")));
		Play.Do("click Prev", "click Buy_Button");
		// Prev goes back to car 2, and 2000 minus its price of 1250 leaves 750.
		Assert.Equal(750, PlayerPrefs.GetInt("coins"));
		Assert.Equal("OWNED", Play.Text("Price_label"));
		Assert.Equal("750", Play.Text("CoinNum_label"));
		Assert.NotNull(Play.Find("Play_Button"));
		// Relaunch keeps the prefs file but resets the static state, so the unlock must come from
		// what was saved.
		Play.Relaunch();
		GameConfig.getLocalConfig();
		Assert.True(AssetsManager.carIsUnlocked(2));
		Assert.False(AssetsManager.carIsUnlocked(3));
	}

	[Fact]
	public void BackLeavesForTheMenuAndPlayForTheRaceWithThePickedCar()
	{
		Play.Start(0);
		Play.Do("click Play", "frames 15");
		Assert.True(Play.Playing("SelectedMusic"));
		Play.Do("click Back");
		Assert.False(Play.Playing("SelectedMusic"));
		// Application.LoadLevel only records the level, and Engine.Frame loads it at the end of a
		// frame, so frames must run before the level changes.
		Play.Do("frames 15");
		Assert.Equal(0, Engine.level);
		Play.Do("click Play", "frames 15", "click Play_Button", "frames 15");
		Assert.Equal(2, Engine.level);
		Assert.Equal(Constant.Player, Play.Find("Car1").tag);
	}
}
