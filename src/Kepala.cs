/*
 * Counts head hits from Catchable objects, counting each one once through its kepala flag. A hit
 * bumps and stops the parent Player.
 */
using UnityEngine;

//script ini digunakan untuk mengecek ketika monster mengenai kepala player
public class Kepala : MonoBehaviour {

	private int darahkepala = 2;
	
	void Start() {
		
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		print("kol");
		Catchable other = coll.gameObject.GetComponent<Catchable>();
		if(other != null) {
			if(!other.kepala) {
				print("jul");
				other.kepala = true;
				darahkepala--;
				Animator animator = transform.parent.gameObject.GetComponent<Animator>();
				animator.SetTrigger("benjul");
				
				animator.gameObject.GetComponent<AudioSource>().Play();
				transform.parent.gameObject.GetComponent<Player>().berhenti = true;
			}
			
			// darahkepala goes 2, 1, 0, -1, so the losing panel opens on the third counted hit and
			// again on any later Catchable contact.
			if(darahkepala < 0) {
				GUIGame gamemanager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GUIGame>();
				PanelBintang panel = gamemanager.ui.FindChild("PanelBintang").GetComponent<PanelBintang>();
				panel.menangkah = false;
				panel.gameObject.SetActive(true);
				transform.parent.parent.gameObject.SetActive(false);
			}
		}
	}
}
