using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's scenes with the calls a player's typed commands make.</summary>
static class Game
{
	static Game() { Scenes.Register(); }

	/// <summary>A fresh run: no saved data, a fixed seed, the scene built and started.</summary>
	public static void Load(string scene)
	{
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 7;
		Open(scene);
	}

	/// <summary>The scene built and started, saved data kept.</summary>
	public static void Open(string scene)
	{
		Engine.Load(scene);
		Host.Run(1);
	}

	public static void Do(params string[] commands) { foreach (string c in commands) Host.Do(c); }
	public static GameObject Find(string path) { return Host.Find(path); }
	public static T Get<T>(string path) where T : class { return Host.Find(path).GetComponent<T>(); }
	public static string Text(string path) { return Get<UnityEngine.UI.Text>(path).text; }
	public static string Scene { get { return Application.loadedLevelName; } }
	public static PanelBintang Panel { get { return GameObject.FindGameObjectWithTag("UI").transform.FindChild("PanelBintang").GetComponent<PanelBintang>(); } }
}
