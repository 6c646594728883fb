using UnityEngine;

/// <summary>
/// Batu aksara di scene cantol, diseret ke cantolan. Dinyalakan oleh GUIGame saat menang.
/// </summary>
public class Aksara : MonoBehaviour {

	void Start () {
		// GUICantol mencari batu yang dibawa dari level dengan tag ini
		gameObject.tag = "Immortal";
	}

	void OnMouseDrag () {
		if (enabled && Time.timeScale != 0) {
			Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
			transform.position = Camera.main.ScreenToWorldPoint(mousePosition);
		}
	}
}
