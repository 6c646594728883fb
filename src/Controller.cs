using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Permainan batu ingatan: pasangan aksara dan nama Latinnya.
/// </summary>
public class Controller : MonoBehaviour {

	public bool mauRandom;
	public int counter, countertotal;
	public TextMesh score;

	/// <summary>
	/// Semua kartu ronde ini
	/// </summary>
	public Stone[] stones;

	private List<int> sisaaksara, sisahuruf;
	private Stone pertama;
	private int pasangan;
	private bool mulai, nunggu;

	void Start () {
		StaticClass.InitiateStatic();
		mulai = true;
	}

	/// <summary>
	/// Tiap huruf ronde dibagi sekali sebagai aksara dan sekali sebagai huruf Latin
	/// </summary>
	public int MintaIndeks(bool aksara) {
		if (sisaaksara == null) {
			sisaaksara = new List<int>();
			// This needs daftaraksara to hold at least half as many letters as there are stones,
			// or the loop never ends. Eight stones take 4 distinct letters.
			while (sisaaksara.Count < stones.Length / 2) {
				int baru = Random.Range(0, StaticClass.daftaraksara.Length);
				if (!sisaaksara.Contains(baru)) {
					sisaaksara.Add(baru);
				}
			}
			// This is a separate copy, so each letter is dealt once as aksara and once as Latin.
			sisahuruf = new List<int>(sisaaksara);
		}

		List<int> sisa = aksara ? sisaaksara : sisahuruf;
		// Each kind can be asked for at most stones.Length / 2 times; after that the list is empty
		// and indexing it throws.
		int ambil = Random.Range(0, sisa.Count);
		int indeks = sisa[ambil];
		sisa.RemoveAt(ambil);
		return indeks;
	}

	public string MintaIsi(bool aksara, int indeks) {
		string kunci = StaticClass.daftaraksara[indeks];
		return aksara ? kunci : StaticClass.Transcript(kunci, "", "", "", "");
	}

	public bool SudahMain() {
		return mulai && !nunggu;
	}

	public void Input(Stone s) {
		if (pertama == null) {
			pertama = s;
		} else {
			// While nunggu is set, SudahMain is false until Giliran finishes.
			nunggu = true;
			// A match needs the same letter on two different faces, one aksara and one Latin.
			bool cocok = pertama.nilaiAksara == s.nilaiAksara && pertama.aksara != s.aksara;
			StartCoroutine(Giliran(pertama, s, cocok));
			pertama = null;
		}
	}

	/// <summary>
	/// Stone menambah counter sesudah Input, jadi counter di-reset di sini setelah menunggu
	/// </summary>
	IEnumerator Giliran(Stone a, Stone b, bool cocok) {
		if (cocok) {
			yield return null;
			pasangan++;
			if (pasangan == stones.Length / 2) {
				Menang();
				// After a win, nunggu stays set, so no more turns are taken.
				yield break;
			}
		} else {
			yield return new WaitForSeconds(1);
			Tutup(a);
			Tutup(b);
		}
		counter = 0;
		nunggu = false;
	}

	private void Tutup(Stone s) {
		s.transform.GetChild(0).gameObject.SetActive(false);
		s.GetComponent<Animator>().SetTrigger("kartututup");
		s.status = true;
	}

	private void Menang() {
		int bintang = 1;
		// With 8 stones, a countertotal of 10 or less earns 3 stars, 16 or less earns 2, and
		// anything more earns 1.
		if (countertotal <= stones.Length + 2) {
			bintang = 3;
		} else if (countertotal <= 2 * stones.Length) {
			bintang = 2;
		}
		StaticClass.SetJumlahCoin(bintang);

		PanelBintang panel = GameObject.FindGameObjectWithTag("UI").transform.FindChild("PanelBintang").GetComponent<PanelBintang>();
		panel.menangkah = true;
		panel.gameObject.SetActive(true);
	}
}
