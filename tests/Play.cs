using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a new launch would and plays it through the example's levels and commands.
static class Play
{
	static readonly FieldInfo carDefaults = typeof(GameConfig).GetField("localData", BindingFlags.NonPublic | BindingFlags.Static);
	static readonly string[] defaults = (string[])((string[])carDefaults.GetValue(null)).Clone();

	// No saved preferences, and the scripts' static state as at launch.
	public static void Fresh()
	{
		string file = Path.Combine(Path.GetTempPath(), "racer-tests-prefs.txt");
		File.Delete(file);
		Engine.PrefsFile = file;
		carDefaults.SetValue(null, defaults.Clone());
	}
}
