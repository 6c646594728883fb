/*
 * Builds the play scenes from shared helpers. Each builder makes a main camera and the GameUi
 * canvas, adds the scene's controller component, and fills that component's public fields with
 * objects it creates; some of these are kept only as Engine.Prefab templates. Catch takes two
 * words from the words table by cave and level, turns their keys into stones in a row of blocks
 * mixed with coins, and wires the player and item buttons. Cantol, Monster, Stones and Trace lay
 * out their own pieces at fixed positions.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>The game scenes: catch levels, arrangement, monster battle, memory stones and trace.</summary>
public static partial class Scenes
{
	/// <summary>The catch levels' words: Latin, then the keys of each syllable. Cave 3 adds those with marks.</summary>
	static readonly string[][] words = {
		new[] { "hana", "a", "n" }, new[] { "kaca", "k", "c" }, new[] { "raja", "r", "j" }, new[] { "nama", "n", "m" },
		new[] { "sagara", "s", "g", "r" }, new[] { "lara", "l", "r" }, new[] { "waja", "w", "j" }, new[] { "bata", "b", "t" },
		new[] { "dada", "f", "f" }, new[] { "kala", "k", "l" }, new[] { "mata", "m", "t" },
		new[] { "siji", "si", "ji" }, new[] { "kulina", "ku", "li", "n" }, new[] { "kuda", "ku", "f" }, new[] { "bali", "b", "li" }, new[] { "sapi", "s", "pi" } };

	/// <summary>The game UI: GUIPause with Play and Pause, and the inactive result panel.</summary>
	static Transform GameUi(bool playing)
	{
		// Play holds the pause button and the item buttons that ItemButton adds. Pause holds the
		// menu and PanelBintang the result screen, and both are built inactive.
		GameObject ui = Ui("UI", null);
		ui.tag = "UI";
		Sound(ui, "musik").Play();
		GUIPause pause = ui.AddComponent<GUIPause>();
		GameObject play = Ui("Play", ui.transform);
		Button("pause", play.transform, pause.UIPause, "||");
		play.SetActive(playing);
		GameObject paused = Ui("Pause", ui.transform);
		GameObject menu = Ui("menu", paused.transform);
		Ui("mati", Button("suara", menu.transform, pause.UISound).transform).SetActive(false);
		Button("lanjut", menu.transform, pause.UIResume, "Lanjut");
		Button("mainmenu", menu.transform, pause.UIGoToMainMenu, "Menu");
		Button("goa", menu.transform, pause.UIGoToMenuGoa, "Goa");
		Button("level", menu.transform, pause.UIGoToMenuLevel, "Level");
		Button("ulang", menu.transform, pause.UIRetry, "Ulang");
		paused.SetActive(false);

		GameObject panel = Ui("PanelBintang", ui.transform);
		Sound(panel, "bintang");
		PanelBintang pb = panel.AddComponent<PanelBintang>();
		pb.gambargoas = new[] { new Sprite("goa1"), new Sprite("goa2"), new Sprite("goa3") };
		pb.suara = new[] { new AudioClip("bintang"), new AudioClip("selesai"), new AudioClip("gagal") };
		Transform isi = Ui("isi", panel.transform).transform;
		Transform bintangs = Ui("bintangs", isi).transform;
		for (int i = 0; i < 3; i++) Ui("bintang", bintangs).SetActive(false);
		Label("level", isi);
		Label("namagoa", isi);
		Button("next", isi, pb.SelesaiNext, "Lanjut").SetActive(false);
		Button("retry", isi, pb.SelesaiRetry, "Ulang").SetActive(false);
		Button("home", isi, pb.GoHome, "Menu");
		Ui("gagal", isi).SetActive(false);
		Ui("goa", isi).AddComponent<UnityEngine.UI.Image>();
		panel.SetActive(false);
		return ui.transform;
	}

	/// <summary>
	/// The first entry is the word and the rest are its keys: {"kulina","ku","li","n"} gives kata
	/// "kulina" and sukukata [ku, li, n].
	/// </summary>
	static Kunci Word(string[] w) { return new Kunci { kata = w[0], sukukata = w.Skip(1).ToArray() }; }

	/// <summary>A stone of the catch level: child 0 its key, and that child's child the Latin hint.</summary>
	static GameObject Stone(string key, Transform parent, float x, float y)
	{
		GameObject batu = Tile("batuaksara", parent, x, y, "Catchable");
		// Kinematic, so the stone stays in its block until Catchable attaches it.
		batu.AddComponent<Rigidbody2D>().isKinematic = true;
		batu.AddComponent<Catchable>();
		batu.AddComponent<Aksara>().enabled = false;
		// Created first so it is child 0: Cantolan reads the letter from GetChild(0)'s TextMesh.
		TextMesh text = Mesh("aksara", batu.transform, key);
		text.gameObject.AddComponent<tesmesh>();
		Mesh("petunjuk", text.transform, Latin(key));
		return batu;
	}

	static Transform ItemButton(string name, Transform ui, UnityEngine.Events.UnityAction use)
	{
		// FindChild("Play") depends on GameUi naming that child. The count label sits at
		// jumlah/angka under the button.
		GameObject b = Button(name, ui.FindChild("Play"), use, name);
		Label("angka", Ui("jumlah", b.transform).transform);
		return b.transform;
	}

	/// <summary>
	/// The player starts at the right and runs left under a row of blocks, each holding a stone or one of
	/// three coins. Cave 3 puts a snake on the path.
	/// </summary>
	static void Catch(int goa, int level)
	{
		Camera cam = MainCamera();
		CameraStatus cs = cam.gameObject.AddComponent<CameraStatus>();
		// CameraStatus compares the camera's edges with these two points, x -8.4 on the left and
		// 14 on the right. The player starts at x 12, near the right bound.
		cs.kiri = Obj("bataskiri", null, -8.4f).transform;
		cs.kanan = Obj("bataskanan", null, 14).transform;
		Transform ui = GameUi(false);
		GameObject gm = Obj("GUIGame", null, 0, 0, "GameManager");
		Sound(gm, "efek");
		gm.AddComponent<SoundManager>().audioclips = new[] { new AudioClip("batuhancur") };
		ItemManager items = gm.AddComponent<ItemManager>();
		GUIGame game = gm.AddComponent<GUIGame>();
		game.ui = ui;
		// Cave 3 takes its first word from the later entries: level 1 gives words[11], level 3
		// words[12], up to level 9 with words[15]. Other caves use words[level - 1]. The second
		// word is always words[level], so level 10 of cave 1 pairs words[9] with words[10].
		string[] a = goa == 3 ? words[10 + (level + 1) / 2] : words[level - 1], b = words[level];
		game.kunci = new[] { Word(a), Word(b) };
		game.jumlahsoal = 2;
		items.maju = ItemButton("maju", ui, game.ItemBoost);
		items.mundur = ItemButton("mundur", ui, game.ItemMundur);

		GameObject player = Tile("player", Obj("pemain").transform, 12, -2, "Player");
		player.AddComponent<Rigidbody2D>().gravityScale = 0;
		player.AddComponent<Animator>();
		Sound(player, "benjul");
		player.AddComponent<Player>();
		Tile("kepala", player.transform, 0, 1).AddComponent<Kepala>();
		// The basket is tagged Contagious with a 2 by 2 box, so Catchable sticks stones that touch
		// it just as if they hit the player.
		Obj("keranjang", player.transform, -1.5f, 0, "Contagious").AddComponent<BoxCollider2D>().size = new Vector2(2, 2);

		var keys = new List<string>();
		foreach (string[] w in new[] { a, b })
		{
			var need = w.Skip(1).Select(k => k.Substring(0, 1)).ToList();
			// Each key is cut to its first letter. A letter is added only while the list holds
			// fewer of it than the current word needs, so a letter shared by both words appears
			// once. Example: sagara (s, g, r) then lara (l, r) gives [s, g, r, l].
			foreach (string k in need) if (keys.Count(x => x == k) < need.Count(x => x == k)) keys.Add(k);
		}
		// Coins go in at indexes 1, 3 and 5: [a, n, k, c] becomes [a, coin, n, coin, k, coin, c].
		// Inserting at 5 needs at least three stones, else Insert throws
		// ArgumentOutOfRangeException.
		for (int i = 0; i < 3; i++) keys.Insert(2 * i + 1, "coin");
		for (int i = 0; i < keys.Count; i++)
		{
			// Blocks run leftward from x 9.5 in steps of 2, so seven entries end at x -2.5.
			GameObject balok = Tile("balok", null, 9.5f - 2 * i, 1.5f, "Thing");
			balok.AddComponent<Destroyable>();
			if (keys[i] != "coin") Stone(keys[i], balok.transform, 0, 0);
			else
			{
				GameObject coin = Tile("coin", balok.transform, 0, 0, "Catchable");
				coin.AddComponent<Rigidbody2D>().isKinematic = true;
				coin.AddComponent<Catchable>();
			}
		}
		Tile("ledakan", null, 3, 2.5f, "Thing").AddComponent<Explosion>();
		Tile("balok", null, 4.5f, 2.5f, "Thing").AddComponent<Destroyable>();

		if (goa == 3)
		{
			// The snake sits at x -2 under ulars inside rintangan, and its attack is a tebas
			// sprite kept as a prefab.
			Ular ular = Tile("ular", Obj("ulars", Obj("rintangan").transform).transform, -2, -2).AddComponent<Ular>();
			ular.speed = 0.05f;
			ular.keKanan = true;
			ular.health = 3;
			ular.time = 2;
			ular.serangan = new[] { Engine.Prefab(Art("tebas")).transform };
		}
	}

	static void Cantol()
	{
		MainCamera();
		Transform ui = GameUi(true);
		GUICantol c = Obj("GUICantol", null, 0, 0, "GameManager").AddComponent<GUICantol>();
		c.panelbintang = ui.FindChild("PanelBintang").GetComponent<PanelBintang>();
		GameObject hook = Engine.Prefab(Tile("cantolan"));
		hook.AddComponent<Rigidbody2D>().isKinematic = true;
		// A trigger, so Cantolan gets OnTriggerEnter2D and OnTriggerExit2D rather than collisions.
		hook.collider2D.isTrigger = true;
		hook.AddComponent<Cantolan>();
		c.precantolan = hook;
		c.preguitext = Engine.Prefab(Mesh("teks", null, "").gameObject);
		Omong omong = Dialog("omong");
		// Dialog puts teks at child 2 with its GUIText isi as child 0, which is the object that
		// gets GUITextFollow.
		omong.transform.GetChild(2).GetChild(0).gameObject.AddComponent<GUITextFollow>();
		c.preomong = Engine.Prefab(omong.gameObject);
		c.soal = Mesh("soal", null, "", 0, 3.5f);
		c.score = Mesh("waktu", null, "", 6, 3.5f);
		c.scoresalah = Mesh("salah", null, "-" + c.waktusalah, 6, 2.5f);
		c.centangbenar = Mesh("benar", null, "V", 0, 2.5f);
		c.judul = Mesh("judul", null, "soal 1", -6, 3.5f);
		foreach (TextMesh t in new[] { c.soal, c.score, c.scoresalah, c.centangbenar, c.judul }) t.gameObject.SetActive(false);
		// Runs one pass more than the marks table has rows. The last tile is hapus, with
		// Tipe.Hapus and text x, which Cantolan treats as clearing every mark. With twelve marks,
		// tiles run from x -7 to 7.4 in steps of 1.2.
		for (int i = 0; i <= marks.GetLength(0); i++)
		{
			bool hapus = i == marks.GetLength(0);
			GameObject mark = Tile(hapus ? "hapus" : marks[i, 0], null, -7 + 1.2f * i, 1.5f);
			Mesh("isi", mark.transform, "");
			Sandhangan s = mark.AddComponent<Sandhangan>();
			s.isi = hapus ? "x" : marks[i, 1];
			// The kind column must name a Sandhangan.Tipe member, or Enum.Parse throws.
			s.tipe = hapus ? Sandhangan.Tipe.Hapus : (Sandhangan.Tipe)System.Enum.Parse(typeof(Sandhangan.Tipe), marks[i, 2]);
		}
		Button("cek", ui.FindChild("Play"), c.CekAksara, "Cek");
	}

	static void Monster(int level)
	{
		MainCamera();
		GameUi(true);
		ContMonster cont = Obj("ContMonster").AddComponent<ContMonster>();
		cont.mhealth = 3;
		cont.phealth = 3;
		GameObject monster = Tile("monster", null, -6, 0, "Monster");
		monster.AddComponent<Animator>();
		Tile("pemain", null, 6, 0, "Player");
		// The question is a kinematic prefab at x -4.5, in front of the monster, handed to
		// ContMonster as presoal.
		GameObject soal = Engine.Prefab(Tile("soal", null, -4.5f, 0));
		soal.AddComponent<Rigidbody2D>().isKinematic = true;
		Mesh("isi", soal.transform, "");
		SoalMonster sm = soal.AddComponent<SoalMonster>();
		sm.aksara = true;
		sm.hit = 1;
		sm.speed = 0.05f;
		sm.cont = cont;
		sm.darahboss = Mesh("darahmonster", null, "" + cont.mhealth, -6, 2);
		sm.darahplayer = Mesh("darahpemain", null, "" + cont.phealth, 6, 2);
		sm.monster = monster;
		cont.presoal = soal;
		GameObject answers = Obj("jawaban", null, 0, -3);
		cont.jawabans = answers.AddComponent<Animator>();
		cont.jawaban = new JawabMonster[3];
		for (int i = 0; i < 3; i++)
		{
			// Three answers at x -3, 0 and 3 under jawaban, each pointing back to cont.
			GameObject t = Tile("jawab" + (i + 1), answers.transform, -3 + 3 * i, 0);
			Mesh("isi", t.transform, "");
			cont.jawaban[i] = t.AddComponent<JawabMonster>();
			cont.jawaban[i].cont = cont;
		}
	}

	static void Stones(int level)
	{
		MainCamera();
		GameUi(true);
		Controller c = Obj("Controller").AddComponent<Controller>();
		c.mauRandom = true;
		c.score = Mesh("skor", null, "0", 0, 4);
		c.stones = new Stone[8];
		for (int i = 0; i < 8; i++)
		{
			// Eight cards in a 4 by 2 grid: x -4.5, -1.5, 1.5 and 4.5, y 1.5 then -1.5. Even
			// indexes get aksara true, so the kinds alternate.
			GameObject card = Tile("kartu" + (i + 1), null, -4.5f + 3 * (i % 4), 1.5f - 3 * (i / 4));
			card.AddComponent<Animator>();
			Mesh("isi", card.transform, "").gameObject.SetActive(false);
			c.stones[i] = card.AddComponent<Stone>();
			c.stones[i].controller = c;
			c.stones[i].aksara = i % 2 == 0;
		}
	}

	/// <summary>Numbered points to pass over in order, around the letter to trace.</summary>
	static void Trace(int level)
	{
		MainCamera();
		GameUi(true);
		TraceControl tc = Obj("TraceControl").AddComponent<TraceControl>();
		// Indexed by level itself; Register sends only the even levels of cave 3 here.
		Mesh("aksara", null, StaticClass.daftaraksara[level], 0, 3.5f);
		float[] xs = { -3, -3, 0, 3, 3 }, ys = { 2, -2, 0, -2, 2 };
		for (int i = 0; i < xs.Length; i++)
		{
			GameObject p = Tile("titik" + (i + 1), null, xs[i], ys[i], "Thing");
			Mesh("nomor", p.transform, "" + (i + 1));
			TraceAgent agent = p.AddComponent<TraceAgent>();
			agent.indeks = i + 1;
			agent.tc = tc;
		}
	}
}
