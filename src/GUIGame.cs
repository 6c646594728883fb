/*
 * Manages a collecting level. Start gathers the objects named batuaksara as targets, disables the
 * player and the interactive Thing objects, and CameraMove pans the camera right until
 * CameraStatus.RightLocked. The pan then enables the player and the things, and SudahMain clears
 * PAUSE and shows the Play control. GameSelesai compares the Contagious count with the targets. On
 * success it keeps the caught stones and this object alive, stores kunci and jumlahsoal in
 * StaticClass and loads the cantol scene; otherwise it opens the star panel as a loss. The item
 * methods set the player's boost or mundur flag for half a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIGame : MonoBehaviour {
	public Kunci[] kunci;
	public int jumlahsoal;

	private int jumlahtarget;
	private Player player;
	private float cameraspeed = 0.05f;

	/**
	 * Agar jika GUIGame script dalam posisi nonaktif, maka player tidak bisa main
	 * jika PAUSE = true, maka player tidak bisa maen, ato lihat Void Update player ON/OFF PAUSE
	 **/
	public bool PAUSE = true;

	private GameObject[] batuaksaras;
	public Transform ui;
	private ItemManager manitem;

	// Use this for initialization
	void Start () {
		PAUSE = true;

		// Removes objects kept alive from an earlier scene before this level's state is set up.
		foreach (GameObject immortal in GameObject.FindGameObjectsWithTag("Immortal")) {
			print(immortal);
			Destroy (immortal);
		}

		StaticClass.InitiateStatic();

		// Target untuk memenangkan game
		var arr = new ArrayList (GameObject.FindGameObjectsWithTag ("Catchable"));
		foreach (GameObject go in arr.ToArray()) {
			if(go.name != "batuaksara"){
				arr.RemoveAt (arr.IndexOf(go));
			}
		}
		batuaksaras = (GameObject[])arr.ToArray (typeof(GameObject));
		jumlahtarget = batuaksaras.Length;

		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player> ();
		manitem = GetComponent<ItemManager>();

		Time.timeScale = 1;
		Interaksi (false);

		player.enabled = false; // player ga boleh maen selama kamera ga sampe ujung
		StartCoroutine ("CameraMove");

		// DEBUG
		print ("STATUS=---------------------");
		print ("player : " + player);
		print ("target : " + jumlahtarget);
		print ("jumlah soal : " + jumlahsoal + " Global : " +StaticClass.GetJumlahSoal());
		print ("kunci : " + kunci.Length);
	}

	void FixedUpdate(){ // Memindahkan kamera
		// Runs alongside CameraMove with a much smaller move per step, and also enables the player
		// once RightLocked is set.
		if (!player.enabled) { 
			Camera.main.transform.Translate(Vector3.right * 0.0001f * Time.deltaTime);

			if (Camera.main.GetComponent<CameraStatus> ().RightLocked) {
				player.enabled = true;
			}
		}
	}

	void Update () {}

	private void Interaksi(bool aktif){
		// Destroyable, Destroyableexplosive, exitexplosion
		foreach (GameObject thing in GameObject.FindGameObjectsWithTag("Thing")) {
			bool PRINT = true;
			// Destroyable, Destroyableexplosive, exitexplosion
			if(PRINT){ 
				Destroyable des = thing.GetComponent<Destroyable>();
				if(des != null){ 
					des.enabled = aktif; 
					PRINT = false; }
			}
			
			if(PRINT){ // Explosion
				Explosion exp = thing.GetComponent<Explosion>();
				if(exp != null){ 
					exp.enabled = aktif; 
					PRINT = false; }
			}
			
			if(PRINT){
				print ("PERLU DI CEK\ntidak dapat : " + thing.name);
			}
		}
	}

	public void GameSelesai(){
		// The level is won when the Contagious objects number one more than the targets: with 5
		// targets, 6 Contagious objects pass and 5 fail.
		if (GameObject.FindGameObjectsWithTag("Contagious").Length - 1 
		    == jumlahtarget) { // Benar

			// Batang Batu aksara dan Batang End akan terus ada di GUI Cantol
			print("sukses"); 

			foreach(GameObject a in GameObject.FindGameObjectsWithTag("Contagious")){
				if(a.GetComponent<Catchable>() != null){
					a.GetComponent<Catchable>().enabled = false;
					a.GetComponent<Aksara>().enabled = true;
					// Non-kinematic with zero gravity so physics moves the stones without pulling
					// them down; they draw at order 4 and their first child at 5.
					a.rigidbody2D.isKinematic = false;
					a.rigidbody2D.gravityScale = 0;
					a.transform.rotation = Quaternion.identity;
					a.GetComponent<SpriteRenderer>().sortingOrder = 4;
					a.transform.GetChild(0).renderer.sortingOrder = 5;
					// Kept alive across the load into the cantol scene.
					DontDestroyOnLoad(a);
				}
			}

			// GUICantol.DestroyImmortal finds this object by the Finish tag and destroys it when
			// that game ends.
			gameObject.tag = "Finish";
			gameObject.transform.position = Vector2.zero;
			DontDestroyOnLoad(gameObject);
			
			// GUICantol.Start reads these values back through GetKunci and GetJumlahSoal.
			StaticClass.SetKunci (kunci);
			StaticClass.SetJumlahSoal (jumlahsoal);
			
			print("Mengeset kunci " +kunci + " dan hasilnya " + StaticClass.GetKunci().Length);
			print("Mengeset jumlahsoal " +jumlahsoal + " dan hasilnya " + StaticClass.GetJumlahSoal());
			Application.LoadLevel ("cantol");
			enabled = false;
		} else { // Gagal
			print("gagal");
			var panelbintang = ui.FindChild("PanelBintang").GetComponent<PanelBintang>();
			panelbintang.menangkah = false;
			panelbintang.gameObject.SetActive(true);
		}
	}

	// buat tahap pertama saat kamera bergerak dari sisi kiri 
	IEnumerator CameraMove(){
		Camera cam = Camera.main;
		CameraStatus cs = cam.GetComponent<CameraStatus> ();

		while (true) { // ------
			cam.transform.Translate(Vector3.right * cameraspeed);

			if (cs.RightLocked) { // Jika right border of camera mentok, player mulai maen
				// Stops this coroutine once the current pass reaches its yield, along with any
				// other coroutine on this object, so the setup below runs only once.
				StopAllCoroutines();
				player.enabled = true;
				Interaksi(true);

				SudahMain();
			}
			
			yield return new WaitForEndOfFrame();
		} // ------
	}
	
	private void SudahMain()
	{
		for (int i = 0; i < jumlahtarget; i++) {
			// Hides a grandchild of every target stone once play begins.
			batuaksaras[i].transform.GetChild (0).GetChild (0).gameObject.SetActive (false);
		}

		ui.FindChild ("Play").gameObject.SetActive (true);
		PAUSE = false;
	}

	/// <summary>
	/// These only flip the flag; GUIPause changes timeScale itself.
	/// </summary>
	public void GamePause () {PAUSE = true;}
	public void GameResume () {PAUSE = false;}

	public void ItemMundur(){
		StartCoroutine("Mundurlah");
		manitem.UseMundur ();
	}

	IEnumerator Mundurlah(){
		print ("MUNDUR!!!");
		// player.mundur stays true for 0.5 s of scaled time, then it is cleared; Majulah does the
		// same with boost.
		player.mundur = true;

		yield return new WaitForSeconds(0.5f);

		player.mundur = false;
	}

	public void ItemBoost(){
		StartCoroutine ("Majulah");
		manitem.UseMaju ();
	}
	
	IEnumerator Majulah(){
		print ("MAJU!!!");
		player.boost = true;
		
		yield return new WaitForSeconds(0.5f);
		
		player.boost = false;
	}
}
