/*
 * Popup helper that writes text into the GUIText under child 2 and passes an action or a scene to
 * the ButtonOmong on child 3.
 */
using UnityEngine;

public class Omong : MonoBehaviour {
	
	public void SetText(string text) {
		transform.GetChild(2).GetChild(0).guiText.text = text;
	}
	
	public void SetAction(ButtonOmong.ButtonList action) {
		transform.GetChild(3).GetComponent<ButtonOmong>().method = action;
	}
	
	public void SetAction(string scene) {
		transform.GetChild(3).GetComponent<ButtonOmong>().scene = scene;
	}
	
}
