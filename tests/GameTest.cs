using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the example's scenes and commands, as a player would, with its own PlayerPrefs file.
public abstract class GameTest : IDisposable
{
	protected string output;
	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		Engine.prefsFile = prefs;
		Engine.Reset();
	}

	public void Dispose() => File.Delete(prefs);

	protected static string Folder(string path)
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.sln"))) dir = Path.GetDirectoryName(dir);
		return Path.Combine(dir, path);
	}

	// Each start is a fresh run of the player, so the game's static fields start over too.
	protected void Start(string start = null, string promo = "stubs/promo")
	{
		foreach (Type t in typeof(GolfGameManager).Assembly.GetTypes().Where(t => !t.Name.Contains('<') && !t.IsGenericTypeDefinition))
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			t.TypeInitializer?.Invoke(null, null);
		}
		Environment.SetEnvironmentVariable("WWW_HOSTS", "www.zalnetor.com=" + Folder(promo));
		output = Play.Start(start);
	}

	protected string Do(params string[] commands) => string.Concat(commands.Select(c => output = Play.Command(c)));

	protected static GUIRecord Button(string name) => Engine.screen.FirstOrDefault(r => r.kind == "button" && Play.Name(r) == name);
	protected static bool Shows(string name) => Button(name) != null;
	protected static bool Enabled(string name) => Button(name).enabled;
	protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
	protected static Transform Ball => GameObject.FindWithTag("ball").transform;

	protected void ToMainMenu() { Start(); Do("wait 70"); }

	protected void ToLevel(int level)
	{
		ToMainMenu();
		Do("click Play");
		if (level > 10) Do("click LeftButton");
		Do("click " + level, "wait 30", "click Continue", "wait 20");
	}

	// Two taps on the Shoot control, the power bar running between them.
	protected string Shoot(int frames = 59) => Do("touch 914 650", "wait " + frames, "touch 914 650");
}
