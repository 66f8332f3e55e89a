/*
 * Shows the level grid, unlocks buttons up to the saved "level" value, and starts the chosen level
 * after a one-second loading screen, going through the cut scene for level 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LevelSelection : MonoBehaviour {
	public GameObject[] butons;
	public GameObject[] locks;
	int levl_unlock;
	public GameObject loading;
	public GameObject mode_panel;

	 public string levelLockPrefs = "level";

	// Use this for initialization
	void Start () {
		levellockingUnlockingSystem ();
		Time.timeScale = 1;
		if (MainpageScript.soundb) {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}
	}

	private void levellockingUnlockingSystem()
	{
		// Index a runs from 0 through the saved value inclusive, so a saved 0 unlocks one button
		// and 2 unlocks three; the length checks keep a higher value from overrunning either
		// array.
		for(int a = 0; a <=  PlayerPrefs.GetInt("level") && a < butons.Length && a < locks.Length;a++)
		{
			butons [a].GetComponent < Button > ().interactable = true;
			locks [a].SetActive (false);
			butons [a].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () {
		
	}

	public void level_butons(int btns)
	{
		GameConstant.level_slct = btns;
		StartCoroutine ("loading_func");

	}

	public void back_buton(){
		AdsManager.instance.ShowAd ();
		SceneManager.LoadScene ("car selection");

	}

	IEnumerator loading_func(){
		loading.SetActive (true);
		yield return new WaitForSeconds (1f);
		if (GameConstant.level_slct == 1) {
			SceneManager.LoadScene ("CutScene");

		} else {
			SceneManager.LoadScene ("gameplay");
		}

	}
}
