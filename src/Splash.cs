using UnityEngine;
using System.Collections;

/// <summary>
/// Splash Screen Effect
/// </summary>
public class Splash : MonoBehaviour {

    /// <summary>
    /// kecepatan effect
    /// </summary>
    public float speed;

    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// Fungsi Menghilangkan Animasi
    /// </summary>
    IEnumerator KillOnAnimationEnd()
    {
        // Waits speed seconds of scaled game time, so a timeScale of 0 delays the destroy.
        yield return new WaitForSeconds(speed);
        Destroy(this.gameObject);
    }
	
	// Update is called once per frame
	void Update () {
        StartCoroutine(KillOnAnimationEnd());
	}
}
