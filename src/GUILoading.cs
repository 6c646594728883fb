/*
 * Shows a random message from database, then after three seconds loads the scene named under the
 * PlayerPrefs key loading. timeScale is reset first because WaitForSeconds counts scaled time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUILoading : MonoBehaviour {
	public Text pesan;
	public string[] database;
	
	private string nextscene;
	
	void Start () 
	{
		nextscene = 		PlayerPrefs.GetString ("loading");
		Time.timeScale = 1;
		int randnum = 	Random.Range (0, database.Length);
		pesan.text =	database[randnum];
		
		StartCoroutine (Habis());
	}
	
	IEnumerator Habis()
	{
		yield return new WaitForSeconds(3);
		Application.LoadLevel(nextscene);
	}
}
