// Plays the part of the game's three Unity scenes, which are not in the project: each builder makes the
// objects that level's scripts look up, with their names, tags, components and inspector fields.
// The objects are placeholders: nothing is drawn.
using UnityEngine;

// The part an NGUI button message plays in a scene: a click sends its message to its target.
public class Button : MonoBehaviour
{
	/// <summary>
	/// Object whose behaviours get the message: Program.Click looks for an active object of the
	/// clicked name that has a Button, then calls SendMessage(message) on this target.
	/// </summary>
	public GameObject target;
	public string message;
}

/// <summary>
/// Each builder runs inside Engine.Load while its building flag is set, so behaviours added here
/// are not woken one at a time. Once the builder returns, Load wakes the objects that are active
/// and starts them, and only then do the scripts look up these objects by name, tag or the fields
/// set here.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Indices 0, 1 and 2 are the numbers Engine.Load and Application.LoadLevel take; registering
	/// an index again replaces its builder, because Engine.Register writes into a dictionary.
	/// </summary>
	public static void Register()
	{
		Engine.Register(0, StartMenu);
		Engine.Register(1, CarSelect);
		Engine.Register(2, Race);
	}

	/// <summary>
	/// The parent is attached before the position is set.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Makes a child object named after the component and returns the component, so a caller that
	/// needs the object goes through .gameObject, as Btn does.
	/// </summary>
	static T Add<T>(string name, GameObject parent) where T : Component, new() { return Obj(name, parent).AddComponent<T>(); }

	/// <summary>
	/// Called after a panel's children are added, so the panel is inactive when Load runs its wake
	/// pass; its own behaviours, such as the TopUI that Top adds, are neither woken nor updated
	/// until a script activates the panel.
	/// </summary>
	static GameObject Hidden(GameObject g) { g.active = false; return g; }

	/// <summary>
	/// Returns the object rather than the Button, so callers can store it in GameObject fields
	/// (Buy_Button, Play_Button) or hang children on it (Music_Button).
	/// </summary>
	static GameObject Btn(string name, GameObject parent, GameObject target, string message)
	{
		Button b = Add<Button>(name, parent);
		b.target = target;
		b.message = message;
		return b.gameObject;
	}

	/// <summary>
	/// Every box is 10 high, and Engine.Overlap needs twice the centre distance to be below the
	/// summed sizes, so two boxes overlap in y only while their centres are less than 10 apart; the
	/// police at y 3 and a car at y 0 qualify. Pairs where neither side is a trigger, such as cars
	/// and roads, never send OnTriggerEnter.
	/// </summary>
	static void Box(GameObject g, float x, float z, bool trigger)
	{
		Collider c = g.AddComponent<Collider>();
		c.size = new Vector3(x, 10, z);
		c.isTrigger = trigger;
	}

	/// <summary>
	/// Builds labels top1 to top5 and last under the panel; Back sends onRankBackClick to the ui
	/// object passed in, not to the panel, so StartUI and MainGameUI each receive it in their own
	/// level.
	/// </summary>
	static void Top(GameObject panel, GameObject ui)
	{
		TopUI top = panel.AddComponent<TopUI>();
		top.labels = new UILabel[5];
		for (int i = 0; i < 5; i++) top.labels[i] = Add<UILabel>("top" + (i + 1), panel);
		top.lastLabel = Add<UILabel>("last", panel);
		Btn("Back", panel, ui, "onRankBackClick");
	}

	static void StartMenu()
	{
		GameObject music = Obj("Main_music");
		music.AddComponent<Main_music>().Main_bg = music.AddComponent<AudioSource>();
		Main_RoadManager roads = Obj("Main_RoadManager").AddComponent<Main_RoadManager>();
		// Centres at z 300, 150 and 0 with 150-long boxes put the three pieces end to end, from z
		// -75 to 375.
		roads.M_Road_1 = Obj("M_Road_1", null, 0, 0, 300);
		roads.M_Road_2 = Obj("M_Road_2", null, 0, 0, 150);
		roads.M_Road_3 = Obj("M_Road_3", null, 0, 0, 0);
		Box(roads.M_Road_1, 70, 150, false);
		Box(roads.M_Road_2, 70, 150, false);
		Box(roads.M_Road_3, 70, 150, false);
		Obj("AdunionEntry").AddComponent<AdunionEntry>();
		GameObject ui = Obj("UI");
		StartUI start = ui.AddComponent<StartUI>();
		start.welcomePanel = Obj("welcomePanel", ui);
		Btn("Play", start.welcomePanel, ui, "onPlayClick");
		Btn("Score", start.welcomePanel, ui, "onScoreClick");
		Btn("Exit", start.welcomePanel, ui, "showConfirmExit");
		start.exitPanel = Obj("exitPanel", ui);
		Btn("Quit", start.exitPanel, ui, "onExitClick");
		Btn("Cancel", start.exitPanel, ui, "onCancelBtnClick");
		Btn("Rate", start.exitPanel, ui, "onRateBtnClick");
		// Of the three start panels, only welcomePanel is left active at load.
		Hidden(start.exitPanel);
		start.scorePanel = Obj("scorePanel", ui);
		Top(start.scorePanel, ui);
		Hidden(start.scorePanel);
	}

	static void CarSelect()
	{
		GameObject music = Obj("SelectedMusic");
		music.AddComponent<SelectedMusic>().Sele_bg = music.AddComponent<AudioSource>();
		GameObject shower = Obj("CarShower");
		shower.AddComponent<CarShower>();
		// Car1 to Car3 here are empty children of CarShower, not the race cars that Car builds.
		for (int i = 1; i <= 3; i++) Obj("Car" + i, shower);
		GameObject ui = Obj("UI");
		SelectCarUI select = ui.AddComponent<SelectCarUI>();
		// Program.Show reports each sliced sprite by its localScale.x.
		select.ACC_label = Add<UISlicedSprite>("ACC_label", ui);
		select.SPD_label = Add<UISlicedSprite>("SPD_label", ui);
		select.LIFE_label = Add<UISlicedSprite>("LIFE_label", ui);
		select.CTRL_label = Add<UISlicedSprite>("CTRL_label", ui);
		select.CoinNum_label = Add<UILabel>("CoinNum_label", ui);
		select.Price_label = Add<UILabel>("Price_label", ui);
		// Index i in locks and names belongs to car i + 1; index 0, for example, holds Lock1 and
		// the Name1 label that reads "car1".
		select.locks = new GameObject[3];
		select.names = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			select.locks[i] = Obj("Lock" + (i + 1), ui);
			UILabel name = Add<UILabel>("Name" + (i + 1), ui);
			name.text = "car" + (i + 1);
			select.names[i] = name.gameObject;
		}
		// All five select-screen buttons send their messages to the ui object that holds
		// SelectCarUI.
		select.Buy_Button = Btn("Buy_Button", ui, ui, "onBuyClick");
		select.Play_Button = Btn("Play_Button", ui, ui, "onPlayClick");
		Btn("Next", ui, ui, "onNextClick");
		Btn("Prev", ui, ui, "onPrevClick");
		Btn("Back", ui, ui, "onBackClick");
	}

	static AudioSource Sound(string name, GameObject parent) { return Add<AudioSource>(name, parent); }

	/// <summary>
	/// The race builds Car1 to Car3, each at the origin and left in the level. Its 8 by 20 box
	/// spans x -4 to 4 and z -10 to 10, so the wheels sit on its edges: L on the left at x -4, R at
	/// x 4, 1 in front at z 6 and 2 behind at z -6.
	/// </summary>
	static void Car(int i)
	{
		GameObject car = Obj("Car" + i);
		car.AddComponent<MeshRenderer>().material.shader = Shader.Find("Unlit/Texture");
		Box(car, 8, 20, false);
		Car_Manager wheels = car.AddComponent<Car_Manager>();
		wheels._car = car;
		wheels._L1 = Obj("L1", car, -4, 0, 6);
		wheels._L2 = Obj("L2", car, -4, 0, -6);
		wheels._R1 = Obj("R1", car, 4, 0, 6);
		wheels._R2 = Obj("R2", car, 4, 0, -6);
		// Program.Show finds the flame and tail children by name and reads renderer.enabled, so
		// each one needs a MeshRenderer.
		Add<AccFrame>("flame", car).gameObject.AddComponent<MeshRenderer>();
		Add<TailFrame>("tail", car).gameObject.AddComponent<MeshRenderer>();
	}

	// Each tile runs 100 along z from its "start" to its "end", whatever the rotation RoadManager gives its type.
	static GameObject Road(int type, float x, float y)
	{
		GameObject road = Obj("Road" + type);
		road.transform.rotation = Quaternion.Euler(x, y, 0);
		road.AddComponent<SmoothMove>();
		Obj("start", road, 0, 0, -50);
		Obj("end", road, 0, 0, 50);
		// Engine.Prefab removes the tile, its start and its end from the level's objects, so the
		// template is neither updated nor checked for collisions; copies made through
		// Engine.Instantiate are added back to the level.
		Engine.Prefab(road);
		return road;
	}

	/// <summary>
	/// The three power-ups differ only in T; each gets a trigger box 14 wide and 40 long and is
	/// then taken out of the level as a prefab.
	/// </summary>
	static GameObject Item<T>(string name) where T : Component, new()
	{
		GameObject item = Obj(name);
		item.AddComponent<T>();
		item.AddComponent<PowerupMove>();
		item.AddComponent<ItemInit>();
		Box(item, 14, 40, true);
		Engine.Prefab(item);
		return item;
	}

	static GameObject Label(string name, GameObject parent, string text)
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label.gameObject;
	}

	static void Race()
	{
		GameObject sounds = Obj("SoundsManager");
		SoundsManager sm = sounds.AddComponent<SoundsManager>();
		sm.police = Sound("police", sounds);
		sm.getCoin = Sound("getCoin", sounds);
		sm.Acc = Sound("Acc", sounds);
		sm.Stop = Sound("Stop", sounds);
		sm.Ready_321 = Sound("Ready_321", sounds);
		sm.Run = Sound("Run", sounds);
		sm.Destory_music = Sound("Destory_music", sounds);

		GameObject player = Obj("Player");
		player.AddComponent<Player>();
		player.AddComponent<Controller>();
		Obj("car", player);
		for (int i = 1; i <= 3; i++) Car(i);

		// The camera sits 30 up and 60 behind the origin, and the police sits 150 behind; both
		// follow the player through ObjectFllow.
		GameObject camera = Obj("Main Camera", null, 0, 30, -60);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<ObjectFllow>().target = player;
		GameObject police = Obj("Police", null, 0, 3, -150);
		police.tag = "Police";
		police.AddComponent<ObjectFllow>().target = player;
		police.AddComponent<Test>();
		Box(police, 8, 20, true);
		GameObject rail = Obj("RailL", null, -37, 0, 0);
		rail.AddComponent<ObjectFllow>().target = player;
		rail.AddComponent<RailTrigger>();
		Box(rail, 4, 400, true);

		RoadManager roads = Obj("RoadManager").AddComponent<RoadManager>();
		roads.Road1 = Road(1, 0, 180);
		roads.Road2 = Road(2, 270, 0);
		roads.Road3 = Road(3, 0, 180);
		roads.Road4 = Road(4, 0, 0);

		for (int i = 0; i < 6; i++)
		{
			// Six enemies 300 apart from z 600, so Enemy1 is at 600 and Enemy6 at 2100; ID runs 0
			// to 5, one less than the number in the name.
			GameObject enemy = Obj("Enemy" + (i + 1), null, 0, 0, 600 + 300 * i);
			enemy.tag = "Enemy";
			enemy.AddComponent<EnemyAI>().ID = i;
			enemy.AddComponent<Move>();
			enemy.AddComponent<Test>();
			Box(enemy, 8, 20, true);
			Obj("AI1", enemy);
			Obj("AI2", enemy);
		}

		GameObject sprite = Obj("coinSprite");
		sprite.AddComponent<GUITexture>();
		sprite.AddComponent<GoldSprite>();
		// Made a prefab before the coins are built, so each coin's CoinTrigger holds the prefab's
		// GUITexture, not one that is in the level.
		Engine.Prefab(sprite);
		for (int i = 0; i < 6; i++)
		{
			// Coins sit 5 up, 50 apart from z 1000, so coin1 is at 1000 and coin6 at 1250; id runs
			// 0 to 5.
			GameObject coin = Obj("coin" + (i + 1), null, 0, 5, 1000 + 50 * i);
			coin.tag = "Coin";
			CoinTrigger trigger = coin.AddComponent<CoinTrigger>();
			trigger.id = i;
			trigger.coinSprite = sprite.GetComponent<GUITexture>();
			coin.AddComponent<Move>().isEnermy = false;
			coin.AddComponent<PowerupMegnet>();
			Box(coin, 10, 30, true);
		}

		ItemManager items = Obj("ItemManager").AddComponent<ItemManager>();
		items.Jiasu = Item<InvincibleTrigger>("Jiasu");
		items.Xitie = Item<MegnetTrigger>("Xitie");
		items.Yinshen = Item<InvisibleTrigger>("Yinshen");
		Obj("EnemyManager").AddComponent<EnemyManager>();
		Obj("CoinInit").AddComponent<CoinInit>();
		Obj("Pause").AddComponent<Pause>();
		// Program.Show finds this object by the name "Debug" and prints its guiText text.
		GameObject debug = Obj("Debug");
		debug.AddComponent<GUIText>();
		debug.AddComponent<Console>();

		GameObject ui = Obj("UI");
		MainGameUI game = ui.AddComponent<MainGameUI>();
		GameObject main = game.mainGamePanel = Obj("mainGamePanel", ui);
		game.left_Fill = Add<UIFilledSprite>("left_Fill", main);
		game.right_Fill = Add<UIFilledSprite>("right_Fill", main);
		game.life_Fill = Add<UIFilledSprite>("life_Fill", main);
		game.score_label = Add<UILabel>("score_label", main);
		game.time_label = Add<UILabel>("time_label", main);
		game.coin_label = Add<UILabel>("coin_label", main);
		game.speed_label = Add<UILabel>("speed_label", main);
		game.itemIcon1 = Obj("itemIcon1", main);
		game.itemIcon2 = Obj("itemIcon2", main);
		game.itemIcon3 = Obj("itemIcon3", main);
		game.touchTips = Obj("touchTips", main);
		game.hurtScreen = Obj("hurtScreen", main);
		Btn("Pause", main, ui, "onPauseClick");

		GameObject pause = game.pausePanel = Obj("pausePanel", ui);
		Btn("Resume", pause, ui, "onResumeClick");
		// Music_Button gets two children, Background and SlicedSprite, and SlicedSprite starts
		// hidden.
		GameObject music = Btn("Music_Button", pause, ui, "onSoundClick");
		Obj("Background", music);
		Hidden(Obj("SlicedSprite", music));
		Btn("Score", pause, ui, "onScoreClick");
		Btn("Select", pause, ui, "onSelectClick");
		Btn("Main", pause, ui, "onMainClick");

		// None of the race panels is hidden here, unlike exitPanel and scorePanel in the start
		// menu.
		game.rankListPanel = Obj("rankListPanel", ui);
		Top(game.rankListPanel, ui);

		GameObject over = game.gameOverPanel = Obj("gameOverPanel", ui);
		// GameOverUI sits on the panel itself, and its labels carry shorter names than its fields;
		// for example, hScore_label is the object "best".
		GameOverUI result = over.AddComponent<GameOverUI>();
		result.score_label = Add<UILabel>("score", over);
		result.hScore_label = Add<UILabel>("best", over);
		result.dis_label = Add<UILabel>("distance", over);
		result.time_label = Add<UILabel>("time", over);
		result.coin_label = Add<UILabel>("coins", over);
		Btn("Again", over, ui, "onAgainClick");
		Btn("Score", over, ui, "onScoreClick");
		Btn("Select", over, ui, "onSelectClick");
		Btn("Main", over, ui, "onMainClick");

		GameObject ready = game.readyPanel = Obj("readyPanel", ui);
		ReadyUI count = ready.AddComponent<ReadyUI>();
		// The countdown labels are made already showing 3, 2, 1 and GO.
		count.label3 = Label("label3", ready, "3");
		count.label2 = Label("label2", ready, "2");
		count.label1 = Label("label1", ready, "1");
		count.labelGO = Label("labelGO", ready, "GO");
	}
}
