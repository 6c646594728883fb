/*
 * Puts this object's renderer on the "Object" sorting layer, one order above its parent's
 * renderer.
 */
using UnityEngine;

public class tesmesh : MonoBehaviour {

	// Use this for initialization
	void Start () {
        renderer.sortingLayerName = "Object";
        renderer.sortingOrder = transform.parent.renderer.sortingOrder + 1;
	}

}
