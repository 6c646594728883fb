using UnityEngine;

/// <summary>
/// Di kamera utama: apakah tepi kamera sudah sampai batas kiri atau kanan level.
/// </summary>
public class CameraStatus : MonoBehaviour {

	public Transform kiri, kanan;

	// Setengah lebar pandangan kamera di dunia
	private float SetengahLebar {
		get { return GetComponent<Camera>().orthographicSize * Screen.width / Screen.height; }
	}

	public bool RightLocked {
		get { return transform.position.x + SetengahLebar >= kanan.position.x; }
	}

	public bool LeftLocked {
		get { return transform.position.x - SetengahLebar <= kiri.position.x; }
	}
}
