/*
 * Drives the game from text: Main calls Start once to register the scene builders and load splash,
 * then hands each stdin line to Do until input ends. Do splits a command, resolves any object path
 * with Find, performs the input through Click, Drag or Input, then advances one frame with Run.
 * The look, prefs, wait and help commands skip that frame, as do rejected lines. Run reports each
 * scene change it notices by comparing Engine.Loads before and after a frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. Registers every scene, loads splash, then reads typed commands
/// from standard input until it ends; each command is echoed and runs one or more frames.
/// </summary>
public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Do(line);
	}

	public static void Start()
	{
		Scenes.Register();
		Engine.Load("splash");
		Console.WriteLine("-- scene: splash");
	}

	public static void Do(string line)
	{
		Console.WriteLine("> " + line);
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Click and drag resolve their path before the try. When Find prints "no object", go is
		// null, so Click or Drag return false and no frame runs.
		GameObject go = w.Length > 1 && (w[0] == "click" || w[0] == "drag") ? Find(w[1]) : null;
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
				case "look": Look(Engine.Roots, ""); return;
				case "prefs": foreach (var kv in PlayerPrefs.All) Console.WriteLine(kv.Key + " = " + kv.Value); return;
				// Frames are seconds over Engine.FrameTime, rounded to nearest: with a frame time
				// of 0.25, "wait 1" runs 4. It returns so Run(1) adds no frame.
				case "wait": Run((int)Math.Round(Number(w[1]) / Engine.FrameTime)); return;
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
				case "mouse": Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(Number(w[1]), Number(w[2]))); break;
				case "click": if (!Click(go)) return; break;
				case "drag": if (!Drag(go, Number(w[2]), Number(w[3]))) return; break;
				default: Console.WriteLine("commands: look, click PATH, drag PATH X Y, mouse X Y, key KEY, wait SECONDS, prefs"); return;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			// Reached for a missing argument (w[1] past the end), an unparsable number or an
			// unknown KeyCode name. The line is echoed with ? and no frame runs.
			Console.WriteLine("? " + line);
			return;
		}
		Run(1);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			int loads = Engine.Loads;
			Engine.Frame();
			// A frame that loaded a scene changes Engine.Loads. Only then is the new name printed
			// and one more frame run and counted, so a load on the last frame makes the total one
			// more than asked.
			if (loads == Engine.Loads) continue;
			Console.WriteLine("-- scene: " + Application.loadedLevelName);
			Engine.Frame(); // the new scene's Start
			i++;
		}
	}

	/// <summary>A UI Button's onClick, else OnMouseDown and OnMouseUp on an object with an enabled collider.</summary>
	static bool Click(GameObject go)
	{
		if (go == null) return false;
		Button b = go.GetComponent<Button>();
		// An enabled Button wins over colliders. A listener's exception is logged and still counts
		// as a click, so the frame after it runs.
		if (b != null && b.enabled)
		{
			try { b.onClick.Invoke(); }
			catch (Exception e) { Debug.LogException(e); }
			return true;
		}
		if (!Touchable(go)) { Console.WriteLine("nothing to click on " + go.name); return false; }
		// The mouse moves onto the object first, so handlers reading Input.mousePosition see where
		// the press was.
		Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
		Engine.Send(go, "OnMouseDown");
		Engine.Send(go, "OnMouseUp");
		return true;
	}

	static bool Drag(GameObject go, float x, float y)
	{
		if (go == null) return false;
		if (!Touchable(go)) { Console.WriteLine("nothing to drag on " + go.name); return false; }
		Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
		Engine.Send(go, "OnMouseDown");
		Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y));
		Engine.Send(go, "OnMouseDrag");
		Engine.Send(go, "OnMouseUp");
		return true;
	}

	static bool Touchable(GameObject go) { return go.collider2D != null && go.collider2D.enabled; }

	/// <summary>An active object by name or slash path; NAME#N picks the Nth of that name.</summary>
	public static GameObject Find(string path)
	{
		GameObject[] found = Engine.Roots;
		bool top = true;
		foreach (string part in path.Split('/'))
		{
			string[] p = part.Split('#');
			int n = p.Length > 1 ? int.Parse(p[1]) : 1;
			// The first segment searches every root's whole subtree, depth first. Later segments
			// look only at direct children of the previous hit. Example: "isi/bintangs/bintang#2"
			// finds any active isi, then its child bintangs, then the second active bintang among
			// its children.
			var all = top ? found.SelectMany(All) : found.SelectMany(g => g.transform.Cast<Transform>().Select(t => t.gameObject));
			GameObject hit = all.Where(g => g.activeInHierarchy && g.name == p[0]).Skip(n - 1).FirstOrDefault();
			if (hit == null) { Console.WriteLine("no object " + path); return null; }
			found = new[] { hit };
			top = false;
		}
		return found[0];
	}

	static System.Collections.Generic.IEnumerable<GameObject> All(GameObject go)
	{
		return new[] { go }.Concat(go.transform.Cast<Transform>().SelectMany(t => All(t.gameObject)));
	}

	static void Look(GameObject[] objects, string indent)
	{
		foreach (GameObject go in objects.Where(g => g.activeInHierarchy))
		{
			string s = indent + go.name;
			if (go.tag != "Untagged") s += " [" + go.tag + "]";
			s += " " + go.transform.position;
			TextMesh tm = go.GetComponent<TextMesh>();
			Text tx = go.GetComponent<Text>();
			GUIText gt = go.guiText;
			string text = tm != null ? tm.text : tx != null ? tx.text : gt != null ? gt.text : null;
			if (!string.IsNullOrEmpty(text) && (tm == null || tm.enabled)) s += " \"" + text + "\"";
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			Image im = go.GetComponent<Image>();
			Sprite sp = sr != null ? sr.sprite : im != null ? im.sprite : null;
			if (sp != null && sr != null && !sr.enabled) sp = null;
			// (dark) flags a SpriteRenderer whose color or material red channel is under 0.5. The
			// * below marks objects with a Button or an enabled 2D collider.
			if (sp != null) s += " sprite=" + sp.name + (sr != null && (sr.color.r < 0.5f || sr.material.color.r < 0.5f) ? " (dark)" : "");
			if (go.GetComponent<Button>() != null || Touchable(go)) s += " *";
			Console.WriteLine(s);
			Look(go.transform.Cast<Transform>().Select(t => t.gameObject).ToArray(), indent + "  ");
		}
	}
}
