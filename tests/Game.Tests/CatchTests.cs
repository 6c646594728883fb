/*
 * Plays the catch levels and the cantol arrangement scene that follows them. In a catch level the
 * player runs past blocks, and tapping a block drops its stone or coin. In cantol the caught
 * stones are dragged onto hooks to spell words. Start sets item counts in PlayerPrefs and waits
 * until the player is enabled. Tap waits on the player's x and speed before clicking a block, and
 * CatchAll and Arrange chain these steps into a full run. Blocks are addressed as balok#n by their
 * place among root objects named balok, and stones likewise as batuaksara#n.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CatchTests
{
	/// <summary>Loads a catch level with these saved counts, then waits for the camera pan to end.</summary>
	static Player Start(string level, params string[] items)
	{
		PlayerPrefs.DeleteAll();
		foreach (string item in items) PlayerPrefs.SetInt(item.Split('=')[0], int.Parse(item.Split('=')[1]));
		// Uses Open rather than Load, so the counts just set are kept; Load would clear them and
		// reset the seed.
		Game.Open(level);
		Player p = Game.Get<Player>("player");
		while (!p.enabled) Game.Do("wait 0.02");
		Game.Do("wait 0.02");
		return p;
	}

	/// <summary>The blocks that hold a stone or a coin, in the order the player runs under them.</summary>
	static GameObject[] Blocks()
	{
		// Highest x comes first because the player runs leftward: Tap measures the player's x
		// minus the block's x and scales the margin by the negated velocity.
		return Engine.Roots.Where(g => g.name == "balok" && g.transform.childCount > 0).OrderByDescending(g => g.transform.position.x).ToArray();
	}

	/// <summary>Waits until the player is at most this far right of the block (more the faster it runs), then taps it.</summary>
	static void Tap(Player p, GameObject block, float near, float perSpeed)
	{
		while (p.transform.position.x - block.transform.position.x > near + perSpeed * -p.rigidbody2D.velocity.x) Game.Do("wait 0.02");
		// The index counts every root block named balok, empty ones included, and #n starts at 1.
		Game.Do("click balok#" + (Engine.Roots.Where(g => g.name == "balok").ToList().IndexOf(block) + 1));
	}

	/// <summary>Taps every stone's block and the first coins' ahead of the player, so all fall into the basket, then runs out of view into cantol.</summary>
	static void CatchAll(string level, int coins, params string[] items)
	{
		Player p = Start(level, items);
		foreach (GameObject block in Blocks())
			if (block.transform.GetChild(0).name != "coin" || coins-- > 0) Tap(p, block, 3, 0.64f);
		// Five seconds lets the run end and the cantol scene load, as the first test checks.
		Game.Do("wait 5");
	}

	/// <summary>Drags the stones of the current word onto the hooks, left to right, and checks; gives the number of hooks.</summary>
	static int Arrange()
	{
		string kata = Game.Get<TextMesh>("soal").text;
		// The word's syllables in order, found by the word that soal shows.
		string[] keys = StaticClass.GetKunci().First(k => k.kata == kata).sukukata;
		// Only active cantolan clones count, sorted left to right, so syllable i goes to the i-th
		// hook from the left.
		var hooks = Engine.Roots.Where(g => g.name == "cantolan(Clone)" && g.activeSelf).OrderBy(g => g.transform.position.x).ToArray();
		var stones = GameObject.FindGameObjectsWithTag("Immortal").ToList();
		for (int i = 0; i < keys.Length; i++)
		{
			// Each stone is removed once used, so a syllable that repeats picks a second stone.
			GameObject stone = stones.First(s => s.transform.GetChild(0).GetComponent<TextMesh>().text == keys[i]);
			stones.Remove(stone);
			Vector3 at = hooks[i].transform.position;
			Game.Do("drag batuaksara#" + (Engine.Roots.Where(g => g.name == "batuaksara").ToList().IndexOf(stone) + 1) + " " + at.x + " " + at.y);
		}
		Game.Do("click cek");
		return hooks.Length;
	}

	[Fact]
	public void CatchLevelPansRunsBreaksABlockAndCatchesItsStonesAndCoin()
	{
		Game.Load("level1_1");
		Game.Do("wait 1");
		Assert.False(Game.Get<Player>("player").enabled);
		Assert.True(Camera.main.transform.position.x > 2);
		CatchAll("level1_1", 1);
		Assert.Contains("batuhancur", Game.Find("GUIGame").GetComponent<AudioSource>().played);
		Assert.Equal("cantol", Game.Scene);
		// Four stones tagged Immortal from level1_1 survive into cantol.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Immortal").Length);
		Assert.Equal(1, StaticClass.GetJumlahCoin());
	}

	[Fact]
	public void CatchLevelIsLostByAStoneLeftBehindOrThreeHeadHits()
	{
		Start("level1_1");
		// With no taps the player runs past a stone. After 6 seconds the level is lost, the scene
		// is not changed and nothing is saved.
		Game.Do("wait 6");
		Assert.Equal("level1_1", Game.Scene);
		Assert.True(Game.Panel.gameObject.activeSelf && !Game.Panel.menangkah);
		Assert.Empty(PlayerPrefs.All);

		Player p = Start("level1_1");
		for (int hit = 0; hit < 3; hit++)
		{
			Assert.False(Game.Panel.gameObject.activeSelf);
			while (p.berhenti) Game.Do("wait 0.02");
			// Chooses the first block, in running order, that is still ahead by more than 0.5 +
			// 0.55 per unit of speed. It is then tapped late, at 0.4 + 0.55 per unit of speed, so
			// that the falling item ends with kepala set.
			GameObject block = Blocks().First(b => p.transform.position.x - b.transform.position.x > 0.5f - 0.55f * p.rigidbody2D.velocity.x);
			Catchable falling = block.transform.GetChild(0).GetComponent<Catchable>();
			Tap(p, block, 0.4f, 0.55f);
			Game.Do("wait 0.7");
			Assert.True(falling.kepala);
		}
		Assert.True(Game.Panel.gameObject.activeSelf && !Game.Panel.menangkah);
		// After three such hits the lose panel shows and the player object is gone.
		Assert.Null(Game.Find("player"));
	}

	[Fact]
	public void BoughtItemsShowTheirCountAndChangeTheRunForHalfASecond()
	{
		Player p = Start("level1_1", "itemmaju=1", "itemmundur=2");
		// Each item button shows its saved count under jumlah/angka.
		Assert.Equal("1", Game.Text("maju/jumlah/angka"));
		Assert.Equal("2", Game.Text("mundur/jumlah/angka"));
		Game.Do("click maju");
		Assert.True(p.boost);
		// Using the only maju removes its button and saves the count as 0; boost is off again
		// after half a second.
		Assert.Null(Game.Find("maju"));
		Assert.Equal(0, PlayerPrefs.GetInt("itemmaju"));
		Game.Do("wait 0.5");
		Assert.False(p.boost);
		Game.Do("click mundur", "wait 0.2");
		// mundur makes velocity.x positive and lowers both the shown and the saved count from 2 to
		// 1.
		Assert.True(p.mundur && p.rigidbody2D.velocity.x > 0);
		Assert.Equal("1", Game.Text("mundur/jumlah/angka"));
		Assert.Equal(1, PlayerPrefs.GetInt("itemmundur"));
	}

	[Fact]
	public void SnakeStartsAfterItsDelayAndDiesToAnEquippedWeaponElseItWins()
	{
		// With damagesenjata 3, one click brings the snake's health to 0 and a second click
		// removes it.
		Start("level3_1", "damagesenjata=3");
		Ular ular = Game.Get<Ular>("ular");
		float x = ular.transform.position.x;
		Game.Do("wait 0.2");
		Assert.True(ular.transform.position.x > x);
		Game.Do("click ular");
		Assert.Equal(0, ular.health);
		Game.Do("click ular");
		Assert.Null(Game.Find("ular"));

		// With no weapon set, clicking leaves the snake's health at 3, and within 4 seconds the
		// player is gone and the level is lost.
		Start("level3_1");
		ular = Game.Get<Ular>("ular");
		Game.Do("click ular");
		Assert.Equal(3, ular.health);
		Game.Do("wait 4");
		Assert.Null(Game.Find("player"));
		Assert.True(Game.Panel.gameObject.activeSelf && !Game.Panel.menangkah);
	}

	[Fact]
	public void ArrangementChecksHooksCostsTimeForWrongOnesAndWinsOnTheLastWord()
	{
		CatchAll("level1_5", 0, "itemwulu=1");
		GUICantol c = Game.Get<GUICantol>("GUICantol");
		// The cantol scene opens with timeScale 0 and resumes on ok.
		Assert.Equal(0, Time.timeScale);
		Game.Do("click ok");
		Assert.Equal(1, Time.timeScale);
		Game.Do("click cek");
		// Checking empty hooks costs nothing, so waktu stays at 60.
		Assert.Equal(60, c.waktu);

		Vector3 hook = Engine.Roots.First(g => g.name == "cantolan(Clone)" && g.activeSelf).transform.position;
		Vector3 wulu = Game.Find("wulu").transform.position;
		string kata = c.soal.text;
		string wrong = GameObject.FindGameObjectsWithTag("Immortal").Select(s => s.transform.GetChild(0).GetComponent<TextMesh>().text)
			.First(k => k != StaticClass.GetKunci().First(w => w.kata == kata).sukukata[0]);
		int index = Engine.Roots.Where(g => g.name == "batuaksara").ToList().FindIndex(s => s.transform.GetChild(0).GetComponent<TextMesh>().text == wrong);
		Vector3 hook2 = Engine.Roots.Where(g => g.name == "cantolan(Clone)" && g.activeSelf).ElementAt(1).transform.position;
		// Puts a stone that is not the word's first syllable on the first hook, drops wulu there,
		// then tries wulu on the second hook. The first hook's hasil becomes the stone's text plus
		// "i", and wulu ends back at its own place.
		Game.Do("drag batuaksara#" + (index + 1) + " " + hook.x + " " + hook.y, "drag wulu " + hook.x + " " + hook.y,
			"drag wulu " + hook2.x + " " + hook2.y, "click cek");
		Assert.Equal(wrong + "i", Engine.Roots.First(g => g.name == "cantolan(Clone)").GetComponent<Cantolan>().hasil);
		Assert.Equal(wulu, Game.Find("wulu").transform.position);
		Assert.Equal(50, c.waktu);
		// The wrong check shows X and takes 10 from waktu, 60 to 50.
		Assert.Equal("X", Engine.Roots.First(g => g.name == "teks(Clone)" && g.activeSelf).GetComponent<TextMesh>().text);
		Game.Do("drag hapus " + hook2.x + " " + hook2.y);
		Game.Do("drag batuaksara#" + (index + 1) + " -6 0");

		int hooks = Arrange();
		Assert.Equal("soal 2", c.judul.text);
		Assert.NotEqual(kata, c.soal.text);
		Assert.False(Game.Panel.gameObject.activeSelf);
		// The two words of level1_5 have 5 hooks between them. Arranging the second word wins, and
		// no Immortal stones remain.
		Assert.Equal(5, hooks + Arrange());
		Assert.True(Game.Panel.gameObject.activeSelf && Game.Panel.menangkah);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Immortal"));
		// Letting the 61-second timer run out after the win keeps menangkah set.
		Game.Do("wait 61");
		Assert.True(Game.Panel.menangkah);
	}

	[Fact]
	public void ArrangementTimeOutLoses()
	{
		CatchAll("level1_1", 0);
		Game.Do("click ok", "wait 61");
		Assert.True(Game.Panel.gameObject.activeSelf && !Game.Panel.menangkah);
		// On timeout the timer text reads 0.
		Assert.Equal("0", Game.Get<TextMesh>("waktu").text);
	}

	[Fact]
	public void WinPanelShowsAStarASecondSavesAndOpensTheNextLevel()
	{
		CatchAll("level1_1", 3);
		Game.Do("click ok");
		Arrange();
		Arrange();
		// next is hidden at first. The stars appear one at a time: the first after 1.1 seconds,
		// the third two seconds later.
		Assert.Null(Game.Find("next"));
		Assert.Equal("Goa Ireng", Game.Text("namagoa"));
		Game.Do("wait 1.1");
		Assert.NotNull(Game.Find("bintangs/bintang"));
		Game.Do("wait 2");
		Assert.NotNull(Game.Find("bintangs/bintang#3"));
		// Saved: 3 stars for level index 0, and index 1 unlocked in levels1.
		Assert.Equal(3, PlayerPrefsX.GetIntArray("bintangs1", 0, 10)[0]);
		Assert.Equal(3, PlayerPrefs.GetInt("coins"));
		Assert.True(PlayerPrefsX.GetBoolArray("levels1", false, 10)[1]);
		// next loads menulevel1 after 3.1 seconds. There level2 can be clicked, level1 shows a
		// star, and clicking level2 opens level1_2.
		Game.Do("click next", "wait 3.1");
		Assert.Equal("menulevel1", Game.Scene);
		Assert.True(Game.Find("level2").collider2D.enabled);
		Assert.NotNull(Game.Find("level1/bintang"));
		Game.Do("click level2");
		Assert.Equal("level1_2", Game.Scene);
	}

	[Fact]
	public void LevelTenOpensTheNextCave()
	{
		CatchAll("level1_10", 2);
		Game.Do("click ok");
		Arrange();
		Arrange();
		Assert.Equal("Level 10", Game.Text("isi/level"));
		// Finishing level 10 marks the second cave open in stages and writes no levels1 key. The
		// cave menu then enables goa2 and shows a non-empty code.
		Assert.Equal(new[] { false, true, false }, PlayerPrefsX.GetBoolArray("stages", false, 3));
		Assert.False(PlayerPrefs.HasKey("levels1"));
		Game.Do("click home", "click menustage");
		Assert.True(Game.Find("goa2").collider2D.enabled);
		Assert.NotEqual("", Game.Get<TextMesh>("kode").text);
		Assert.True(Game.Find("kode").renderer.enabled);
	}

	[Fact]
	public void PauseStopsTimeAndMusicThenResumesAndLeaves()
	{
		Start("level1_1");
		AudioSource music = Game.Find("UI").GetComponent<AudioSource>();
		// escape sets timeScale to 0 and stops the music; a second escape one step later restores
		// both.
		Game.Do("key escape");
		Assert.Equal(0, Time.timeScale);
		Assert.False(music.isPlaying);
		Assert.True(Game.Get<GUIGame>("GUIGame").PAUSE);
		Game.Do("wait 0.02", "key escape");
		Assert.Equal(1, Time.timeScale);
		Assert.True(music.isPlaying);
		// suara mutes the music and shows its mati child.
		Game.Do("click pause", "click suara");
		Assert.True(music.mute);
		Assert.NotNull(Game.Find("suara/mati"));
		// ulang reloads the level with timeScale back at 1.
		Game.Do("click ulang");
		Assert.Equal("level1_1", Game.Scene);
		Assert.Equal(1, Time.timeScale);
		Start("level1_1");
		Game.Do("click pause", "click level");
		Assert.Equal("menulevel1", Game.Scene);

		// The battle level pauses with escape in the same way, and lanjut resumes with Play/pause
		// present.
		Game.Open("level2_1");
		Game.Do("key escape");
		Assert.Equal(0, Time.timeScale);
		Game.Do("wait 0.02", "key escape");
		Assert.Equal(1, Time.timeScale);
		Game.Do("click pause", "click lanjut");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Game.Find("Play/pause"));
	}
}
