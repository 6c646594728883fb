using UnityEngine;

/// <summary>
/// Test sandhangan sand
/// </summary>
public class Sandhangan : MonoBehaviour {

    /// <summary>
    /// Status kalau tipe aksara juga  depan,vokal,akhir,pangkon,hapus
    /// </summary>
    public enum Tipe {Depan,Vokal,Akhir,Pangkon,Hapus};

    /// <summary>
    /// Position captured in Start; Relokasi spawns the replacement here after a drop.
    /// </summary>
    Vector3 lokasiawal;
    public string isi;
    public Tipe tipe;

	void Start () {

        Transform text = transform.GetChild(0);
        text.GetComponent<TextMesh>().text = isi;

        // nyimpen lokasi awalnya
        lokasiawal = transform.position;

        //dapetin datanya ada apa engga
        int isActive = PlayerPrefs.GetInt("item" + gameObject.name);

        //kalo engga active di kasih dia inactive
        if (isActive == 0 && !gameObject.name.Equals("hapus"))
        {
            // Hidden unless the saved "item"+name flag is nonzero; the object named "hapus" always
            // stays.
            gameObject.SetActive(false);
        }

        print(isActive);

	}

    /// <summary>
    /// ngegerak gerakin objek 
    /// </summary>
    void OnMouseDrag()
    {
        //klo si enable true dan gamenya ga ke pause
        if (enabled && Time.timeScale != 0)
        {
            // Depth 10 sets how far in front of the main camera the dragged object lands.
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
            transform.position =  Camera.main.ScreenToWorldPoint(mousePosition);
            
        }
    }

    /// <summary>
    /// kalo di lepas di relokasi lagi nama baru
    /// tapi lokasi nya masih sama
    /// </summary>
    public void Relokasi()
    {
        //gimmic relokasi
        GameObject actsand = (GameObject)Instantiate(gameObject, lokasiawal, Quaternion.identity);
        // Instantiate adds a "(Clone)" suffix; restoring the name keeps the PlayerPrefs key read
        // in Start the same.
        actsand.name = name;
        print(actsand.activeSelf);
        actsand.SetActive(true);
        Destroy(gameObject);
    }
	
	
}
