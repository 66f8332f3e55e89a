using UnityEngine;
using UnityEngine.UI;

public class FadeManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Image> ().color = new Color (0, 0, 0, 1);
	  
	}

	void OnEnable(){
		// Fades to 0.2 alpha over 0.1 seconds, ignoring timeScale.
		GetComponent<Image> ().CrossFadeAlpha(0.2f,0.1f , true);
		// The fade lets MainCollider.Update release the vehicles.
		GameConstant.fade_bool = true;


	}
	// Update is called once per frame
	void Update () {
		
	}
}
