/*
 * Pins this object to its parent's viewport position, including in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUITextFollow : MonoBehaviour {
	
	void Update() {
		Follow();
	}
	
	void Follow() {
		transform.position = Camera.main.WorldToViewportPoint(transform.parent.position);
	}
	
}
