using UnityEngine;

/// <summary>
/// Batu aksara dan coin: menempel saat kena player atau yang sudah tertangkap (tag Contagious).
/// </summary>
public class Catchable : MonoBehaviour {

	/// <summary>
	/// Sudah mengenai kepala player, diset oleh Kepala
	/// </summary>
	public bool kepala;

	private bool tertangkap;
	private Transform ikut;
	private Vector3 jarak;

	void OnCollisionEnter2D(Collision2D coll) {
		GameObject lain = coll.gameObject;
		if ((lain.tag == "Player" || lain.tag == "Contagious") && !tertangkap) {
			tertangkap = true;
			if (gameObject.name == "coin") {
				StaticClass.CoinPlusPlus();
				Destroy(gameObject);
			} else {
				gameObject.tag = "Contagious";
				rigidbody2D.isKinematic = true;
				// Not parented: GUIGame later keeps this stone with DontDestroyOnLoad, which needs
				// a root object.
				ikut = lain.transform;
				jarak = transform.position - ikut.position;
			}
		}
	}

	void FixedUpdate() {
		if (ikut != null) {
			transform.position = ikut.position + jarak;
		}
	}
}
