/*
 * Builds a letter on the hook from what enters its trigger. An enabled Aksara stone sets the base
 * key, each dropped mark fills its kind's slot, and Hapus clears the marks. An enabled Aksara
 * leaving clears everything.
 */
using UnityEngine;

/// <summary>
/// Cantolan: hasil adalah kunci batu aksara yang menempel ditambah sandhangan yang dijatuhkan.
/// </summary>
public class Cantolan : MonoBehaviour {

	public string hasil = "";
	public bool benar;

	private string huruf = "", depan = "", vokal = "", akhir = "", pangkon = "";

	void OnTriggerEnter2D(Collider2D other) {
		Aksara aks = other.GetComponent<Aksara>();
		Sandhangan sand = other.GetComponent<Sandhangan>();

		if (aks != null && aks.enabled) {
			huruf = other.transform.GetChild(0).GetComponent<TextMesh>().text;
		} else if (sand != null) {
			if (sand.tipe == Sandhangan.Tipe.Depan) {
				depan = sand.isi;
			} else if (sand.tipe == Sandhangan.Tipe.Vokal) {
				vokal = sand.isi;
			} else if (sand.tipe == Sandhangan.Tipe.Akhir) {
				akhir = sand.isi;
			} else if (sand.tipe == Sandhangan.Tipe.Pangkon) {
				pangkon = sand.isi;
			} else { // Hapus
				depan = vokal = akhir = pangkon = "";
			}
			// sandhangan kembali ke tempat asalnya
			sand.Relokasi();
		} else {
			return;
		}

		// Slots join in fixed order: key k, then wulu i, then cecak = gives "ki=". A second Vokal
		// replaces i rather than adding to it.
		hasil = huruf + depan + vokal + akhir + pangkon;
	}

	void OnTriggerExit2D(Collider2D other) {
		Aksara aks = other.GetComponent<Aksara>();
		if (aks != null && aks.enabled) {
			huruf = depan = vokal = akhir = pangkon = hasil = "";
		}
	}
}
