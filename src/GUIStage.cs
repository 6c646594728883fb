/*
 * Builds a stage-select screen from saved PlayerPrefs data on start and loads the mainmenu scene
 * on Escape. Locked stages are dimmed, lose their collider and hide their text. The kodemesh and
 * kepala renderers appear only once stage 1 is open, and the code string and kepala position are
 * generated once, saved, and reused.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class GUIStage : MonoBehaviour {

	public SpriteRenderer[] stage;
	public Transform kepala;
	public TextMesh kodemesh;
	// Use this for initialization
	void Start () {
		bool[] statusstage=PlayerPrefsX.GetBoolArray("stages",false,stage.Length);
		// Forced open so the first stage stays selectable even with no saved data.
		statusstage[0]=true;
		for (int i=0;i<stage.Length;i++) 
		{
			if (!statusstage[i]){
				stage[i].gameObject.collider2D.enabled=false;//disable til stage itu kebuka
				stage[i].color=new Color(.1f,.1f,.1f);//gelep
				stage[i].transform.GetChild(0).GetComponent<SpriteRenderer>().color=Color.black;//gelep#2
				stage[i].GetComponentInChildren<TextMesh>().gameObject.SetActive(false);//teks3d di-off-in
			}print(statusstage[i]);//debug
		}
		if (statusstage[1])//level 2 minimal terbuka
		{
			print(statusstage[1]);//debug
						//tampakan
			kodemesh.renderer.enabled=true;
			kepala.renderer.enabled=true;
		}
		else 
		{
			//sembunyikan dulu
			kodemesh.renderer.enabled=false;
			kepala.renderer.enabled=false;
		}

		string kode=PlayerPrefs.GetString("kode","song");
		if (kode=="song")
		{
			int x=	UnityEngine.Random.Range(100,999);
			int y=	UnityEngine.Random.Range(100,999);
			// Joins x, y and their product as text, e.g. x=123, y=456 gives "12345656088".
			kode=x+""+y+""+(x*y);
			PlayerPrefs.SetString("kode",kode);
		}
		kodemesh.text=kode;
		Vector3 posisikepala=PlayerPrefsX.GetVector3("kepala",Vector3.zero);
		// A zero vector counts as no saved position, so a random screen point at half the far clip
		// distance is saved instead.
		if (posisikepala==Vector3.zero)
		{
			posisikepala=Camera.main.ScreenToWorldPoint(new Vector3(UnityEngine.Random.Range(0,Screen.width),UnityEngine.Random.Range(0,Screen.height),Camera.main.farClipPlane/2));
			PlayerPrefsX.SetVector3("kepala",posisikepala);
		}
		kepala.position=posisikepala;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("mainmenu");
	}
}
