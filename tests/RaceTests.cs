/*
 * Plays races on level 2 through Play and Program's commands, checking speed, steering, traffic,
 * hits, coins, power-ups, the HUD, pause and game over. Time advances by exactly 1/60 s a frame,
 * so frame counts stand for seconds: 60 frames make one second and 900 make fifteen. Triggers fire
 * in the physics pass after a frame's scripts, so a placed object takes effect only in the frames
 * that follow.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Whether the named child of the selected car, such as flame or tail, has its renderer on.
	/// </summary>
	static bool On(string child) { return Player.getSelectedCar().transform.FindChild(child).gameObject.renderer.enabled; }

	[Fact]
	public void TheRaceStartsWithThePickedCarsDataAndACountdown()
	{
		Play.Start(2, car: 3);
		Play.Do("frames 2");
		Assert.Equal(new object[] { 2, 3, 2.8f }, new object[] { Player.life, Player.aSpeed, Player.maxSpeed });
		Assert.Null(Play.Find("Car1"));
		Assert.Equal("Player", Play.Find("Car3").transform.parent.name);
		Assert.NotNull(Play.Find("label3"));
		Assert.True(Play.Playing("Ready_321"));
		Play.Do("frames 65");
		Assert.NotNull(Play.Find("label2"));
		Assert.Null(Play.Find("label3"));
		// After 197 frames, about 3.3 s, the car is at z 10 but still in the ready state; 60 more
		// frames, 257 in all, bring the normal state.
		Play.Do("frames 130");
		Assert.Equal(10, Play.Find("Player").transform.position.z, 3);
		Assert.Equal(Constant.State_Ready, Player.gameState);
		Play.Do("frames 60");
		Assert.Equal(Constant.State_Normal, Player.gameState);
	}

	[Fact]
	public void ArrowKeysSpeedUpToTheTopSpeedAndSteerWithinTheRoad()
	{
		Transform car = Play.Race();
		Quaternion wheel = Play.Find("L1").transform.localRotation;
		Play.Do("hold UpArrow", "frames 300");
		Assert.Equal(Player.maxSpeed, Player.getRatio());
		Assert.True(Play.Playing("Acc") && On("flame"));
		Assert.NotEqual(wheel, Play.Find("L1").transform.localRotation);
		Play.Do("release UpArrow", "frames 90");
		Assert.True(Player.getRatio() < Player.maxSpeed);
		Assert.False(Play.Playing("Acc") || On("flame"));
		Play.Do("hold LeftArrow", "frames 100");
		Assert.Equal(-32, car.position.x);
		Play.Do("release LeftArrow", "hold RightArrow", "frames 200");
		Assert.Equal(32, car.position.x);
		// Each road piece is checked to lie less than 300 behind the car, so none is left far
		// back.
		Assert.All(Play.Find("RoadManager").GetComponent<RoadManager>().roadArr, road => Assert.True(road.transform.position.z > car.position.z - 300));
		Assert.True(Player.distance > 0);
		Assert.Equal(Player.getCurScore() + "", Play.Text("score_label"));
	}

	[Fact]
	public void OnAPhoneATouchSpeedsUpAndTiltingSteers()
	{
		// Runs on the Android platform, where a held touch accelerates and Input.acceleration's y,
		// the only axis Program's tilt sets, steers.
		Transform car = Play.Race(android: true);
		Play.Do("touch Began 400 240", "frames 300");
		Assert.True(Player.isAcc);
		Assert.Equal(Player.maxSpeed, Player.getRatio());
		Play.Do("touch none", "frames 90");
		Assert.False(Player.isAcc);
		Assert.True(Player.getRatio() < Player.maxSpeed);
		float x = car.position.x;
		Play.Do("tilt -0.5", "frames 20");
		Assert.True(car.position.x > x + 10);
		Play.Do("tilt 0.5", "frames 100");
		Assert.True(car.position.x < x);
	}

	[Fact]
	public void TrafficDrivesAheadChasesThePlayerAndComesBackAhead()
	{
		Transform car = Play.Race();
		Transform ai = Play.Find("Enemy1").transform;
		// Enemy1 is made to chase; placed 20 right and 150 ahead, it must pull further ahead and
		// close in on the car's x, its AI1 light both on and off across 20 frames.
		ai.GetComponent<EnemyAI>().isAI = true;
		Play.Place("Enemy1", 20, 150);
		float z = ai.position.z;
		bool[] lights = Enumerable.Range(0, 20).Select(i => { Play.Do("frames 1"); return ai.FindChild("AI1").gameObject.active; }).ToArray();
		Assert.True(ai.position.z > z + 20);
		Assert.True(ai.position.x < car.position.x + 19);
		Assert.Contains(true, lights);
		Assert.Contains(false, lights);
		Play.Place("Enemy2", 0, -250);
		Play.Find("Enemy3").GetComponent<EnemyAI>().isAI = Play.Find("Enemy4").GetComponent<EnemyAI>().isAI = false;
		Play.Place("Enemy3", 30, 400);
		Play.Place("Enemy4", 30, 400);
		float x = Play.Find("Enemy3").transform.position.x;
		Play.Do("frames 1");
		Assert.True(Play.Find("Enemy2").transform.position.z > car.position.z + 250);
		Assert.NotEqual(x, Play.Find("Enemy3").transform.position.x);
		Assert.NotEqual(x, Play.Find("Enemy4").transform.position.x);
	}

	[Fact]
	public void HittingACarOrThePoliceCostsALifeAndStopsTheCarForTwoSeconds()
	{
		// Car 3 starts with two lives, as the first test shows, so one hit must leave one and take
		// the magnet away.
		Transform car = Play.Race(car: 3);
		Player.powerup_megnet = true;
		Play.Place("Enemy1", 0, 15);
		Play.Do("frames 1", "hold RightArrow");
		Assert.Equal(1, Player.life);
		Assert.False(Player.powerup_megnet);
		Vector3 stopped = car.position;
		// Over 60 frames the car's renderer must be off at least once while it stands, even with
		// RightArrow held.
		bool[] shown = Enumerable.Range(0, 60).Select(i => { Play.Do("frames 1"); return Player.getSelectedCar().renderer.enabled; }).ToArray();
		Assert.Equal(stopped, car.position);
		Assert.Contains(false, shown);
		// 60 plus 70 frames, about 2.2 s, outlast the two-second stop, so control is back.
		Play.Do("release RightArrow", "frames 70");
		Assert.True(Controller.isControlAble);
		Assert.All(EnemyManager.enemyArr, e => Assert.True(e.transform.position.z >= car.position.z + 300));
		car.position = new Vector3(1, 0, 1000);
		Play.ClearTraffic();
		Play.Place("Police", 0, -30);
		Play.Do("frames 1");
		Assert.True(Play.Playing("police"));
		for (int i = 0; i < 300 && Player.life > 0; i++) Play.Do("frames 1");
		Assert.Equal(0, Player.life);
		Transform hit = Player.getSelectedCar().transform;
		Vector3 at = hit.position;
		// The car must spin and move 1 to 5 forward over 10 frames, then after 60 more stand
		// straight, 11.25 ahead of where it was hit.
		Play.Do("frames 10");
		Assert.NotEqual(0, hit.rotation.y);
		Assert.InRange(hit.position.z, at.z + 1, at.z + 5);
		Play.Do("frames 60");
		Assert.Equal(0, hit.rotation.y);
		Assert.Equal(at.z + 11.25f, hit.position.z, 2);
	}

	[Fact]
	public void ACoinCountsSoundsFliesToTheCounterAndTheRowIsLaidAgain()
	{
		Transform car = Play.Race();
		Play.Place("coin1", 0, 20);
		Play.Do("frames 2");
		Assert.Equal(1, Player.coins);
		Assert.Equal("x1", Play.Text("coin_label"));
		Assert.True(Play.Playing("getCoin"));
		// Instantiate names a copy after its source with (Clone) added, so this is the copy of
		// coinSprite, expected gone 200 frames later.
		Assert.NotNull(Play.Find("coinSprite(Clone)"));
		Play.Do("frames 200");
		Assert.Null(Play.Find("coinSprite(Clone)"));
		Play.Place("coin6", 0, 20);
		Play.Do("frames 2");
		Assert.Equal(2, Player.coins);
		Assert.All(GameObject.FindGameObjectsWithTag("Coin"), coin => Assert.True(coin.transform.position.z > car.position.z + 900));
	}

	static void Take(GameObject prefab)
	{
		// The copy starts at z -1000, far behind, so it touches nothing before it is placed. A
		// copy made between frames is woken at once but started only by the next frame, which is
		// why one frame runs here.
		GameObject item = (GameObject)Object.Instantiate(prefab, new Vector3(0, 0, -1000), Quaternion.identity);
		Play.Do("frames 1");
		// Found by its name with (Clone) added, it is put 30 ahead, and two frames give the
		// physics pass time to see the overlap.
		Play.Place(item.name, 0, 30);
		Play.Do("frames 2");
	}

	[Fact]
	public void PowerUpsLastFifteenSecondsWithTheirIconAndEffect()
	{
		Transform car = Play.Race();
		ItemManager items = Play.Find("ItemManager").GetComponent<ItemManager>();
		Take(items.Jiasu);
		Assert.True(Player.powerup_invincible && On("tail"));
		Assert.Equal(Player.maxSpeed, Player.getRatio());
		Assert.NotNull(Play.Find("itemIcon3"));
		Play.Place("Enemy1", 0, 40);
		Play.Do("frames 10");
		Assert.Equal(1, Player.life);
		Assert.NotEqual(car.position.x, Play.Find("Enemy1").transform.position.x);
		// About 11.5 s after the pickup (692 frames) the icon must be off, and a second later on
		// again while invincibility lasts; 160 frames on, past 15 s, both are gone.
		Play.Do("frames 680");
		Assert.Null(Play.Find("itemIcon3"));
		Play.Do("frames 60");
		Assert.NotNull(Play.Find("itemIcon3"));
		Assert.True(Player.powerup_invincible);
		Play.Do("frames 160");
		Assert.False(Player.powerup_invincible || On("tail"));
		Assert.Null(Play.Find("itemIcon3"));
		Take(items.Xitie);
		Assert.True(Player.powerup_megnet);
		Assert.NotNull(Play.Find("itemIcon2"));
		Play.Place("coin1", 20, 90);
		Play.Do("frames 1");
		Assert.True(Play.Find("coin1").transform.position.x < car.position.x + 15);
		Take(items.Yinshen);
		Assert.True(Player.powerup_invisible);
		// Invisibility must switch the car's shader to Particles/Additive and let an enemy 20
		// ahead and the police 100 behind pass with no life lost and no police move.
		Assert.Equal("Particles/Additive", Player.getSelectedCar().renderer.material.shader.name);
		Assert.NotNull(Play.Find("itemIcon1"));
		Play.Place("Enemy2", 0, 20);
		Play.Place("Police", 0, -100);
		float police = Play.Find("Police").transform.position.z;
		Play.Do("frames 10");
		Assert.Equal(1, Player.life);
		Assert.Equal(police, Play.Find("Police").transform.position.z);
	}

	[Fact]
	public void AnItemIsLaidAheadTwentySecondsAfterTheLastAndAMissedOneTenSecondsAfter()
	{
		Transform car = Play.Race();
		// UpArrow stays held while the loop counts frames until an item is laid; 340 to 370 frames
		// is about 6 s after Play.Race's 245.
		Play.Do("hold UpArrow");
		int frames = 0;
		while (ItemManager.itemObject == null && frames++ < 700) Play.Do("frames 1");
		Assert.InRange(frames, 340, 370);
		Play.Do("frames 1");
		GameObject missed = ItemManager.itemObject;
		Assert.True(missed.transform.position.z > car.position.z + 900);
		// Placing the item 150 behind leaves it missed; the next must follow after 590 to 610
		// frames, about ten seconds.
		Play.Place(missed.name, 0, -150);
		Play.Do("frames 2");
		Assert.Equal(0, ItemManager.ItemId);
		frames = 0;
		while (ItemManager.itemObject == missed && frames++ < 700) Play.Do("frames 1");
		Assert.InRange(frames, 590, 610);
	}

	[Fact]
	public void TheHudShowsScoreTimeCoinsSpeedAndLife()
	{
		Play.Race();
		Play.Do("frames 120");
		Assert.Equal("00:00:02", Play.Text("time_label"));
		Assert.Equal(Player.getCurScore() + "", Play.Text("score_label"));
		Assert.Equal("x0", Play.Text("coin_label"));
		float speed = Player.getRatio() * 100;
		Assert.InRange(float.Parse(Play.Text("speed_label")), speed - 2, speed + 2);
		Assert.InRange(Play.Find("left_Fill").GetComponent<UIFilledSprite>().fillAmount * 320, speed - 1, speed + 1);
		Assert.Equal(0.333f, Play.Find("life_Fill").GetComponent<UIFilledSprite>().fillAmount);
		// 3725 seconds are 1 h, 2 min and 5 s, shown as 01:02:05.
		Player.time = 3725;
		Play.Do("frames 1");
		Assert.Equal("01:02:05", Play.Text("time_label"));
	}

	[Fact]
	public void PauseStopsTheRaceAndThePowerUpClockAndOffersMusicScoresAndLevels()
	{
		Transform car = Play.Race();
		Player.powerup_megnet = true;
		Player.powerupTime_xitie = Time.time - 5;
		// The pause lasts 120 frames, two seconds. The car must not move, and the magnet's start
		// time must shift by those two seconds, so that five seconds of it have still passed.
		Play.Do("click Pause", "frames 120");
		Assert.Equal(Constant.State_Pause, Player.gameState);
		float z = car.position.z;
		Play.Do("click Resume");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.Equal(z, car.position.z);
		Assert.Equal(5, Time.time - Player.powerupTime_xitie, 2);
		// Program turns a fresh Escape press in level 2 into the back key; releasing it first
		// makes the second hold a new press, and that press closes the pause menu.
		Play.Do("hold Escape");
		Assert.NotNull(Play.Find("Resume"));
		Play.Do("release Escape", "hold Escape", "release Escape");
		Assert.Null(Play.Find("Resume"));
		Play.Do("click Pause", "click Music_Button");
		Assert.False(SoundsManager.isSoundPlay || Play.Playing("Run"));
		Assert.NotNull(Play.Find("SlicedSprite"));
		Assert.Null(Play.Find("Background"));
		Play.Do("click Music_Button", "click Score");
		Assert.True(SoundsManager.isSoundPlay);
		Assert.NotNull(Play.Find("top1"));
		Assert.Null(Play.Find("Resume"));
		Play.Do("click Back", "click Main", "frames 1");
		Assert.Equal(0, Engine.level);
	}

	[Fact]
	public void LosingTheLastLifeEndsTheRaceSavesTheScoreAndAgainRestarts()
	{
		Play.Race();
		Play.Place("coin1", 0, 20);
		Play.Do("frames 2");
		// Car 1 has a single life, so this hit must end it; 130 frames later the game-over screen
		// shows the score, the distance and one coin, and saves the score as best and last.
		Play.Place("Enemy1", 0, 15);
		Play.Do("frames 2");
		Assert.Equal(0, Player.life);
		Play.Do("frames 130");
		Assert.Equal(Constant.State_Gameover, Player.gameState);
		int score = (int)Player.getCurScore();
		Assert.Equal(new[] { score + "", Player.distance + "", "1" }, new[] { Play.Text("score"), Play.Text("distance"), Play.Text("coins") });
		Assert.Equal(score, PlayerPrefs.GetInt("top0"));
		Assert.Equal(score, PlayerPrefs.GetInt("lastScore"));
		Play.Do("click Pause");
		Assert.Null(Play.Find("Resume"));
		Play.Do("click Again");
		Assert.Null(Play.Find("Again"));
		Assert.Equal(Constant.State_Ready, Player.gameState);
		Assert.Equal(1, Player.life);
	}

	[Fact]
	public void TheRacesCoinsAreSavedOnLeavingAndBuyACar()
	{
		Play.Race();
		// The 1249 saved coins plus the one picked up make 1250, written out on leaving through
		// Select; that is car 2's price, which leaves 0.
		PlayerPrefs.SetInt("coins", 1249);
		Play.Place("coin1", 0, 20);
		Play.Do("frames 2", "click Pause", "click Select", "frames 1");
		Assert.Equal("1250", Play.Text("CoinNum_label"));
		Play.Do("click Next", "click Buy_Button");
		Assert.Equal("OWNED", Play.Text("Price_label"));
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void TheDebugTextShowsTheFramesPerSecond()
	{
		Play.Start(2);
		// Every frame lasts exactly 1/60 s here, so after 31 frames the rate shown is 60.00.
		Play.Do("frames 31");
		Assert.Equal("60.00", Play.Find("Debug").guiText.text);
	}
}
