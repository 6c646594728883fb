/*
 * End-of-level panel. Start finds its widgets by name under the first child, stops the pause
 * music, shows the current cave and level from StaticClass, then settles win or loss from
 * menangkah, which Kepala sets before activating the panel. A win reveals stars, saves stars and
 * coins, and unlocks the next level or cave.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelBintang : MonoBehaviour {
	
	public Sprite[] gambargoas;
	public bool menangkah;
	public AudioClip[] suara;
	
	private Transform bintangs;
	private Transform next;
	private Transform gagal;
	private Transform retry;
	private Transform home;
	private Text level;
	private Text namagoa;
	private Image gambargoa;
	
	private int currgoa;
	private int currlevel;
	
	void Start () {
		print("panel bintang muncul!!!");
		
		bintangs = transform.GetChild(0).FindChild("bintangs");
		level = transform.GetChild(0).FindChild("level").GetComponent<Text>();
		namagoa = transform.GetChild(0).FindChild("namagoa").GetComponent<Text>();
		next = transform.GetChild(0).FindChild("next");
		retry = transform.GetChild(0).FindChild("retry");
		home = transform.GetChild(0).FindChild("home");
		gagal = transform.GetChild(0).FindChild("gagal");
		gambargoa = transform.GetChild(0).FindChild("goa").GetComponent<Image>();
		
		GUIPause pause = transform.parent.GetComponent<GUIPause>();
		pause.musik.Stop();
		
		currgoa = StaticClass.GetCurrentGoa();
		currlevel = StaticClass.GetCurrentLevel();
		
		namagoa.text = GetNamaGoa(currgoa);
		
		print(currgoa);
		
		// Caves are numbered from 1, so cave 1 uses gambargoas[0].
		gambargoa.sprite = gambargoas[currgoa - 1];
		level.text = "Level " + currlevel;
		
		CekKemenangan();
	}
	
	private string GetNamaGoa(int idgoa) {
		
		string namagoa;
		
		switch(idgoa) {
			case 1: namagoa = "Goa Ireng"; break;
			case 2: namagoa = "Goa Lawa"; break;
			case 3: namagoa = "Goa Ulo"; break;
			default: namagoa = "Goa Misterius"; break;
		}
		
		return namagoa;
	}
	
	private void DestroyImmortal() {
		// Removes every object tagged Thing and the one tagged Finish before this panel loads
		// another scene.
		foreach(GameObject obj in GameObject.FindGameObjectsWithTag("Thing")) {
			print(obj);
			Destroy(obj);
		}
		
		Destroy(GameObject.FindGameObjectWithTag("Finish"));
	}
	
	private void CekKemenangan() {
		if(!menangkah) {
			next.gameObject.SetActive(false);
			gagal.gameObject.SetActive(true);
			retry.gameObject.SetActive(true);
			
			AudioSource src = GetComponent<AudioSource>();
			src.clip = suara[2];
			src.Play();
		} else {
			gagal.gameObject.SetActive(false);
			StartCoroutine("MunculkanBintang");

			int[] arintbintangs = PlayerPrefsX.GetIntArray("bintangs"+currgoa, 0, 10);
			// The level's slot stores the coins collected as its star count; for example, level 3
			// of cave 2 writes index 2 of the 10-entry bintangs2 array.
			arintbintangs[currlevel - 1] = StaticClass.GetJumlahCoin();
			
			int coins = PlayerPrefs.GetInt("coins", 0) + StaticClass.GetJumlahCoin();
			
			PlayerPrefsX.SetIntArray("bintangs"+currgoa, arintbintangs);
			PlayerPrefs.SetInt("coins", coins);
			
			// Finishing level 10 unlocks the next cave: index currgoa is that cave's slot, so cave
			// 1 sets stages[1], while cave 3 has no slot to set.
			if(currlevel == 10) {
				bool[] arboolstages = PlayerPrefsX.GetBoolArray("stages", false, 3);
				if(currgoa < arboolstages.Length) {
					arboolstages[currgoa] = true;
					PlayerPrefsX.SetBoolArray("stages", arboolstages);
				}
			} else {
				bool[] arboollevels = PlayerPrefsX.GetBoolArray("levels"+currgoa, false, 10);
				// Otherwise index currlevel is the following level; for example, finishing level 3
				// sets index 3, the fourth level.
				arboollevels[currlevel] = true;
				PlayerPrefsX.SetBoolArray("levels"+currgoa, arboollevels);
			}
		}
	}
	
	public void SelesaiRetry() {
		print("retry");
		DestroyImmortal();
		Application.LoadLevel("level" + currgoa + "_" + currlevel);
	}
	
	public void SelesaiNext() {
		print("Next");
		string nama = "menulevel"+currgoa;
		DestroyImmortal();
		PlayerPrefs.SetString("loading", nama);
		Application.LoadLevel("loading");
	}
	
	public void GoHome() {
		Application.LoadLevel("mainmenu");
	}
	
	public IEnumerator MunculkanBintang() {
		AudioSource src = GetComponent<AudioSource>();
		src.clip = suara[0];
		
		int jumlahcoin = StaticClass.GetJumlahCoin();
		print("jumlah coin : " + jumlahcoin);
		
		// WaitForSeconds counts scaled time, so the reveal loop would stall if the time scale were
		// left at 0.
		Time.timeScale = 1;
		for(int i = 0; i < jumlahcoin; i++) {
			yield return new WaitForSeconds(1);
			bintangs.GetChild(i).gameObject.SetActive(true);
			
			src.Play();
			
			print ("mencetak bintang");
		}
		
		src.clip = suara[1];
		src.Play();
		
		retry.gameObject.SetActive(true);
		next.gameObject.SetActive(true);
	}
	
}
