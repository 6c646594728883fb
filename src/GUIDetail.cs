/*
 * Builds one script character on a detail screen from a base aksara plus optional depan, vokal,
 * akhir and pangkon parts, each chosen with a button. Each part has a marker object that is moved
 * onto the chosen button. Clicking the button the marker already sits on clears that part, and
 * DisableSelect parks the marker at the origin so the next click counts as a new pick. Every
 * change calls Refresh, which joins the parts into hasil and shows the reading from
 * StaticClass.Transcript in alfabet. Pangkon and the other three modifiers exclude each other.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIDetail : MonoBehaviour
{
    // UNITY EDITOR
    public GameObject sAksara, sPangkon, sDepan, sAkhir, sVokal;
    public Text hasil, alfabet;

    // STATUS
    public string pangkon, depan, vokal, akhir, aksara = "a";

    void Start()
    {
        sPangkon.SetActive(false);
        sDepan.SetActive(false);
        sVokal.SetActive(false);
        sAkhir.SetActive(false);
        alfabet.text = "ha";
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("mainmenu");
        }
    }

    public void SelectAksara(GameObject kotak)
    {
        // Unlike the modifiers, the base cannot be cleared: clicking the box that is already
        // selected does nothing.
        if (sAksara.transform.position != kotak.transform.position)
        { // Memastikan aksara yg dipilih belum dipilih
            aksara = kotak.GetComponentInChildren<Text>().text;
            sAksara.transform.GetChild(0).GetComponent<Text>().text = aksara;
            sAksara.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = kotak.name;
            sAksara.GetComponent<ButtonPepakDetail>().aksara = kotak.name;

            // Suara
            AudioSource audio1 = sAksara.GetComponent<AudioSource>();
            AudioClip clip = kotak.GetComponent<AudioSource>().clip;
            kotak.GetComponent<AudioSource>().clip = clip;
            audio1.clip = clip;

            EnableSelect(sAksara, kotak.transform.position);
        }
    }

    public void SelectPangkon(GameObject go)
    {
        sPangkon.SetActive(true);
        Vector3 target = go.transform.position;

        // Pangkon toggles on its own string rather than on the marker position. Turning it on
        // clears akhir, depan and vokal and hides their markers.
        if (pangkon.Equals(string.Empty))
        {
            pangkon = "\\";
            EnableSelect(sPangkon, target);
            akhir = string.Empty;
            DisableSelect(sAkhir);
            depan = string.Empty;
            DisableSelect(sDepan);
            vokal = string.Empty;
            DisableSelect(sVokal);
        }
        else
        {
            pangkon = string.Empty;
            DisableSelect(sPangkon);
        }
    }

    public void SelectAkhir(GameObject go)
    {
        sAkhir.SetActive(true);
        Vector3 target = go.transform.position;

        // Works the same way as SelectDepan and SelectVokal: a new button selects the part and
        // drops pangkon, and the button already selected clears the part.
        if (sAkhir.transform.position != target)
        {
            akhir = go.GetComponentInChildren<Text>().text;
            EnableSelect(sAkhir, target);
            pangkon = string.Empty;
            DisableSelect(sPangkon);
        }
        else
        {
            akhir = string.Empty;
            DisableSelect(sAkhir);
        }
    }

    public void SelectDepan(GameObject go)
    {
        sDepan.SetActive(true);
        Vector3 target = go.transform.position;

        if (sDepan.transform.position != target)
        {
            depan = go.GetComponentInChildren<Text>().text;

            EnableSelect(sDepan, target);
            pangkon = string.Empty;
            DisableSelect(sPangkon);
        }
        else
        {
            depan = string.Empty;
            DisableSelect(sDepan);
        }
    }

    public void SelectVokal(GameObject go)
    {
        sVokal.SetActive(true);
        Vector3 target = go.transform.position;

        if (sVokal.transform.position != target)
        {
            vokal = go.GetComponentInChildren<Text>().text;
            EnableSelect(sVokal, target);
            pangkon = string.Empty;
            DisableSelect(sPangkon);
        }
        else
        {
            vokal = string.Empty;
            DisableSelect(sVokal);
        }
    }

    private void EnableSelect(GameObject go, Vector3 target)
    {
        go.SetActive(true);
        go.transform.position = target;
        print(go.name + " " + target);
        Refresh();
    }

    private void DisableSelect(GameObject go)
    {
        go.transform.position = Vector3.zero;
        go.SetActive(false);
        Refresh();
    }

    private void Refresh()
    {
        MemformatAksara();
        alfabet.text = StaticClass.Transcript(aksara, depan, vokal, akhir, pangkon);
    }

    public void GoTo(string scene)
    {
        Application.LoadLevel(scene);
    }

    private void MemformatAksara()
    {

        // The default order is base, depan, vokal, akhir, pangkon; the cases below reorder it for
        // some vowel values.
        hasil.text = aksara + depan + vokal + akhir + pangkon;

        if (vokal == "[")
        { // kalau vokal e
            // Vowel [ is written before the base.
            hasil.text = vokal + aksara + depan + akhir + pangkon;
        }
        else if (vokal == "[ o")
        { // kalau vokal au
            // Vowel [ o splits around the base: [ goes first and o comes after depan, and pangkon
            // is left out.
            hasil.text = "[" + aksara + depan + "o" + akhir;
        }
        else if (vokal == "u")
        {
            // With vowel u, depan } is swapped for ] and EnableSelect reruns Refresh. On that pass
            // depan is ], so hasil becomes aksara + ( + akhir, and aksara a with no akhir gives
            // a(.
            if (depan == "}")
            {
                depan = "]";
                EnableSelect(sDepan, sDepan.transform.position);
            }
            else if (depan == "]")
            {
                hasil.text = aksara + "(" + akhir;
            }
        }
    }
}
