/*
 * These tests drive each menu screen through the Game helper. Load opens a scene, Do replays typed
 * commands such as "click name", "key escape" or "wait seconds", and Scene, Find, Get and Text
 * read back the current scene, objects, components and label text. Most tests write PlayerPrefs or
 * PlayerPrefsX keys after loading a screen but before the click that opens the next one, so the
 * opened screen reads that saved state. Purchases and unlocks are asserted both on screen and in
 * the saved keys.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test per menu screen, driven as a player's typed commands.</summary>
public class ScreenTests
{
	/// <summary>
	/// A path counts as shown only when Find returns an object, so a screen that hides a panel by
	/// removing or deactivating it reads as false here.
	/// </summary>
	static bool On(string path) { return Game.Find(path) != null; }

	/// <summary>
	/// Counts only active children named "bintang", so a tile with three star slots and two earned
	/// returns 2.
	/// </summary>
	static int Stars(string tile)
	{
		return Game.Find(tile).transform.Cast<Transform>().Count(t => t.name == "bintang" && t.gameObject.activeSelf);
	}

	[Fact]
	public void MainMenuKeepsOneMusicTogglesExitAndOpensScreens()
	{
		Game.Load("mainmenu");
		GameObject musik = Game.Find("musik");
		Game.Do("click help", "click close");
		Assert.Equal("mainmenu", Game.Scene);
		// Going to help and back must not create a second music object: exactly the original
		// "musik" carries the Immortal tag.
		Assert.Equal(new[] { musik }, GameObject.FindGameObjectsWithTag("Immortal"));
		Assert.False(On("keluar"));
		// Escape toggles the exit panel: the first press shows it and the second hides it again.
		Game.Do("key escape");
		Assert.True(On("keluar"));
		Game.Do("key escape");
		Assert.False(On("keluar"));
		foreach (string s in new[] { "menustage", "toko", "help", "detail", "pepak" })
		{
			Game.Load("mainmenu");
			Game.Do("click " + s);
			Assert.Equal(s, Game.Scene);
		}
	}

	[Fact]
	public void CaveSelectLocksCavesAndAsksForTheItem()
	{
		Game.Load("menustage");
		Assert.False(Game.Get<TextMesh>("kode").enabled);
		foreach (string g in new[] { "goa2", "goa3" })
		{
			Assert.False(Game.Find(g).collider2D.enabled);
			Assert.True(Game.Get<SpriteRenderer>(g).color.r < 0.5f);
			Assert.False(On(g + "/nama"));
		}
		Game.Do("click goa1");
		Assert.Equal("menulevel1", Game.Scene);

		Game.Load("mainmenu");
		// Written while on mainmenu so that menustage reads the unlocked stages when it opens.
		PlayerPrefsX.SetBoolArray("stages", new[] { true, true, true });
		Game.Do("click menustage", "click goa2");
		Assert.True(Game.Get<TextMesh>("kode").enabled);
		Assert.Equal("menustage", Game.Scene);
		// Without the "obor" item, clicking goa2 stays on menustage and the popup names the
		// missing item.
		Assert.Contains("'obor'", Game.Find("popup/teks/isi").guiText.text);
		Game.Do("click ok");
		Assert.False(On("popup"));

		// Set before leaving and re-entering menustage, so goa2 now goes through the loading
		// scene.
		PlayerPrefs.SetInt("itemobor", 1);
		Game.Do("key escape");
		Assert.Equal("mainmenu", Game.Scene);
		Game.Do("click menustage", "click goa2");
		Assert.Equal("loading", Game.Scene);
		// 3.1 seconds is just past the loading delay, after which the stored scene menulevel2
		// opens.
		Game.Do("wait 3.1");
		Assert.Equal("menulevel2", Game.Scene);
	}

	[Fact]
	public void LevelSelectLocksLevelsShowsStarsAndLoadsLevels()
	{
		Game.Load("menustage");
		// Unlocks only indexes 0 and 9, which are level1 and level10; level2 stays locked.
		PlayerPrefsX.SetBoolArray("levels1", Enumerable.Range(0, 10).Select(i => i == 0 || i == 9).ToArray());
		// Index 0 holds 2 and index 9 holds 3, which match the star counts asserted for level1 and
		// level10.
		PlayerPrefsX.SetIntArray("bintangs1", new[] { 2, 0, 0, 0, 0, 0, 0, 0, 0, 3 });
		Game.Do("click goa1");
		Assert.Equal("terkunci", Game.Get<SpriteRenderer>("level2").sprite.name);
		Assert.False(Game.Find("level2").collider2D.enabled);
		Assert.Equal(2, Stars("level1"));
		Assert.Equal(3, Stars("level10"));
		Game.Do("click level10");
		Assert.Equal("level1_10", Game.Scene);

		Game.Load("menulevel1");
		Game.Do("click level1");
		Assert.Equal("level1_1", Game.Scene);
		Game.Load("menulevel1");
		Game.Do("key escape");
		Assert.Equal("menustage", Game.Scene);
	}

	[Fact]
	public void LoadingShowsATipThenOpensTheStoredSceneAfterThreeSeconds()
	{
		Game.Load("mainmenu");
		PlayerPrefs.SetString("loading", "pepak");
		Game.Open("loading");
		Assert.Contains(Game.Text("tips"), Game.Get<GUILoading>("GUILoading").database);
		// After 2.9 seconds the scene is still loading; the next 0.2 seconds take the total to
		// 3.1, past three.
		Game.Do("wait 2.9");
		Assert.Equal("loading", Game.Scene);
		Game.Do("wait 0.2");
		Assert.Equal("pepak", Game.Scene);
	}

	[Fact]
	public void ShopShowsBuysOnceAndEquipsAWeapon()
	{
		Game.Load("mainmenu");
		// Keris costs 4, so buying it with 10 coins leaves 6 and sets itemKeris to 1.
		PlayerPrefs.SetInt("coins", 10);
		Game.Do("click toko");
		Assert.Equal("10", Game.Text("koin"));
		Game.Do("click Keris");
		Assert.Equal(new[] { "Keris", "Senjata, kekuatan 1", "4", "0 X" },
			new[] { "nama", "deskripsi", "harga", "jumlah" }.Select(Game.Text));
		// The list scrolls to Keris, and the position is compared to two decimal places.
		Assert.Equal(0.8f, Game.Get<ScrollRect>("daftar").verticalNormalizedPosition, 2);
		Assert.False(On("pakai"));
		Game.Do("click beli");
		Assert.Equal(new[] { 6, 1 }, new[] { PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("itemKeris") });
		Assert.Equal("6", Game.Text("koin"));
		Assert.Equal("1 X", Game.Text("jumlah"));
		// Once owned, the buy button hides, and after equipping, the equip button hides too.
		Assert.False(On("beli"));
		Game.Do("click pakai");
		Assert.Equal("Keris", PlayerPrefs.GetString("currentsenjata"));
		Assert.Equal(1, PlayerPrefs.GetInt("damagesenjata"));
		Assert.False(On("pakai"));

		Game.Do("click obor", "click beli");
		Assert.Equal(1, PlayerPrefs.GetInt("itemobor"));
		Assert.False(On("beli"));
		Game.Do("key escape");
		Assert.Equal("mainmenu", Game.Scene);
	}

	[Fact]
	public void HelpPagesWrapBothWaysAndClose()
	{
		Game.Load("mainmenu");
		Game.Do("click help");
		System.Func<string> page = () => Game.Get<Image>("GUIHelp").sprite.name;
		// From the first page, prev wraps to page 3, and next from page 3 wraps back to page 1.
		Game.Do("click prev");
		Assert.Equal("petunjuk3", page());
		Game.Do("click next");
		Assert.Equal("petunjuk1", page());
		Game.Do("click next", "click next");
		Assert.Equal("petunjuk3", page());
		Game.Do("click next");
		Assert.Equal("petunjuk1", page());
		Game.Do("click close");
		Assert.Equal("mainmenu", Game.Scene);
		Game.Do("click help", "key escape");
		Assert.Equal("mainmenu", Game.Scene);
	}

	[Fact]
	public void LetterComposerOrdersMarksReadsLatinAndPlaysTheLetter()
	{
		Game.Load("mainmenu");
		// Cakra plus taling on "ka" reads in Latin as "kré"; adding pangkon then kills the vowel,
		// giving "k".
		Game.Do("click detail", "click pilihan", "click ka", "click cakra", "click taling");
		Assert.Equal("[k]", Game.Text("hasil"));
		Assert.Equal("kré", Game.Text("alfabet"));
		Assert.Equal("ka", Game.Text("pilihan/papan/nama"));
		Game.Do("click pangkon");
		Assert.Equal("k\\", Game.Text("hasil"));
		Assert.Equal("k", Game.Text("alfabet"));
		Assert.False(On("pilihdepan") || On("pilihvokal"));
		Game.Do("click pilihan");
		// The pilihan audio source records clips in play order, and "ha" comes before "ka".
		Assert.Equal(new[] { "ha", "ka" }, Game.Get<AudioSource>("pilihan").played);
		Game.Do("key escape");
		Assert.Equal("mainmenu", Game.Scene);
	}

	[Fact]
	public void LetterListPopupShowsTheLetterAndPlaysItsSound()
	{
		Game.Load("mainmenu");
		Game.Do("click pepak");
		Assert.False(On("popup"));
		Game.Do("click na");
		// Each popup label is checked in order: Javanese letter, Latin name, paired form, example
		// in script and example word.
		Assert.Equal(new[] { "n", "na", "N", "nsi", "nasi" },
			new[] { "popup/Huruf/jawa", "popup/Huruf/latin", "popup/Pasangan", "popup/ContohAksara", "popup/ContohHuruf" }.Select(Game.Text));
		Game.Do("click Huruf");
		Assert.Equal(new[] { "na" }, Game.Get<AudioSource>("popup/Huruf").played);
		Game.Do("click tutup");
		Assert.False(On("popup"));
	}
}
