/*
 * Plays the opening cut scene: after seven seconds the image and two figures appear, and half a
 * second later the box; skip_btn shows the loading object and loads the gameplay scene one second
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;



public class CutSceneScript : MonoBehaviour {

	public GameObject img,men1,men2,box,loading;
	// Use this for initialization
	IEnumerator Start () {
		Time.timeScale = 1;
		yield return new WaitForSeconds (7f);
		img.SetActive (true);
		men1.SetActive (true);
		men2.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		box.SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void skip_btn()
	{
		StartCoroutine ("loading_func");
	}

	IEnumerator loading_func()
	{
		loading.SetActive (true);
		yield return new WaitForSeconds (1f);
		SceneManager.LoadScene ("gameplay");
	}
}
