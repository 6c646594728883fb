using UnityEngine;
using System.Collections;

/// <summary>
/// Controller Ular
/// </summary>
public class Ular : MonoBehaviour
{
    /// <summary>
    /// kecepatan si ular ini 
    /// </summary>
    public float speed;
    /// <summary>
    /// status ular ini kanan atau engga
    /// </summary>
    public bool keKanan;

    /// <summary>
    /// darah si ular
    /// </summary>
    public int health;

    /// <summary>
    /// berapa damage si ular
    /// nanti si player lebih gede nilainya daripada ular pastinya
    /// </summary>
    public int hit;

    /// <summary>
    /// waktu delay pas ga dapet jawaban
    /// si ular ga langsung nabrak ke player
    /// </summary>
    public int time;

    public bool jalan;

    //buat jumlah serangan
    int i;

    /// <summary>
    /// sprite serangan
    /// </summary>
    /// <remarks>masukkin sprite serangannya disini</remarks> 
    public Transform[] serangan;

    /// <summary>
    /// jenis serangan
    /// 0 = tebas
    /// 1 = tusuk
    /// 2 = buka batu
    /// </summary>
    public int jenisSerangan;

    void Start()
    {
        // Saved weapon damage overrides the inspector value; with no key saved it is 0 and taps do
        // nothing.
        hit = PlayerPrefs.GetInt("damagesenjata", 0);
        // jalan turns true after time seconds of scaled time.
        StartCoroutine(wait());

    }
    // Update is called once per frame
    void Update()
    {
        Gerak();
    }

    /// <summary>
    /// Action Collider saat coll dengan object lain
    /// </summary>
    /// <param name="coll">objek yang di tabrakkan</param>
    void OnCollisionEnter2D(Collision2D coll)
    {
        //klo dia sama dengan player
        //player di settor ilang kalah kayak di game native
        if (coll.gameObject.tag.Equals("Player"))
        {
            // Player contact ends the round as a loss: player destroyed, snake stopped, star panel
            // shown with menangkah false, grandparent hidden. Needs a GameManager-tagged object
            // with GUIGame.
            Destroy(coll.gameObject);
            speed = 0;
            GUIGame controllergui = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GUIGame>();
            PanelBintang bintang = controllergui.ui.FindChild("PanelBintang").GetComponent<PanelBintang>();
            bintang.menangkah = false;
            bintang.gameObject.SetActive(true);
            transform.parent.parent.gameObject.SetActive(false);
        }
    }
   
    /// <summary>
    /// Nyerang Ular
    /// </summary>
    public void OnMouseDown()
    {
        if (hit > 0)
        {
            //ini position sekarang di kamera di convert ke dunia awalnya
            Vector3 posisiserangan = Input.mousePosition;
            posisiserangan = Camera.main.ScreenToWorldPoint(posisiserangan);

            //klo ularnya hidup
            if (health > 0)
            {
                //tebas kiri
                Transform efek = Instantiate(serangan[jenisSerangan]) as Transform;
                efek.position = new Vector3(posisiserangan.x, posisiserangan.y, 0);
                health -= hit;
            }
            else//seharusnya ini ga kepake karena ularnya udah mati 
            {
                Destroy(gameObject);
            }
        }

    }

    /// <summary>
    /// Jalanin ular ke kanan dan kiri
    /// </summary>
    public void Gerak()
    {

        // Moves only at timeScale exactly 1; keKanan picks the sign and speed is applied per
        // frame.
        if (jalan && Time.timeScale == 1)
        {
            //jalan ke kanan
            if (keKanan)
            {

                gameObject.transform.Translate(new Vector3(speed, 0, 0));

            }
            else//balik dan jalan ke kiri
            {
                gameObject.transform.Translate(new Vector3(-speed, 0, 0));
            }
        }

    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(time);
        jalan = true;
    }
}
