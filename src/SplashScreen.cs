using UnityEngine;
using System.Collections;

/// <summary>
/// Splash Screen Manager
/// </summary>
public class SplashScreen : MonoBehaviour {

    /// <summary>
    /// keyframe animasi
    /// </summary>
    public AnimationClip animation;

    /// <summary>
    /// next scene yang mau di panggil setelah splash screen
    /// </summary>
    public string nextscene;

	// Use this for initialization
	void Start () {
        // The wait equals the clip length so the scene changes as the animation ends; the clip is
        // only read for timing here.
        StartCoroutine(WaitAndDo(animation.length));
	}

    /// <summary>
    /// waiting for couroutine splash screen
    /// </summary>
    /// <param name="time">waktu yang di perlukan agar animasi selesai</param>
    IEnumerator WaitAndDo(float time)
    {
        yield return new WaitForSeconds(time);
        Do();  // after waiting, do something, in this case, execute another logic
    }

    /// <summary>
    /// pindah scene otomatis
    /// </summary>
    void Do()
    {
        // nextscene must name a scene included in the build settings.
        Application.LoadLevel(nextscene);
    }
}
