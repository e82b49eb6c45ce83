/*
 * Checks that the car records are saved and read back through PlayerPrefs, and how checkTop ranks
 * the best five scores.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameConfigTests
{
	[Fact]
	public void FirstStartSavesTheCarDefaultsAndReadsThemBack()
	{
		Play.Fresh();
		GameConfig.getLocalConfig();
		Assert.Equal("car2|2|2|2|2|1250|0", PlayerPrefs.GetString("CarModel2", ""));
		Assert.True(AssetsManager.carIsUnlocked(1));
		Assert.False(AssetsManager.carIsUnlocked(2));
		Assert.False(AssetsManager.carIsUnlocked(3));
		Assert.Equal("3", AssetsManager.carData[3].aSpeed);
		PlayerPrefs.SetString("CarModel3", "car3|2|3|3|2|99|1");
		GameConfig.getLocalConfig();
		Assert.Equal("99", AssetsManager.carData[3].price);
		Assert.True(AssetsManager.carIsUnlocked(3));
	}

	[Fact]
	public void CheckTopPutsEachScoreInItsPlaceAmongTheFiveBest()
	{
		Play.Fresh();
		Assert.Equal(new List<int> { 0, 0, 0, 0, 0 }, GameConfig.checkTop(0));
		// Of 50, 30, 70, 40, 10 and 5, the best five are 70, 50, 40, 30 and 10, so 10 is top4. The
		// 5 is left out but recorded as lastScore, and checkTop(0) at the next line leaves it
		// there.
		foreach (int score in new[] { 50, 30, 70, 40, 10, 5 }) GameConfig.checkTop(score);
		Assert.Equal(new List<int> { 70, 50, 40, 30, 10 }, GameConfig.checkTop(0).GetRange(0, 5));
		Assert.Equal(5, PlayerPrefs.GetInt("lastScore"));
		Assert.Equal(10, PlayerPrefs.GetInt("top4"));
	}
}
