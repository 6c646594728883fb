using UnityEngine;

/// <summary>
/// Balok peledak: disentuh, memecahkan semua Destroyable di dekatnya.
/// </summary>
public class Explosion : MonoBehaviour {

	public float radius = 3;

	void OnMouseDown() {
		if (enabled) {
			foreach (GameObject thing in GameObject.FindGameObjectsWithTag("Thing")) {
				Destroyable des = thing.GetComponent<Destroyable>();
				if (des != null && Vector3.Distance(thing.transform.position, transform.position) <= radius) {
					des.Hancur();
				}
			}
			Destroy(gameObject);
		}
	}
}
