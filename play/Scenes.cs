/*
 * Maps scene names to builder actions in Engine.Scenes and holds the helpers that every builder
 * uses. The helpers stack: Obj makes a positioned, optionally tagged object; Art adds a named
 * sprite; Tile adds a box collider on top. Ui, Label and Button build UI pieces, each button with
 * its listener. Scene builders make a camera, then create objects whose names and child order the
 * game scripts look up, and set those scripts' fields directly.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes the engine used to load, built from the game's own scripts with the children and names
/// their code looks up. Art and sound are blank placeholders with names.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		Engine.Scenes["splash"] = Splash;
		Engine.Scenes["mainmenu"] = MainMenu;
		Engine.Scenes["menustage"] = MenuStage;
		Engine.Scenes["loading"] = Loading;
		Engine.Scenes["toko"] = Toko;
		Engine.Scenes["help"] = Help;
		Engine.Scenes["detail"] = Detail;
		Engine.Scenes["pepak"] = Pepak;
		Engine.Scenes["cantol"] = Cantol;
		for (int goa = 1; goa <= 3; goa++)
		{
			// Fresh copies per iteration: a for loop has one variable, so lambdas capturing goa or
			// level would all see the value left after the loop.
			int g = goa;
			Engine.Scenes["menulevel" + g] = () => MenuLevel(g);
			for (int level = 1; level <= 10; level++)
			{
				int l = level;
				// Cave 2 alternates Monster on odd levels with Stones on even ones, and cave 3
				// uses Trace on even levels. Every other pair goes to Catch: level2_3 builds
				// Monster(3), level3_4 Trace(4), level3_5 Catch(3, 5). The Action casts give the
				// conditional's lambdas a type.
				Engine.Scenes["level" + g + "_" + l] = g == 2 ? (l % 2 == 1 ? () => Monster(l) : (Action)(() => Stones(l)))
					: g == 3 && l % 2 == 0 ? (Action)(() => Trace(l)) : () => Catch(g, l);
			}
		}
	}

	/// <summary>A key's Latin name: "a" gives "ha".</summary>
	static string Latin(string key) { return StaticClass.Transcript(key, "", "", "", ""); }

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		// The parent is set before localPosition, so x and y are relative to the parent, or world
		// coordinates when it is null.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Art(string name, Transform parent = null, float x = 0, float y = 0, string tag = null)
	{
		GameObject go = Obj(name, parent, x, y, tag);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		return go;
	}

	/// <summary>A sprite with a collider: something tapped or touched in the world.</summary>
	static GameObject Tile(string name, Transform parent = null, float x = 0, float y = 0, string tag = null)
	{
		GameObject go = Art(name, parent, x, y, tag);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static TextMesh Mesh(string name, Transform parent, string text, float x = 0, float y = 0)
	{
		TextMesh tm = Obj(name, parent, x, y).AddComponent<TextMesh>();
		tm.text = text;
		return tm;
	}

	static GameObject Ui(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<RectTransform>();
		return go;
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		Text t = Ui(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static GameObject Button(string name, Transform parent, UnityAction click, string text = null)
	{
		GameObject go = Ui(name, parent);
		go.AddComponent<Image>().sprite = new Sprite(name);
		go.AddComponent<Button>().onClick.AddListener(click);
		if (text != null) Label("Text", go.transform, text);
		return go;
	}

	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = new AudioClip(clip);
		return a;
	}

	static Camera MainCamera(float x = 0)
	{
		GameObject go = Obj("Main Camera", null, x, 0, "MainCamera");
		// z is set to -10, behind the scene plane. The MainCamera tag is what Camera.main finds.
		go.transform.localPosition = new Vector3(x, 0, -10);
		return go.AddComponent<Camera>();
	}

	/// <summary>A tile that loads a scene when tapped.</summary>
	static GameObject SceneTile(string name, Transform parent, float x, float y, string scene, string label)
	{
		GameObject go = Tile(name, parent, x, y);
		// With scene set, a tap on ButtonOmong loads that scene.
		go.AddComponent<ButtonOmong>().scene = scene;
		Mesh("label", go.transform, label);
		return go;
	}

	/// <summary>Omong's dialog: child 2 holds the text, child 3 the button.</summary>
	static Omong Dialog(string name, Transform parent = null)
	{
		// Child order matters: latar 0, tokoh 1, teks 2, ok 3. Cantol reaches the text through
		// GetChild(2).GetChild(0).
		GameObject go = Art(name, parent);
		Art("latar", go.transform);
		Art("tokoh", go.transform, -3, 0);
		Obj("teks", go.transform);
		Obj("isi", go.transform.GetChild(2)).AddComponent<GUIText>();
		// The ok ButtonOmong has no scene and the TUTUP default, so a tap hides its parent, the
		// whole dialog.
		Tile("ok", go.transform, 0, -2).AddComponent<ButtonOmong>();
		return go.AddComponent<Omong>();
	}

	static void Splash()
	{
		MainCamera();
		GameObject go = Obj("splash");
		SplashScreen s = go.AddComponent<SplashScreen>();
		s.animation = new AnimationClip("logo", 2);
		s.nextscene = "mainmenu";
		// global:: is needed because the Splash method here hides the Splash component type.
		Art("efek").AddComponent<global::Splash>().speed = 1;
	}

	static void MainMenu()
	{
		MainCamera();
		GUIMenu menu = Obj("GUIMenu").AddComponent<GUIMenu>();
		menu.immortal = Obj("musik", null, 0, 0, "Immortal");
		Sound(menu.immortal, "bgm").Play();
		Omong popup = Dialog("keluar");
		popup.SetText("Keluar dari permainan?");
		popup.gameObject.SetActive(false);
		menu.popup = popup.gameObject;
		string[] scenes = { "menustage", "toko", "help", "detail", "pepak" };
		string[] labels = { "Main", "Toko", "Bantuan", "Pepak", "Aksara" };
		// Scenes and labels pair by index. Tiles sit at y -2, from x -4 to 4 in steps of 2.
		for (int i = 0; i < scenes.Length; i++) SceneTile(scenes[i], null, -4 + 2 * i, -2, scenes[i], labels[i]);
	}

	static void MenuStage()
	{
		MainCamera();
		GUIStage gui = Obj("GUIStage").AddComponent<GUIStage>();
		gui.stage = new SpriteRenderer[3];
		string[] items = { null, "obor", "tali" };
		for (int i = 0; i < 3; i++)
		{
			GameObject goa = Tile("goa" + (i + 1), null, -4 + 4 * i, 0);
			Art("pintu", goa.transform);
			Mesh("nama", goa.transform, "Goa " + (i + 1));
			// Cave 1 opens directly; caves 2 and 3 go through ItemDependancy with obor and tali,
			// so items[0] is never read.
			if (i == 0) goa.AddComponent<ButtonOmong>().scene = "menulevel1";
			else
			{
				ItemDependancy dep = goa.AddComponent<ItemDependancy>();
				dep.item = items[i];
				dep.scene = "menulevel" + (i + 1);
			}
			gui.stage[i] = goa.GetComponent<SpriteRenderer>();
		}
		Omong popup = Dialog("popup");
		popup.gameObject.SetActive(false);
		// Both locked caves share one popup dialog.
		gui.stage[1].GetComponent<ItemDependancy>().popup = popup;
		gui.stage[2].GetComponent<ItemDependancy>().popup = popup;
		gui.kepala = Art("kepala").transform;
		gui.kodemesh = Mesh("kode", null, "", 0, 3);
	}

	static void MenuLevel(int goa)
	{
		MainCamera();
		GUILevel gui = Obj("GUILevel").AddComponent<GUILevel>();
		gui.stage = goa;
		gui.terkunci = new Sprite("terkunci");
		gui.gambar = new Sprite("level");
		gui.level = new SpriteRenderer[10];
		for (int i = 0; i < 10; i++)
		{
			// Ten tiles in two rows of five: x from -6 to 6 in steps of 3, y 1.5 and -1.5.
			GameObject tile = Tile("level" + (i + 1), null, -6 + 3 * (i % 5), 1.5f - 3 * (i / 5));
			Mesh("label", tile.transform, "" + (i + 1));
			for (int b = 1; b <= 3; b++) Art("bintang", tile.transform, b - 2, -1).SetActive(false);
			// Cave 1 tiles cast their index to ButtonLevel1.Level1. Other caves load levelG_N, the
			// same names Register builds.
			if (goa == 1) tile.AddComponent<ButtonLevel1>().level = (ButtonLevel1.Level1)i;
			else tile.AddComponent<ButtonOmong>().scene = "level" + goa + "_" + (i + 1);
			gui.level[i] = tile.GetComponent<SpriteRenderer>();
		}
	}

	static void Loading()
	{
		MainCamera();
		GUILoading gui = Obj("GUILoading").AddComponent<GUILoading>();
		gui.pesan = Label("tips", null);
		gui.database = new[] {
			"Aksara Jawa ada dua puluh: ha na ca ra ka da ta sa wa la pa dha ja ya nya ma ga ba tha nga",
			"Pangkon mematikan vokal aksara",
			"Koin dari goa bisa dibelanjakan di toko" };
	}

	static void Help()
	{
		MainCamera();
		GameObject go = Ui("GUIHelp", null);
		go.AddComponent<Image>().sprite = new Sprite("petunjuk1");
		GUIHelp help = go.AddComponent<GUIHelp>();
		help.petunjuk = new[] { new Sprite("petunjuk1"), new Sprite("petunjuk2"), new Sprite("petunjuk3") };
		Button("next", go.transform, help.Next, ">");
		Button("prev", go.transform, help.Prev, "<");
		Button("close", go.transform, help.Close, "X");
	}
}
