using UnityEngine;

public class carmove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about Y at 50 degrees per second, independent of frame rate.
		gameObject.transform.Rotate (new Vector3 (0f, 50 * Time.deltaTime, 0f));
	}
}
