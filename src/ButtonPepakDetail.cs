using UnityEngine;

/// <summary>
/// Kotak aksara terpilih di GUIDetail; disentuh, memutar suaranya.
/// </summary>
public class ButtonPepakDetail : MonoBehaviour {

	public string aksara;

	void OnMouseDown() {
		GetComponent<AudioSource>().Play();
	}
}
