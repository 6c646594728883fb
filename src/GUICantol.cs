/*
 * Runs a timed quiz in which the player fills a row of slots with the syllables of randomly chosen
 * answer keys. Start reads the keys and the question count from StaticClass and picks that many
 * distinct keys. It then builds one slot and one label per syllable of the longest key, and shows
 * only as many slots as the current key needs. CekAksara compares each slot's Cantolan.hasil with
 * the key's syllables, takes time off for each wrong slot, and moves kuncike through indexkunci.
 * The game ends through GameSelesai, which opens the star panel, either when the last question is
 * solved or when the countdown in Update reaches zero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GUICantol : MonoBehaviour
{
    public GUISkin skin;
    public GameObject precantolan, preguitext, preomong;
    public int jumlahsoal;

    /// <summary>
    /// Seconds on the countdown. CekAksara lowers waktu by waktusalah for every mismatched slot, so
    /// one check at 60 s with two bad slots leaves 50.
    /// </summary>
    public int waktu = 60, waktusalah = 5;

    #region referensi gui
    public TextMesh soal; // referensi ke hint
    public TextMesh score;
    public TextMesh scoresalah, centangbenar;
    public TextMesh judul;
    public PanelBintang panelbintang;
    #endregion

    public string aksara, sandhangan, hasil;

    private GameObject[] cantolans;
    private TextMesh[] guitext;
    /// <summary>
    /// Positions in kunci chosen for this session, one per question and all distinct; kuncike walks
    /// through them in order.
    /// </summary>
    private int[] indexkunci;
    private Kunci[] kunci;

    private int maxcantolan = 0; // Menyimpan jumlah cantolan 
    private int jumlahcantolan; // Menyimpan jumlah cantolan (berubah tiap kunci)
    private int kuncike = 0; // Index kunci jawaban yang akan dicek

    private void Start()
    {
        kunci = StaticClass.GetKunci();
        jumlahsoal = StaticClass.GetJumlahSoal();

        print("Start Cantolan");
        print("jumlah soal = " + jumlahsoal + " Global : " + StaticClass.GetJumlahSoal());
        print("jumlah kunci = " + kunci.Length);

        // Time stays frozen until the dialog's OK button calls GameStart, which restores timeScale
        // and shows the question texts.
        GamePause();
        var omong = (Instantiate(preomong, Vector3.zero, Quaternion.identity) as GameObject).GetComponent<Omong>();
        omong.SetText("Selamat!! kamu telah berhasil\nSekarang susunlah aksara\nsesuai soal!!");
        omong.SetAction(ButtonOmong.ButtonList.CANTOL);

        indexkunci = new int[jumlahsoal];

        // Filled with -1 so the duplicate check below never matches an unfilled entry, because
        // Random.Range(0, n) only returns 0 to n-1.
        for (int i = 0; i < jumlahsoal; i++)
        {
            indexkunci[i] = -1;
        }

        int j = 0;
        // Keeps drawing until jumlahsoal distinct indexes are stored; a repeated draw is dropped
        // without advancing j. With five keys and three questions, the draws 2, 2, 4, 0 store 2,
        // 4, 0.
        while (j < jumlahsoal)
        {
            bool OK = true;
            int index = UnityEngine.Random.Range(0, kunci.Length); // Proses randomize

            for (int k = 0; k < jumlahsoal; k++)
            { // Memastikan angka yang kita generate random tidak sama dengan nilai di indexkunci
                if (index == indexkunci[k])
                {
                    OK = false;
                    break;
                }
            }

            print(index + " " + j);

            if (OK)
            {
                indexkunci[j] = index;
                ++j;
            }
        }

        // DEBUG
        print(kunci.Length);

        // kuncike is 0 here, so the first question shown is the first randomly picked key.
        soal.text = kunci[indexkunci[kuncike]].kata;

        // GUI
        MemajukanTeks(soal);
        MemajukanTeks(score);
        MemajukanTeks(scoresalah);
        MemajukanTeks(centangbenar);
        MemajukanTeks(judul);

        // BikinLetak must run before AturLetak, because AturLetak indexes the cantolans and
        // guitext arrays that BikinLetak creates.
        BikinLetak();
        AturLetak();
        AturLetakBatu();
    }

    private void Update()
    {
        // Remaining whole seconds: waktu minus the time since the scene loaded, truncated, so
        // waktu 60 with 12.7 s elapsed shows 47. Lowering waktu shortens the count at once.
        int sisawaktu = (int)(waktu - Time.timeSinceLevelLoad);
        if (sisawaktu <= 0)
        {
            sisawaktu = 0;
            // GameSelesai stops this countdown, so this runs once.
            GameSelesai(false);
        }

        score.text = sisawaktu + "";
    }

    // GUI==============================
    public void BikinLetak()
    {
        print("Bikin Letak");

        // Menentukan jumlah cantolan paling besar dan letak cantolan
        for (int i = 0; i < kunci.Length; i++)
        {
            // The size comes from every key, not just the picked ones, so one set of slots fits
            // any question.
            if (kunci[i].sukukata.Length > maxcantolan)
            {
                maxcantolan = kunci[i].sukukata.Length;
            }
        }

        cantolans = new GameObject[maxcantolan];
        guitext = new TextMesh[maxcantolan];
        float posawalcantolan;

        // Centres the row with 1.5-unit spacing. With 3 slots, integer division gives 3/2 = 1, so
        // x runs -1.5, 0, 1.5. With 4 slots the start is -3 + 0.5 = -2.5, so x runs -2.5, -1, 0.5,
        // 2.
        if (maxcantolan % 2 == 1)
        {
            posawalcantolan = -(1.5f * (maxcantolan / 2));
        }
        else
        {
            posawalcantolan = -(1.5f * (maxcantolan / 2)) + 0.5f;
        }

        for (int i = 0; i < maxcantolan; i++)
        {
            // Cantolan
            Vector3 posisi = new Vector3(posawalcantolan, -3, 1);
            GameObject go = Instantiate(precantolan, posisi, Quaternion.identity) as GameObject;
            // Slots and labels start hidden. AturLetak activates only the slots the current key
            // needs, and a label appears only after CekAksara grades its slot.
            go.SetActive(false);
            cantolans[i] = go; // Ditaruh di array

            // Gui text buat ngecek cantolan
            Vector3 posisit = new Vector3(0, 1, 0);
            go = Instantiate(preguitext, posisi + posisit, Quaternion.identity) as GameObject;
            guitext[i] = go.GetComponent<TextMesh>();
            guitext[i].gameObject.SetActive(false);
            MemajukanTeks(guitext[i]);

            posawalcantolan += 1.5f; // Menggeser posisi awal
        }
    }

    public void AturLetak()
    {
        Kunci kunciskr = kunci[indexkunci[kuncike]];
        jumlahcantolan = kunciskr.sukukata.Length;

        // Slots past the current key's syllable count are hidden, and their labels keep whatever
        // text they last had.
        for (int i = 0; i < maxcantolan; i++)
        {
            bool aktif;

            if (i < jumlahcantolan)
            { // Kalau index < banyak cantolan maka aktifkan guitext
                aktif = true;
                guitext[i].text = kunciskr.sukukata[i]; // Diaktifkan berdasarkan prasyarat pada CekAksara
            }
            else
            {
                aktif = false;
            }

            cantolans[i].gameObject.SetActive(aktif);
        }
    }

    public void CekAksara()
    {
        aksara = string.Empty;
        sandhangan = string.Empty;
        hasil = string.Empty;

        // Goes false only for an empty slot. A filled but wrong slot leaves it true and is caught
        // by the benar check below.
        bool CORRECT = true;

        for (int i = 0; i < jumlahcantolan; i++)
        {
            var can = cantolans[i].GetComponent<Cantolan>();

            if (can.hasil == string.Empty)
            {
                guitext[i].gameObject.SetActive(false);
                CORRECT = false;
                can.benar = false;
            }
            else if (can.hasil != kunci[indexkunci[kuncike]].sukukata[i])
            {
                guitext[i].text = "X";
                guitext[i].color = Color.red;
                guitext[i].fontStyle = FontStyle.Bold;
                guitext[i].gameObject.SetActive(true);
                can.benar = false;

                // kurang waktu
                waktu -= waktusalah;
                StartCoroutine("ScoreSalah");
            }
            else
            {
                guitext[i].text = can.hasil;
                guitext[i].color = Color.white;
                guitext[i].fontStyle = FontStyle.Normal;
                guitext[i].gameObject.SetActive(true);
                aksara += can.hasil;
                can.benar = true;
            }
        }

        if (!CORRECT)
        { // Jika ada yang salah, maka tidak dilanjutkan
            aksara = string.Empty;
        }
        else
        { // Jika tidak, lanjutkan
            bool SOAL_BENAR = true;
            for (int i = 0; i < jumlahcantolan; i++)
            { // Cek soal benar semuanya 
                var can = cantolans[i].GetComponent<Cantolan>();
                if (!can.benar)
                { // kalo ada salah => nyalakan status penghentian
                    SOAL_BENAR = false;
                    break;
                }
            }

            if (SOAL_BENAR)
            { // kalau benar semuanya

                StartCoroutine("CentangBenar");

                // Puts the stones back in a row at y -0.5 before the next question.
                AturLetakBatu(); // ditaruh di bawah

                // Clears every used slot and hides its label so the next question starts empty.
                for (int i = 0; i < jumlahcantolan; i++)
                {
                    var can = cantolans[i].GetComponent<Cantolan>();
                    can.hasil = string.Empty;
                    guitext[i].gameObject.SetActive(false);
                }

                // Karena semua benar, maka cek apakah ini soal terakhir atau bukan, kalo soal terakhir, memunculkan panel bintang
                if (kuncike + 1 == jumlahsoal)
                {
                    print("Selamat anda berhasil, hahahahhahaa.......");
                    // Hides the question, timer and title before the star panel opens.
                    GUITextSetActive(false);

                    GameSelesai(true);
                }
                else
                {
                    // Advances to the next picked key; the title uses kuncike + 1, so the second
                    // question reads soal 2.
                    kuncike++;

                    print("kunci ke : " + kuncike);
                    judul.text = "soal " + (kuncike + 1);
                    soal.text = kunci[indexkunci[kuncike]].kata;
                    AturLetak();
                }
            }
        }
    }

    private void AturLetakBatu()
    {
        // Takes every object tagged Immortal, stops its motion and rotation, and lays the objects
        // out in one row with the same centring as BikinLetak, in the order the search returns
        // them.
        GameObject[] batu = GameObject.FindGameObjectsWithTag("Immortal");
        int jmlhbatu = batu.Length;

        float posawal;
        if (jmlhbatu % 2 == 1)
        {
            posawal = -(1.5f * (jmlhbatu / 2));
        }
        else
        {
            posawal = -(1.5f * (jmlhbatu / 2)) + 0.5f;
        }

        foreach (GameObject b in batu)
        {
            b.rigidbody2D.velocity = Vector2.zero;
            b.rigidbody2D.transform.rotation = Quaternion.identity;
            b.rigidbody2D.fixedAngle = true;
            b.transform.position = new Vector2(posawal, -0.5f);

            posawal += 1.5f;
        }
    }

    private void DestroyImmortal()
    {
        foreach (GameObject b in GameObject.FindGameObjectsWithTag("Immortal"))
        {
            print(b);
            Destroy(b);
        }

        // GUIGame.GameSelesai tags its own object Finish and keeps it across the scene load; that
        // object is removed here along with the stones.
        Destroy(GameObject.FindGameObjectWithTag("Finish"));
    }

    // GAME CONTROLLER
    private void GameSelesai(bool menang)
    {
        // The countdown stops here, so a won game is not turned into a loss when time runs out.
        enabled = false;
        DestroyImmortal();
        panelbintang.gameObject.SetActive(true);
        print("menangkah? " + menang);
        panelbintang.menangkah = menang;
    }

    private void GamePause()
    {
        // A timeScale of 0 also holds physics and the WaitForSeconds in ScoreSalah and
        // CentangBenar until GameStart sets it back to 1.
        Time.timeScale = 0;
    }

    public void GameStart()
    { // dipanggil oleh button "OK" pada Omong();
        Time.timeScale = 1;
        GUITextSetActive(true);
    }

    private void GUITextSetActive(bool aktif)
    {
        soal.gameObject.SetActive(aktif);
        score.gameObject.SetActive(aktif);
        judul.gameObject.SetActive(aktif);
        // The two flash texts are hidden here whatever aktif is; only their coroutines show them.
        scoresalah.gameObject.SetActive(false);
        centangbenar.gameObject.SetActive(false);
    }

    private void MemajukanTeks(TextMesh tm)
    {
        // Puts the text on the Object sorting layer at order 2 so it draws above sprites with a
        // lower order in that layer.
        tm.renderer.sortingLayerName = "Object";
        tm.renderer.sortingOrder = 2;
    }

    /// <summary>
    /// Shows the time-penalty text for one second of scaled time; CekAksara starts it by name.
    /// </summary>
    public IEnumerator ScoreSalah()
    {
        scoresalah.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        scoresalah.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the correct tick for two seconds after a question is fully solved.
    /// </summary>
    public IEnumerator CentangBenar()
    {
        centangbenar.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        centangbenar.gameObject.SetActive(false);
    }
}
