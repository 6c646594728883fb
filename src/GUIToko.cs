/*
 * Runs a shop screen. Start loads the saved coin total and selects entry 0. Each SetBarang call
 * dims the previously highlighted entry, shows the new one fully, fills the texts from the arrays
 * at that index and sets which buttons show. Beli and PakaiSenjata act on the index kept in
 * previndex and save to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;


public class GUIToko : MonoBehaviour {
	
	public GameObject listgambar;
	public GameObject buttonbeli;
	public GameObject buttonpakai;
	public Text name;
	public Text desc;
	public Text price;
	public Text itemtotal;
	public Text coinsowned;
	/// <summary>
	/// namabarang, deskripsi, keyprefs, harga and jenisbarang are parallel arrays indexed like the
	/// children of listgambar, so each needs an entry for every selectable index.
	/// </summary>
	public string[] namabarang;
	public string[] deskripsi;
	public string[] keyprefs;
	public int[] harga;
	public JenisBarang[] jenisbarang;
	
	private int previndex;
	public int coins;
	private int jumlahbarang;
	
	
	void Start() {
		coins = PlayerPrefs.GetInt("coins", 0);
		print("coins : " + coins);
		coinsowned.text = coins + "";
		SetBarang(0);
	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("mainmenu");
		}
	}
	
	public void SetBarang(int index) {
		try {
			Text txt = listgambar.transform.GetChild(previndex).GetChild(0).GetComponent<Text>();
			// The 0–1 float channels are turned back into bytes so that only alpha changes: 100
			// dims the old entry, and 255 further down makes the new one opaque.
			txt.color = new Color32(
				(byte)(txt.color.r * 255),
				(byte)(txt.color.g * 255),
				(byte)(txt.color.b * 255), 
				100);
		} catch(UnityException) {
			print("Exc : item prev tidak memiliki text");
		}
		
		Image img = listgambar.transform.GetChild(previndex).GetComponent<Image>();
		img.color = new Color32(
			(byte)(img.color.r * 255),
			(byte)(img.color.g * 255),
			(byte)(img.color.b * 255), 
			100);
		
		img = listgambar.transform.GetChild(index).GetComponent<Image>();
		img.color = new Color32(
			(byte)(img.color.r * 255),
			(byte)(img.color.g * 255),
			(byte)(img.color.b * 255), 
			255);
		
		try {
			Text txt = listgambar.transform.GetChild(index).GetChild(0).GetComponent<Text>();
			txt.color = new Color32(
				(byte)(txt.color.r * 255),
				(byte)(txt.color.g * 255),
				(byte)(txt.color.b * 255), 
				255);
		} catch(UnityException) {
			print("Exc : item current tidak memiliki text");
		}
		
		jumlahbarang = PlayerPrefs.GetInt(keyprefs[index], 0);
		
		name.text = namabarang[index];
		desc.text = deskripsi[index];
		price.text = harga[index] + "";
		itemtotal.text = jumlahbarang + " X";
		
		// Buy is hidden when the coins can't cover the price, for example 50 coins against a price
		// of 80. PengecekanBarang runs afterwards because it only ever hides it further.
		if(coins - harga[index] < 0) {
			buttonbeli.SetActive(false);
		} else {
			buttonbeli.SetActive(true);
		}
		
		PengecekanBarang(index);
		
		previndex = index;
	}

	public void KeMainMenu() {
		Application.LoadLevel("mainmenu");
	}
	
	private void PengecekanBarang(int index) {
		buttonpakai.SetActive(false);
		
		// An INFINITE item can be bought only until one is owned. An equipped SENJATA item shows
		// neither button, and an owned but unequipped one swaps buy for use.
		if(jenisbarang[index] == JenisBarang.INFINITE) {
			if(jumlahbarang > 0) {
				buttonbeli.SetActive(false);
			}
		} else if(jenisbarang[index] == JenisBarang.SENJATA) {
			if(namabarang[index] == PlayerPrefs.GetString("currentsenjata")) {
				buttonbeli.SetActive(false);
			} else if(jumlahbarang > 0) {
				buttonbeli.SetActive(false);
				buttonpakai.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Runs only while SetBarang has left the button visible; the button hides once the coins left
	/// no longer cover the price.
	/// </summary>
	public void Beli() {
		jumlahbarang++;
		coins -= harga[previndex];
		
		itemtotal.text = jumlahbarang + " X";
		coinsowned.text = coins + "";
		// For example, 100 coins and a price of 40 leave 60, which still covers 40, so the button
		// stays.
		buttonbeli.SetActive(coins - harga[previndex] >= 0);
		
		PengecekanBarang(previndex);
		
		PlayerPrefs.SetInt(keyprefs[previndex], jumlahbarang);
		PlayerPrefs.SetInt("coins", coins);
	}
	
	public void PakaiSenjata() {
		// Damage is 1 for Keris, 3 for Gada and 0 for any other name.
		int dmg = 0;
		
		if(namabarang[previndex] == "Keris") {
			dmg = 1;
		}
		else if(namabarang[previndex] == "Gada") {
			dmg = 3;
		}
		
		PlayerPrefs.SetString("currentsenjata", namabarang[previndex]);
		PlayerPrefs.SetInt("damagesenjata", dmg);
		
		buttonpakai.SetActive(false);
	}
	
	public enum JenisBarang {
		BIASA,
		INFINITE,
		SENJATA
	}
}
