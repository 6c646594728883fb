using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pertarungan monster: kartu soal berjalan dari monster, pemain memilih kartu jawaban.
/// </summary>
public class ContMonster : MonoBehaviour {

	public int mhealth, phealth;
	public bool kasihJawab;
	public Animator jawabans;
	public JawabMonster[] jawaban;

	/// <summary>
	/// Kartu SoalMonster di depan monster, di luar scene, di-clone tiap soal
	/// </summary>
	public GameObject presoal;

	private SoalMonster soal;
	private int phealthawal;

	void Start () {
		StaticClass.InitiateStatic();
		phealthawal = phealth;
		BikinSoal();
	}

	public int MintaIndeks() {
		return Random.Range(0, StaticClass.daftaraksara.Length);
	}

	public string MintaIsi(bool aksara, int indeks) {
		string kunci = StaticClass.daftaraksara[indeks];
		return aksara ? kunci : StaticClass.Transcript(kunci, "", "", "", "");
	}

	/// <summary>
	/// Satu jawaban acak benar, lainnya huruf lain yang berbeda, dengan tulisan yang lain
	/// </summary>
	public void Soal(SoalMonster s) {
		soal = s;
		int benar = Random.Range(0, jawaban.Length);
		List<int> dipakai = new List<int>();
		dipakai.Add(s.indeks);

		for (int i = 0; i < jawaban.Length; i++) {
			int indeks = s.indeks;
			if (i != benar) {
				do {
					indeks = MintaIndeks();
				} while (dipakai.Contains(indeks));
				dipakai.Add(indeks);
			}
			jawaban[i].indeks = indeks;
			jawaban[i].aksara = !s.aksara;
		}
	}

	public void BikinSoal() {
		// Start kartu baru meminta indeks lalu memanggil Soal
		Instantiate(presoal);
	}

	public void Pengecekan(JawabMonster j) {
		if (!kasihJawab && soal != null) {
			kasihJawab = true;
			if (j.indeks == soal.indeks) {
				// benar: kartu balik menyerang monster
				soal.kanan = false;
			}
		}
	}

	public void Kalah() {
		Panel(false);
	}

	public void Menang() {
		// 3 bintang dengan darah penuh, 2 dari setengah, selain itu 1
		StaticClass.SetJumlahCoin(1 + 2 * phealth / phealthawal);
		Panel(true);
	}

	private void Panel(bool menang) {
		PanelBintang panel = GameObject.FindGameObjectWithTag("UI").transform.FindChild("PanelBintang").GetComponent<PanelBintang>();
		panel.menangkah = menang;
		panel.gameObject.SetActive(true);
	}
}
