/*
 * Lets the player click or touch objects in index order, blackening each correct hit. After the
 * last one, it saves and loads the next trace scene, or, when the list runs out, shows the star
 * panel with coins.
 */
using UnityEngine;

public class TraceControl : MonoBehaviour {

	public int nAgent;
	public string nextscene;
	public PanelBintang panelbintang;
	private int lastagent;
	public bool kena = false;
	
	public int i = 1;

	// Use this for initialization
	void Start () {
		StaticClass.InitiateStatic();
		// The number of "Thing" objects is the final index, so indices are expected to run from 1
		// up to it.
		lastagent = GameObject.FindGameObjectsWithTag("Thing").Length;

		panelbintang = GameObject.FindGameObjectWithTag("UI").transform.FindChild("PanelBintang").GetComponent<PanelBintang>();
		panelbintang.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 primaryclick;

		// editor
		if (Input.touchCount == 0) {
			
			primaryclick = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
		}
		// hape
		else {
			
			var touch = Input.GetTouch(0);
			primaryclick = Camera.main.ScreenToWorldPoint(touch.position);
			
		}
		
		RaycastHit2D hit = Physics2D.Raycast(primaryclick, Vector2.zero);
		
		// A hit sets kena, so the next frame goes to the else branch and clears it.
		if(hit.collider != null && !kena && i == hit.collider.GetComponent<TraceAgent>().indeks) {

			kena = true;
			hit.collider.renderer.material.color = Color.black;
			print(i);
			
			if(i == lastagent) {

				Selesai();
			}

			i++;
		} else {

			kena = false;
		}
		
	}

	void Selesai () {

		// Example: a stored 0 becomes 1, and entry 1 of "tracescene" is loaded.
		int indexscene = PlayerPrefs.GetInt("indextrace") + 1;
		try {
			
			PlayerPrefs.SetInt("indextrace", indexscene);
			nextscene = PlayerPrefsX.GetStringArray("tracescene")[indexscene];
			Application.LoadLevel(nextscene);
			
		} catch (System.IndexOutOfRangeException) {
			
			// Reading past the array's end counts as finishing every scene.
			StaticClass.SetJumlahCoin(3);
			panelbintang.gameObject.SetActive(true);
			panelbintang.menangkah = true;
		}
	}
}
