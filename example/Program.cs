// Plays Unity's part for the game on the engine stand-in: registers the three levels (Levels.cs), loads
// level 0 and reads commands from standard input, one a line, until quit, the end of input or Application.Quit().
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Contains("--android")) Engine.platform = RuntimePlatform.Android;
		Levels.Register();
		Engine.Load(0);
		string line;
		while (!Engine.quit && (line = System.Console.ReadLine()) != null && Command(line)) { }
	}

	static void Say(string text) { System.Console.WriteLine(text); }

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// Carries out one command; false for quit.
	public static bool Command(string line)
	{
		string[] words = line.Trim().Split(' ');
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "quit": return false;
			case "frames": Engine.Frames(int.Parse(rest)); break;
			case "click": Click(rest); break;
			case "hold": Key(System.Enum.Parse<KeyCode>(rest), true); break;
			case "release": Key(System.Enum.Parse<KeyCode>(rest), false); break;
			case "touch":
				if (rest == "none") Engine.touch = null;
				else Engine.touch = new Touch { phase = System.Enum.Parse<TouchPhase>(words[1]), position = new Vector2(Number(words[2]), Number(words[3])) };
				break;
			case "tilt": Engine.acceleration = new Vector3(0, Number(rest), 0); break;
			case "gui": Engine.guiPress = rest; break;
			case "show": Show(); break;
			case "": break;
			default: Say("unknown command: " + line); break;
		}
		return true;
	}

	// Clicks the button of that name, only if one is active on screen.
	static void Click(string name)
	{
		GameObject found = Engine.objects.FirstOrDefault(g => g.name == name && g.active && g.GetComponent<Button>() != null);
		if (found == null) { Say("no button " + name + " on screen"); return; }
		Button button = found.GetComponent<Button>();
		button.target.SendMessage(button.message);
	}

	// In the race, Escape is the phone's back key.
	static void Key(KeyCode key, bool pressed)
	{
		if (pressed && key == KeyCode.Escape && Engine.level == 2 && !Input.GetKey(key)) MainGameUI.instance.onEscClick();
		Engine.Hold(key, pressed);
	}

	// Prints what the screen would show.
	public static void Show()
	{
		GameObject[] shown = Engine.objects.Where(g => g.active).ToArray();
		Say("level " + Engine.level);
		Say("buttons: " + string.Join(", ", shown.Where(g => g.GetComponent<Button>() != null).Select(g => g.name)));
		foreach (GameObject g in shown)
		{
			if (g.GetComponent<UILabel>() != null) Say("label " + g.name + ": " + g.GetComponent<UILabel>().text);
			if (g.GetComponent<UIFilledSprite>() != null) Say("bar " + g.name + ": " + g.GetComponent<UIFilledSprite>().fillAmount.ToString("0.00"));
			if (g.GetComponent<UISlicedSprite>() != null) Say("bar " + g.name + ": " + g.transform.localScale.x);
			if (g.collider != null) Say(g.name + " at x " + g.transform.position.x.ToString("0.0") + ", z " + g.transform.position.z.ToString("0.0"));
		}
		GameObject car = Player.getSelectedCar();
		if (Engine.level == 2 && car)
			Say("car " + car.name + ": flame " + (car.transform.FindChild("flame").gameObject.renderer.enabled ? "on" : "off")
				+ ", tail " + (car.transform.FindChild("tail").gameObject.renderer.enabled ? "on" : "off") + ", shader " + car.renderer.material.shader.name);
		Say("sounds: " + string.Join(", ", shown.Where(g => g.GetComponent<AudioSource>() != null && g.GetComponent<AudioSource>().isPlaying).Select(g => g.name)));
		GameObject debug = GameObject.Find("Debug");
		if (debug) Say("debug: " + debug.guiText.text);
	}
}
