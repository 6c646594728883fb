/*
 * Plays three kinds of level through Game commands: a monster quiz, a board of stones to match in
 * pairs, and a tracing level. Each test starts with Game.Load, which clears saved data and sets
 * the random seed to 7, so cards, answers and stones come out the same on every run. The tests
 * read the live card or stone, choose answers by their indeks or nilaiAksara, and click them by
 * name. Results are read from component fields, from the TextMesh objects the scripts write, and
 * from PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	[Fact]
	public void MonsterRightAnswerHurtsTheMonsterWrongOneThePlayer()
	{
		Game.Load("level2_1");
		Game.Do("wait 0.1");
		ContMonster cont = Game.Get<ContMonster>("ContMonster");
		SoalMonster card = Game.Get<SoalMonster>("soal(Clone)");
		// The card's first child shows the daftaraksara letter at the card's indeks, and the right
		// answer's isi is the Transcript of that letter with all four marks empty.
		Assert.Equal(StaticClass.daftaraksara[card.indeks], card.transform.GetChild(0).GetComponent<TextMesh>().text);
		JawabMonster right = cont.jawaban.Single(j => j.indeks == card.indeks);
		Assert.Equal(StaticClass.Transcript(StaticClass.daftaraksara[card.indeks], "", "", "", ""), right.isi);
		Game.Do("click " + right.name, "wait 2");
		// After one right answer mhealth is 2, and the next test wins after three right answers,
		// so each right answer takes one point.
		Assert.Equal(2, cont.mhealth);
		Assert.Equal("2", Game.Get<TextMesh>("darahmonster").text);

		card = Game.Get<SoalMonster>("soal(Clone)");
		JawabMonster wrong = cont.jawaban.First(j => j.indeks != card.indeks);
		// A wrong click followed by the right one takes phealth to 2 but leaves mhealth at 2, so
		// within these five seconds the right click does not hurt the monster.
		Game.Do("click " + wrong.name, "click " + cont.jawaban.Single(j => j.indeks == card.indeks).name, "wait 5");
		Assert.Equal(2, cont.phealth);
		Assert.Equal(2, cont.mhealth);
		Assert.False(Game.Panel.gameObject.activeSelf);
	}

	[Fact]
	public void MonsterAtZeroWinsPlayerAtZeroLoses()
	{
		Game.Load("level2_1");
		for (int i = 0; i < 3; i++)
		{
			Game.Do("wait 0.1");
			SoalMonster card = Game.Get<SoalMonster>("soal(Clone)");
			Game.Do("click " + Game.Get<ContMonster>("ContMonster").jawaban.Single(j => j.indeks == card.indeks).name, "wait 2");
		}
		Assert.True(Game.Panel.gameObject.activeSelf && Game.Panel.menangkah);
		// Winning this level stores 3 coins.
		Assert.Equal(3, StaticClass.GetJumlahCoin());

		Game.Load("level2_1");
		// Giving no answers for 15 seconds brings phealth to 0 and opens the lose panel.
		Game.Do("wait 15");
		Assert.Equal(0, Game.Get<ContMonster>("ContMonster").phealth);
		Assert.True(Game.Panel.gameObject.activeSelf && !Game.Panel.menangkah);
	}

	[Fact]
	public void StonesKeepALetterWithItsNameAndCloseOthers()
	{
		Game.Load("level2_2");
		Controller c = Game.Get<Controller>("Controller");
		Stone a = c.stones[0];
		// Single requires each nilaiAksara to sit on exactly two stones, and the NotEqual check
		// requires one of them to have aksara set and the other not.
		Stone pair = c.stones.Single(s => s.nilaiAksara == a.nilaiAksara && s != a);
		Stone other = c.stones.First(s => s.nilaiAksara != a.nilaiAksara && !s.aksara);
		Assert.NotEqual(a.aksara, pair.aksara);
		// Clicks a, then a stone that does not match it, then a's pair. The first two stay open
		// and the pair does not open; 1.1 seconds later a is closed again and both clicked stones
		// have status set.
		Game.Do("click " + a.name, "click " + other.name, "click " + pair.name);
		Assert.True(a.transform.GetChild(0).gameObject.activeSelf && other.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(pair.transform.GetChild(0).gameObject.activeSelf);
		Game.Do("wait 1.1");
		Assert.False(a.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(a.status && other.status);

		// Matching every pair brings the score to 10 and leaves all stones open; the win panel
		// shows after one more step.
		foreach (Stone s in c.stones.Where(s => s.aksara))
			Game.Do("click " + s.name, "click " + c.stones.Single(p => p.nilaiAksara == s.nilaiAksara && p != s).name, "wait 0.1");
		Assert.Equal("10", c.score.text);
		Assert.True(c.stones.All(s => s.transform.GetChild(0).gameObject.activeSelf));
		Game.Do("wait 0.1");
		Assert.True(Game.Panel.gameObject.activeSelf && Game.Panel.menangkah);
		Assert.Equal(3, StaticClass.GetJumlahCoin());
	}

	[Fact]
	public void TraceBlackensPointsInOrderAndTheLastWins()
	{
		Game.Load("level3_2");
		// Mouse positions are world points. After these two moves only titik1 is black, so the
		// points count only when reached in order.
		Game.Do("mouse -3 -2", "wait 0.1", "mouse -3 2", "wait 0.1");
		Assert.Equal(Color.black, Game.Find("titik1").renderer.material.color);
		Assert.Equal(Color.white, Game.Find("titik2").renderer.material.color);
		foreach (string point in new[] { "-3 -2", "0 0", "3 -2", "3 2" }) Game.Do("mouse " + point, "wait 0.1");
		Game.Do("wait 4");
		Assert.True(Game.Panel.menangkah && Game.Panel.gameObject.activeSelf);
		// level3_2 is index 1 in its cave, so the win stores 3 stars at index 1 of bintangs3 and
		// unlocks index 2 in levels3.
		Assert.Equal(new[] { 0, 3, 0, 0, 0, 0, 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("bintangs3", 0, 10));
		Assert.Equal(new[] { false, false, true }, PlayerPrefsX.GetBoolArray("levels3", false, 10).Take(3));
	}
}
