using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Daftar aksara: tile yang disentuh mengisi data lalu memunculkan PopUpAksara.
/// </summary>
public class GUIAksara : MonoBehaviour {

	public string jawa, huruf, pasangan, contohjawa, contohhuruf;
	public AudioSource suara;
	public PopUpAksara popup;

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("mainmenu");
		}
	}

	/// <summary>
	/// Anak tile: 0 aksara, 1 pasangan, 2 contoh aksara, 3 contoh huruf
	/// </summary>
	public void SelectAksara(GameObject kotak) {
		jawa = kotak.transform.GetChild(0).GetComponent<Text>().text;
		huruf = StaticClass.Transcript(jawa, "", "", "", "");
		pasangan = kotak.transform.GetChild(1).GetComponent<Text>().text;
		contohjawa = kotak.transform.GetChild(2).GetComponent<Text>().text;
		contohhuruf = kotak.transform.GetChild(3).GetComponent<Text>().text;
		suara = kotak.GetComponent<AudioSource>();
		popup.RefreshPopUp();
	}
}
