using UnityEngine;

/// <summary>
/// Script si Monster
/// </summary>
public class SoalMonster : MonoBehaviour {

    
    /// <summary>
    /// indeks aksar
    /// </summary>
    [HideInInspector]
    public int indeks;
    
    /// <summary>
    /// isi huruf 
    /// </summary>
    [HideInInspector]
    public string isi;
    /// <summary>
    /// status aksara apa engga
    /// </summary>
    public bool aksara;

    /// <summary>
    /// power buat damage si monster
    /// </summary>
    public int hit;
    /// <summary>
    /// kasih script controller nya
    /// </summary>
    public ContMonster cont;

    /// <summary>
    /// Text Mesh untuk monster
    /// </summary>
    public TextMesh darahboss;
    /// <summary>
    /// Shows cont.phealth, while darahboss shows cont.mhealth.
    /// </summary>
    public TextMesh darahplayer;


    /// <summary>
    /// indukin kartu nya
    /// </summary>
    public GameObject monster;
    

    Animator animmonster;

    void Start ()
    {

        animmonster = monster.GetComponent<Animator>();

        //klo belum keserang enter kas indeks dan isi
        if (status)
        {
            // Only a card with status true draws a new index and text and registers itself as the
            // question; with status false it keeps its indeks and isi.
            indeks = cont.MintaIndeks();
            isi = cont.MintaIsi(aksara, indeks);

            Transform text = transform.GetChild(0);
            text.gameObject.GetComponent<TextMesh>().text = isi;

            //masukkan soal ke script manajer
            cont.Soal(this);
        }
	}

    public float speed = 0.5f;

    public bool kanan = true;

    /// <summary>
    /// status udah nyerang atau blm
    /// </summary>
    [HideInInspector]
    public bool status = true;

    /// <summary>
    /// buat flaging positif dan negatif
    /// </summary>
    bool flag;

	void Update ()
    {
        // Moves only while timeScale is exactly 1; speed is applied per frame, not scaled by
        // deltaTime.
        if (Time.timeScale == 1)
        {
            //jalan ke kanan
            if (kanan)
            {
                gameObject.transform.Translate(new Vector3(speed, 0, 0));
            }
            else//balik dan jalan ke kiri
            {
                // Going left: label hidden, body turned 180 degrees once (flag), then Translate
                // along the flipped local axis at speed + 0.1, e.g. 0.6 for the default 0.5.
                transform.GetChild(0).gameObject.SetActive(false);
                //supaya hanya di flip sekali saja
                
                if (!flag)
                {
                    transform.Rotate(Vector3.forward * -180);
                    flag = true;
                }
                gameObject.transform.Translate(new Vector3(speed + 0.1f, 0, 0));
            }
        }


	}

    /// <summary>
    /// tabrakan dengan
    /// </summary>
    /// <param name="coll"> object yang di tabrakkan</param>
    void OnCollisionEnter2D(Collision2D coll)
    {

        //klo coll dengan monster
        if (coll.gameObject.tag.Equals("Monster"))
        {
            

            //darah monster berkurang
            cont.mhealth -= hit;
            print(cont.mhealth);

            //text mesh darah berkurang
            darahboss.text = cont.mhealth + "";

            //salah satu object di destroy
            animmonster.SetTrigger("keserang");
            // Set true here and reset to false below while both health values stay above 0.
            cont.jawabans.SetBool("hilanglah", true);

            print("hilang");

        }
        //klo coll dengan player
        else if (coll.gameObject.tag.Equals("Player"))
        {
            //darah player berkurang
            cont.phealth -= hit;
            print(cont.phealth);

            //text mesh darah berkurang
            darahplayer.text = cont.phealth + "";

            //salah satu object di destroy
            cont.jawabans.SetBool("hilanglah", true);
            print("hilang");
        }
        else
        {
            print("kok bukan dua duanya");
            print(coll.gameObject.name + " " + coll.gameObject.tag);
        }

        //antisipasi monster ga jalan
        if (cont.mhealth > 0 && cont.phealth > 0)
        {
            cont.BikinSoal();
            cont.kasihJawab = false;
            cont.jawabans.SetBool("hilanglah", false);
        }
        else if (cont.phealth <= 0)
        {
            cont.Kalah();
        }
        else if (cont.mhealth <= 0)
        {
            cont.Menang();
        }


        //buat aja salah satunya klo menang kalah dia stop main
        Destroy(this.gameObject);
    }
}
