/*
 * Checks the rules behind the menu screens one case at a time. The cases cover how Transcript
 * spells a key with its marks, how a sprite is scaled to the camera, buying and equipping in the
 * shop, the letter composer, the cave code and the level select. Each test Loads a scene first, so
 * saved data starts empty, and then writes PlayerPrefs directly to set up its case. On tells
 * whether an object exists at a path.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches the menu screens rest on, past the paths the screen tests take.</summary>
public class RuleTests
{
	static bool On(string path) { return Game.Find(path) != null; }

	[Fact]
	public void TranscriptRemapsKeysAndAppliesMarksInOrder()
	{
		Game.Load("detail");
		// The cases show what each argument does: the second adds r or y, the third changes the
		// vowel, the fourth adds a final ng, h or r, and the fifth drops the vowel.
		System.Func<string, string, string, string, string, string> t = StaticClass.Transcript;
		Assert.Equal(new[] { "ha", "ka", "da", "dha", "nya", "tha", "nga" },
			new[] { "a", "k", "f", "d", "v", "q", "z" }.Select(k => t(k, "", "", "", "")));
		// Marks combine: "-" with "[" gives kyé, with y from the second argument and é from the
		// third.
		Assert.Equal(new[] { "kra", "kre", "kya", "kyé" },
			new[] { "]", "}", "-" }.Select(d => t("k", d, "", "", "")).Concat(new[] { t("k", "-", "[", "", "") }));
		// A vowel string can carry two marks: "[ o" gives ko, not ké.
		Assert.Equal(new[] { "ké", "ko", "ki" }, new[] { "[", "[ o", "i" }.Select(v => t("k", "", v, "", "")));
		Assert.Equal(new[] { "kang", "kah", "kar" }, new[] { "=", "h", "/" }.Select(a => t("k", "", "", a, "")));
		Assert.Equal("k", t("k", "", "", "", "\\"));
		// With the fifth argument set, the = final gives kan rather than kang.
		Assert.Equal("kan", t("k", "", "", "=", "\\"));
	}

	[Fact]
	public void ResizeSpriteFitsWidthHeightAFractionOrNeither()
	{
		Game.Load("detail");
		SpriteRenderer sr = new GameObject("bg").AddComponent<SpriteRenderer>();
		sr.sprite = new Sprite("bg", 4, 2);
		Camera cam = new GameObject("cam").AddComponent<Camera>();
		System.Func<int, int, Vector2> fit = (w, h) =>
		{
			StaticClass.ResizeSpriteToScreen(sr.gameObject, cam, w, h);
			return sr.transform.localScale;
		};
		// 5 * 2 = 10 units high, 10 / 480 * 800 = 16.67 wide
		Assert.Equal(new Vector2(16.667f / 4, 1), fit(1, 0), new Near());
		Assert.Equal(new Vector2(1, 5), fit(0, 1), new Near());
		// A value of 2 halves each fit: x = 16.667 / 8 and y = 2.5. Zero for both leaves the scale
		// at 1.
		Assert.Equal(new Vector2(16.667f / 8, 2.5f), fit(2, 2), new Near());
		Assert.Equal(new Vector2(1, 1), fit(0, 0), new Near());
	}

	class Near : System.Collections.Generic.IEqualityComparer<Vector2>
	{
		public bool Equals(Vector2 a, Vector2 b) { return Mathf.Abs(a.x - b.x) < 0.01f && Mathf.Abs(a.y - b.y) < 0.01f; }
		/// <summary>
		/// Every vector hashes to 0, so the comparison always falls to Equals and its 0.01
		/// tolerance.
		/// </summary>
		public int GetHashCode(Vector2 v) { return 0; }
	}

	[Fact]
	public void ShopBuysAtExactPriceAndOffersEquipOnlyForAnUnequippedOwnedWeapon()
	{
		Game.Load("mainmenu");
		PlayerPrefs.SetInt("coins", 5);
		// With 5 coins, Gada offers no beli button but tali does. Buying maju twice shows 2 X and
		// leaves 1 coin, so maju costs 2, and with 1 coin left beli is hidden again.
		Game.Do("click toko", "click Gada");
		Assert.False(On("beli"));
		Game.Do("click tali");
		Assert.True(On("beli"));
		Game.Do("click maju", "click beli", "click beli");
		Assert.Equal("2 X", Game.Text("jumlah"));
		Assert.Equal(1, PlayerPrefs.GetInt("coins"));
		Assert.False(On("beli"));

		PlayerPrefs.SetInt("coins", 9);
		PlayerPrefs.SetInt("itemKeris", 1);
		PlayerPrefs.SetInt("itemGada", 1);
		PlayerPrefs.SetInt("itemobor", 1);
		PlayerPrefs.SetString("currentsenjata", "Keris");
		// Keris is owned and equipped, so neither button shows. Gada is owned but not equipped, so
		// only pakai shows, and equipping it sets damagesenjata to 3. The owned obor shows no beli
		// either.
		Game.Do("key escape", "click toko", "click Keris");
		Assert.False(On("beli") || On("pakai"));
		Game.Do("click Gada");
		Assert.False(On("beli"));
		Assert.True(On("pakai"));
		Game.Do("click pakai");
		Assert.Equal(3, PlayerPrefs.GetInt("damagesenjata"));
		Game.Do("click obor");
		Assert.False(On("beli"));
	}

	[Fact]
	public void LetterComposerRewritesVowelsAndTogglesMarks()
	{
		Game.Load("detail");
		Game.Do("click ka", "click tarung");
		Assert.Equal("[ko", Game.Text("hasil"));
		// tarung works as a toggle: the second press brings hasil back to k, while alfabet reads
		// ka.
		Game.Do("click tarung");
		Assert.Equal("k", Game.Text("hasil"));
		Assert.Equal("ka", Game.Text("alfabet"));
		Game.Do("click suku", "click cakra");
		Assert.Equal("k(", Game.Text("hasil"));
		// keret leaves hasil at k( but changes alfabet to kru.
		Game.Do("click keret");
		Assert.Equal("k(", Game.Text("hasil"));
		Assert.Equal("kru", Game.Text("alfabet"));
		// Two presses of pangkon bring alfabet back to ka. After a third press, layar gives k/ and
		// kar, and pilihpangkon is gone.
		Game.Do("click pangkon", "click pangkon");
		Assert.Equal("ka", Game.Text("alfabet"));
		Game.Do("click pangkon", "click layar");
		Assert.Equal("k/", Game.Text("hasil"));
		Assert.Equal("kar", Game.Text("alfabet"));
		Assert.False(On("pilihpangkon"));
	}

	[Fact]
	public void CaveSelectOpensSavedCavesAndMakesItsCodeOnce()
	{
		Game.Load("mainmenu");
		PlayerPrefsX.SetBoolArray("stages", new[] { false, false, true });
		Game.Do("click menustage");
		// stages marks only the third cave open, yet goa1 is enabled as well.
		Assert.Equal(new[] { true, false, true }, new[] { "goa1", "goa2", "goa3" }.Select(g => Game.Find(g).collider2D.enabled));
		string kode = PlayerPrefs.GetString("kode");
		Assert.Equal(kode, Game.Get<TextMesh>("kode").text);
		// The code is two 3-digit numbers followed by their product; for example 123 and 456 would
		// be followed by 56088.
		Assert.Equal(int.Parse(kode.Substring(0, 3)) * int.Parse(kode.Substring(3, 3)) + "", kode.Substring(6));
		Vector3 kepala = Game.Find("kepala").transform.position;
		// Reopening the cave menu shows the same saved code and puts kepala at the same position.
		Game.Do("key escape", "click menustage");
		Assert.Equal(kode, Game.Get<TextMesh>("kode").text);
		Assert.Equal(kepala, Game.Find("kepala").transform.position);
	}

	[Fact]
	public void LevelSelectReadsItsOwnCaveAndHidesStarsOfLockedLevels()
	{
		Game.Load("mainmenu");
		PlayerPrefsX.SetBoolArray("levels1", Enumerable.Range(0, 10).Select(i => i == 2).ToArray());
		PlayerPrefsX.SetIntArray("bintangs1", new[] { 0, 3, 1, 0, 0, 0, 0, 0, 0, 0 });
		PlayerPrefsX.SetBoolArray("stages", new[] { true, true, true });
		PlayerPrefs.SetInt("itemobor", 1);
		Game.Do("click menustage", "click goa1");
		// Only index 2 is unlocked, yet level1 is enabled as well. level3 shows its label and
		// star, while locked level2 shows no child at all.
		Assert.Equal(new[] { true, false, true, false },
			new[] { "level1", "level2", "level3", "level4" }.Select(l => Game.Find(l).collider2D.enabled));
		System.Func<string, string[]> shown = l => Game.Find(l).transform.Cast<Transform>()
			.Where(c => c.gameObject.activeSelf).Select(c => c.name).ToArray();
		Assert.Equal(new[] { "label", "bintang" }, shown("level3"));
		Assert.Empty(shown("level2"));
		// goa2 opens menulevel2 after 3.1 seconds, and there level3 is closed, so that menu does
		// not use levels1.
		Game.Do("key escape", "click goa2", "wait 3.1");
		Assert.Equal("menulevel2", Game.Scene);
		Assert.False(Game.Find("level3").collider2D.enabled);
	}
}
