/*
 * Shows help pages from petunjuk in the attached Image, with Next and Prev wrapping around, so
 * with three sprites Next from index 2 returns to 0. Escape or Close goes to mainmenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIHelp : MonoBehaviour {
	public int index;

	public Sprite[] petunjuk;
	private Image img;


	void Start () {
		img = GetComponent<Image> ();
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("mainmenu");
		}
	}

	void Ubah(){
		img.sprite = petunjuk [index];
	}

	public void Close(){
		Application.LoadLevel("mainmenu");
	}

	public void Next(){
		++index;
		if (index >= petunjuk.Length) {
			index = 0;
		}
		Ubah ();
	}
	public void Prev(){
		--index;
		if (index < 0) {
			index = petunjuk.Length - 1;
		}
		Ubah ();
	}
}
