using UnityEngine;

public class GUIPause : MonoBehaviour {
	public AudioSource musik;
	private GUIGame man;
	/// <summary>
	/// manpause mirrors GUIGame.PAUSE; Escape only works once pause and manpause agree.
	/// </summary>
	private bool pause, suara = true, manpause = true;

	void Start () {
		musik = GetComponent<AudioSource> ();
		try{
			man = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GUIGame> ();
			manpause = man.PAUSE;
		}catch(System.NullReferenceException){
			manpause = pause;
		}
	}

	void Update () {
		// While they differ, keep copying PAUSE from GUIGame until it matches the local state,
		// such as after the opening camera pan; with no GUIGame the local state is taken.
		if (pause != manpause) { // belom diapa-apain sama GUIGame
			try{
			manpause = man.PAUSE;
			} catch(System.NullReferenceException){
			manpause = pause;
			}
		} else {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				if(!manpause){ // jika manpause false, di pause
					UIPause();
				}else{ // jika manpause true, resume
					UIResume();
				}
			}
		}
	}

	public void UIPause(){
		transform.FindChild ("Play").gameObject.SetActive (false);
		transform.FindChild ("Pause").gameObject.SetActive (true);
		musik.Pause ();
		Time.timeScale = 0;
		pause = true;
		if (man != null) man.GamePause ();
	}
	public void UIResume(){
		transform.FindChild ("Play").gameObject.SetActive (true);
		transform.FindChild ("Pause").gameObject.SetActive (false);
		musik.Play ();
		Time.timeScale = 1;
		pause = false;
		if (man != null) man.GameResume ();
	}
	public void UIGoToMainMenu(){
		// timeScale is reset because a scene can be left from the pause menu, which set it to 0.
		Application.LoadLevel ("mainmenu");
		Time.timeScale = 1;
	}
	public void UIGoToMenuGoa(){
		Application.LoadLevel ("menustage");
		Time.timeScale = 1;
	}
	public void UIGoToMenuLevel(){
		Application.LoadLevel ("menulevel"+StaticClass.GetCurrentGoa());
		Time.timeScale = 1;
	}
	public void UIRetry(){
		Application.LoadLevel ("level"+StaticClass.GetCurrentGoa()+"_"+StaticClass.GetCurrentLevel());
		Time.timeScale = 1;
	}
	public void UISound(){
		suara = !suara;
		musik.mute = !suara;

		GameObject soundoff = transform.FindChild ("Pause").GetChild (0).FindChild ("suara").GetChild (0).gameObject;
		soundoff.SetActive (!suara);
	}
}
