/*
 * Hides this popup at startup, and when RefreshPopUp is called, fills its child texts and audio
 * clip from the GameManager's GUIAksara and then shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpAksara : MonoBehaviour {
	private GUIAksara manager;

	// Use this for initialization
	void Start () {
		// RefreshPopUp reads from manager, so it relies on Start having run first.
		manager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GUIAksara> ();
		print (GameObject.FindGameObjectWithTag ("GameManager"));
		gameObject.SetActive (false);
	}
	public void RefreshPopUp()
	{
		print(transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
		transform.FindChild ("Huruf").GetChild (0).GetComponent<Text> ().text = manager.jawa;
		transform.FindChild ("Huruf").GetChild (1).GetComponent<Text> ().text = manager.huruf;
		transform.FindChild ("Pasangan").GetComponent<Text> ().text = manager.pasangan;
		transform.FindChild ("ContohAksara").GetComponent<Text> ().text = manager.contohjawa;
		transform.FindChild ("ContohHuruf").GetComponent<Text> ().text = manager.contohhuruf;
		// The clip is only assigned here, not played.
		transform.FindChild ("Huruf").GetComponent<AudioSource> ().clip = manager.suara.clip;
		gameObject.SetActive (true);

	}
}
