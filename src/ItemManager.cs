/*
 * Shows two consumable item buttons with their saved counts and spends one per use, writing the
 * new count back to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemManager : MonoBehaviour {
	
	public Transform maju;
	public Transform mundur;
	
	private int jmaju;
	private int jmundur;
	
	
	void Start() {
		jmaju = GetPref("itemmaju");
		jmundur = GetPref("itemmundur");
		
		ResetItem();
	}
	
	private void ResetItem() {
		Text txt;
		
		// A count of zero or less hides the button, and nothing here reactivates it. Otherwise the
		// count goes into the text under the child named jumlah.
		if(jmaju <= 0) {
			maju.gameObject.SetActive(false);
		} else {
			txt = maju.FindChild("jumlah").GetChild(0).GetComponent<Text>();
			txt.text = "" + jmaju;
		}
		
		if(jmundur <= 0) {
			mundur.gameObject.SetActive(false);
		} else {
			txt = mundur.FindChild("jumlah").GetChild(0).GetComponent<Text>();
			txt.text = "" + jmundur;
		}
	}
	
	public void UseMaju() {
		jmaju--;
		ResetItem();
		SetPref("itemmaju", jmaju);
	}
	
	public void UseMundur() {
		jmundur--;
		ResetItem();
		SetPref("itemmundur", jmundur);
	}
	
	//gak perlu di liat, gak ada efek sampingnya
	private int GetPref(string key) {
		return PlayerPrefs.GetInt(key, 0);
	}
	
	//gak perlu di liat, gak ada efek sampingnya
	private void SetPref(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}
	
}
