/*
 * Gates a clickable object on owning an item. A saved count above zero under "item"+item lets a
 * click load the target scene through the loading scene; otherwise the popup says the item is
 * needed.
 */
using UnityEngine;

public class ItemDependancy : MonoBehaviour {
	
	public string item;
	public Omong popup;
	public string scene;
	
	private bool blokir;
	
	void Start() {
		if(PlayerPrefs.GetInt("item"+item) > 0) {
			blokir = false;
		} else {
			blokir = true;
		}
		
		print (item + " blokir? " + blokir);
	}
	
	void OnMouseDown() {
		if(blokir) {
			popup.SetText("Kamu harus punya item '"+item+"'\nuntuk melanjutkan,\nitem ini bisa dibeli di toko");
			popup.gameObject.SetActive(true);
		} else {
			PlayerPrefs.SetString("loading", scene);
			Application.LoadLevel("loading");
		}
	}
	
}
