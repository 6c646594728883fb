/*
 * Answer tile that redraws its TextMesh every frame from cont while status is true, and passes
 * clicks to cont only at normal time scale.
 */
using UnityEngine;

public class JawabMonster : MonoBehaviour {

	public int indeks;
	public string isi;
	public bool aksara;
	public bool soal;
	public bool status = true;
	public ContMonster cont;
	
	void Start () {
	}
	
	void Update () {
		if (status) {
			isi = cont.MintaIsi (aksara, indeks);
			transform.GetChild (0).gameObject.GetComponent<TextMesh> ().text = isi;
		}
	}
	
	public void OnMouseDown(){
		if (Time.timeScale == 1) {
			cont.Pengecekan (this);
		}
	}
}
