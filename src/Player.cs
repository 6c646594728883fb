/*
 * Drives the player body every physics step. It pushes left at normal speed, right at half the top
 * speed when mundur, or harder left when boost, and brakes while berhenti. It then moves the
 * camera to follow and scales the walk animation to speed. Leaving every camera's view ends the
 * game.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	public bool berhenti;
	public bool mundur;
	public bool boost;
	public float speed = 5.0f;
	public float topspeed = 12.0f;

	private Animator animator;
	private GUIGame gamemanager;
		
	void Start () {
		animator = GetComponent<Animator>();
		gamemanager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GUIGame>();
		// Negated so that ordinary movement is leftward: a speed of 5 becomes a force of -5.
		speed = -speed;
	}

	void FixedUpdate () {
		if(!berhenti) {
			Gerak();
		} else {
			Berhenti();
		}
		
		//mengikuti karakter kalau sudah melebihi ukuran kamera semula
		bool camrightlocked = Camera.main.GetComponent<CameraStatus>().RightLocked;
		bool camleftlocked = Camera.main.GetComponent<CameraStatus>().LeftLocked;
		
		Transform tcam = Camera.main.transform;
		
		bool playerkanan = transform.position.x - tcam.position.x > 0;
		
		// The camera snaps to the player's x unless the side the player is on is locked.
		if(!camrightlocked || !playerkanan) {
			if(!camleftlocked || playerkanan) {
				tcam.position = new Vector3(transform.position.x, tcam.position.y, tcam.position.z);
			}
		}
		
		//mengatur speed animasi jalan
		animator.speed = Mathf.Abs(rigidbody2D.velocity.x / 2);
	}
	
	void OnBecameInvisible() {
		gamemanager.GameSelesai();
	}
	
	public void Gerak () {
		if(mundur) {
			rigidbody2D.AddRelativeForce(new Vector2(5 * topspeed,0));
			if (rigidbody2D.velocity.magnitude > topspeed * 0.5f) {
				rigidbody2D.velocity = rigidbody2D.velocity.normalized * (topspeed * 0.5f);
			}
		} else if(boost) {
			rigidbody2D.AddRelativeForce(new Vector2(-5 * topspeed,0));
			if (rigidbody2D.velocity.magnitude > topspeed) {
				rigidbody2D.velocity = rigidbody2D.velocity.normalized * topspeed;
			}
		} else {
			rigidbody2D.AddRelativeForce(new Vector2(speed,0));
			if (rigidbody2D.velocity.magnitude > topspeed) {
				rigidbody2D.velocity = rigidbody2D.velocity.normalized * topspeed;
			}
		}
	}
	
	public void Berhenti() {
		// Pushes right with three times the normal force, +15 by default, and ends braking once
		// horizontal velocity is no longer leftward.
		rigidbody2D.AddRelativeForce(new Vector2(-speed * 3, 0));
		if(rigidbody2D.velocity.x >= 0) {
			berhenti = false;
		}
		
		print("berhenti");
	}
	
	public IEnumerator Halt() {
		yield return new WaitForSeconds(1);
	}
	
}
