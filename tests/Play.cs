using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a new launch would and plays it through the example's levels and commands.
static class Play
{
	/// <summary>
	/// These are the private car defaults. The copy below is taken once, before any test changes
	/// the array.
	/// </summary>
	static readonly FieldInfo carDefaults = typeof(GameConfig).GetField("localData", BindingFlags.NonPublic | BindingFlags.Static);
	static readonly string[] defaults = (string[])((string[])carDefaults.GetValue(null)).Clone();

	// The next launch: what was saved stays, the scripts' static state is as at launch.
	public static void Relaunch()
	{
		// Every test shares this one prefs file, which is why tests run one at a time.
		Engine.PrefsFile = Path.Combine(Path.GetTempPath(), "racer-tests-prefs.txt");
		// A clone is stored, so a test that writes into the array cannot change the copy used by
		// later launches.
		carDefaults.SetValue(null, defaults.Clone());
		Player.coins = Player.items = 0;
		Player.ratio = 0.1f;
		ItemManager.itemObject = null;
		Pause.isEnabled = false;
		SoundsManager.isSoundPlay = Controller.isControlAble = true;
		Engine.quit = false;
		Engine.touch = null;
		Engine.acceleration = Vector3.zero;
		// This releases any key left held by an earlier test.
		foreach (KeyCode key in System.Enum.GetValues(typeof(KeyCode))) Engine.Hold(key, false);
	}

	// A first launch: nothing saved.
	public static void Fresh()
	{
		// File.Delete does not throw when the file is absent.
		File.Delete(Path.Combine(Path.GetTempPath(), "racer-tests-prefs.txt"));
		Relaunch();
	}

	public static void Start(int level, int car = 1, bool android = false)
	{
		Fresh();
		Load(level, car, android);
	}

	public static void Load(int level, int car = 1, bool android = false)
	{
		// The car and platform are set before the level loads, so the level's scripts see them.
		CarShower.selectedIndex = car;
		Engine.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Levels.Register();
		Engine.Load(level);
	}

	// A race with that car, run until it has started, with the traffic moved far ahead.
	public static Transform Race(int car = 1, bool android = false)
	{
		Start(2, car, android);
		// At 60 frames a second, 245 frames is about four seconds, which is past the countdown.
		Do("frames 245");
		ClearTraffic();
		return Find("Player").transform;
	}

	// Moves the six traffic cars far ahead of the car, out of its way.
	public static void ClearTraffic()
	{
		// This puts Enemy1 to Enemy6 between 21000 and 26000 ahead, 1000 apart.
		for (int i = 1; i <= 6; i++) Place("Enemy" + i, 0, 20000 + 1000 * i);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static bool Playing(string name) { return Find(name).GetComponent<AudioSource>().isPlaying; }

	public static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }

	// Puts an object of the level dz ahead of the car and dx beside it, at its own height.
	public static void Place(string name, float dx, float dz)
	{
		Vector3 car = Find("Player").transform.position;
		Transform t = Find(name).transform;
		t.position = new Vector3(car.x + dx, t.position.y, car.z + dz);
	}

	// What the game printed while doing that.
	public static string Output(System.Action act)
	{
		// Standard output is restored in finally, so a failing action cannot leave later output
		// captured.
		TextWriter stdout = System.Console.Out;
		StringWriter text = new StringWriter();
		System.Console.SetOut(text);
		try { act(); }
		finally { System.Console.SetOut(stdout); }
		return text.ToString();
	}
}
