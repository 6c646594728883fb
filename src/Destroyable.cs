using UnityEngine;

/// <summary>
/// Balok yang pecah saat disentuh; batu yang dipegangnya (anak dengan Rigidbody2D) jatuh.
/// </summary>
public class Destroyable : MonoBehaviour {

	void OnMouseDown() {
		if (enabled) {
			Hancur();
		}
	}

	/// <summary>
	/// Pecah, juga dipanggil oleh Explosion
	/// </summary>
	public void Hancur() {
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<SoundManager>().SuaraBatuHancur();

		for (int i = transform.childCount - 1; i >= 0; i--) {
			Transform batu = transform.GetChild(i);
			if (batu.rigidbody2D != null) {
				batu.parent = null;
				batu.rigidbody2D.isKinematic = false;
			}
		}

		Destroy(gameObject);
	}
}
