using UnityEngine;

/// <summary>
/// PlaySound reads the AudioSource on this object, so one must be present.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour {

    public AudioClip[] audioclips;

    /// <summary>
    /// Memutar suara
    /// </summary>
    /// <param name="index">indeks sound</param>
    void PlaySound(int index)
    {

        AudioSource audio = GetComponent<AudioSource>();
        // An index outside audioclips throws.
        audio.PlayOneShot(audioclips[index], 1.0f);
        print("sound : " + audioclips[index].name);

    }

    /// <summary>
    /// Suara Hancur Batu
    /// </summary>
    public void SuaraBatuHancur()
    {
        PlaySound(0);
    }
}
