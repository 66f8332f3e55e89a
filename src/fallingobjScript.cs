using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fallingobjScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Works as a coroutine so the failure can be delayed.
	/// </summary>
	IEnumerator OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "terain_tag") {
			yield return new WaitForSeconds (1f);
			// Needs an object named UIScript with a UiManager.
			GameObject.Find ("UIScript").GetComponent<UiManager> ().level_failed ();
		
		}
	}
}
