using UnityEngine;

/// <summary>
/// controller tiap zone batu
/// </summary>
public class Stone : MonoBehaviour
{
    /// <summary>
    /// nilai indeks huruf dan isinya
    /// </summary>
    public int nilaiAksara;

    /// <summary>
    /// apakah dia aksara atau angka
    /// </summary>
    public bool aksara;

    /// <summary>
    /// controller permainan
    /// </summary>
    public Controller controller;

    /// <summary>
    /// klo clone false statusnya
    /// </summary>
    public bool status = true;


    // Use this for initialization
    void Start()
    {
        //random nilai aksara nya
        if (controller.mauRandom)
        {
            // With mauRandom false, nilaiAksara and the label keep the values set in the scene.
            nilaiAksara = controller.MintaIndeks(aksara);
            //naruh aksara di texmesh nya
            Transform text = transform.GetChild(0);
            text.gameObject.GetComponent<TextMesh>().text = controller.MintaIsi(aksara, nilaiAksara);
        }
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// saat user tekan kartu
    /// </summary>
    public void OnMouseDown()
    {
        //klo masih boleh main kartu di buka
        //supaya cuma sekali buka kartu
        if (controller.counter < 2 && status && controller.SudahMain())
        {
            // At most two cards open per turn (counter), each card only once (status), and only
            // while SudahMain allows; countertotal counts every opening and is shown as the score.
            Transform text = transform.GetChild(0);
            text.gameObject.SetActive(true);
            GetComponent<Animator>().SetTrigger("kartubuka");
            print(text.gameObject );

            //kasih kartu di naruh nih di controller nya
            controller.Input(this);
            controller.counter++;
            controller.countertotal++;
            controller.score.text = controller.countertotal + "";
            status = false;
        }
    }
}
