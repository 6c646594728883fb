/*
 * Sets up a stage's level-select icons from saved progress: PlayerPrefsX arrays keyed levels plus
 * stage and bintangs plus stage, sized to level and defaulting to locked with zero stars.
 */
using UnityEngine;

public class GUILevel : MonoBehaviour {
	public int stage;
	public SpriteRenderer[] level;

	public Sprite terkunci, gambar;


	void Start () {
		bool[] statuslevel = PlayerPrefsX.GetBoolArray("levels"+stage, false, level.Length);
		int[] bintanglevel = PlayerPrefsX.GetIntArray("bintangs"+stage, 0, level.Length);
		
		// Default : level 1 salalu bisa dimainin
		statuslevel [0] = true;

		for (int i=0; i< level.Length; i++) {
			if(statuslevel[i]){
				level[i].sprite = gambar;
				Membintangi(i, bintanglevel[i]);
			}else{
				// Locked icons lose their collider and their first child.
				level[i].sprite = terkunci;
				level[i].gameObject.collider2D.enabled = false;
				level[i].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("menustage");
		}

	}

	private void Membintangi(int index, int j){
		// untuk membintangind index tertentu, berapa jumlah bintangnya
		for(int i=1;i<=j; i++){
			// Turns on children 1 through j, so j = 2 activates children 1 and 2, and child 0 is
			// untouched.
			level[index].transform.GetChild(i).gameObject.SetActive(true);
		}
	}
}
