/*
 * Handles a tap: CANTOL starts the GUICantol game and destroys the parent, a set scene loads that
 * scene, and anything else hides the parent.
 */
using UnityEngine;

/// <summary>
/// Tombol dialog Omong (atau tile level dengan scene).
/// </summary>
public class ButtonOmong : MonoBehaviour {

	public enum ButtonList { TUTUP, CANTOL };

	public ButtonList method;
	public string scene;

	void OnMouseDown() {
		if (method == ButtonList.CANTOL) {
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<GUICantol>().GameStart();
			Destroy(transform.parent.gameObject);
		} else if (!string.IsNullOrEmpty(scene)) {
			Application.LoadLevel(scene);
		} else {
			transform.parent.gameObject.SetActive(false);
		}
	}
}
