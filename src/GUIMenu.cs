/*
 * Keeps a single persistent immortal object across menu visits: if more than one Immortal-tagged
 * object exists, this scene's copy is destroyed, otherwise it is kept across loads. Escape toggles
 * the popup.
 */
using UnityEngine;

public class GUIMenu : MonoBehaviour
{
    public GameObject immortal, popup;
    private bool popmuncul;

    void Start()
    {
        if (GameObject.FindGameObjectsWithTag("Immortal").Length > 1)
        {
            Destroy(immortal);
        }
        else
        {
            DontDestroyOnLoad(immortal);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            popmuncul = !popmuncul;

            if (popmuncul)
            {
                popup.SetActive(true);
            }
            else
            {
                popup.SetActive(false);
            }
        }
    }
}
