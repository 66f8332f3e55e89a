/*
 * Drives the car selection screen. One of four car objects is shown at a time, indexed by the
 * shared GameConstant.car_slct. Each index's ownership flag is stored in PlayerPrefs under "cars"
 * plus that index, and the coin balance is stored under "CheckPoint". Each selection step and each
 * successful purchase ends in checkUnlocked, which switches between the buy controls and the play
 * button. Buying spends the balance, a rewarded video adds to it, and playing loads the level
 * selection scene after a short loading screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CarSelectionScriot1 : MonoBehaviour {

	public static CarSelectionScriot1 instance;


	public GameObject[] cars;
	public GameObject[] coin_bar;
	public GameObject car_panel,buyBTN,buyDialuge,PlayButton;

	public Text scoretext,lock_txt;
	public int unlock_int;
	public GameObject loading;
	public GameObject cars_obj;
	public GameObject unlock_panel;

	public string[] costofcars;

	public GameObject VP,NVP;

	// Use this for initialization
	void Awake()
	{
		instance = this;
	}

	void Start () {
		if (MainpageScript.soundb) {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}


		GameConstant.car_slct = 0;
		scoretext.text = string.Empty; 
		Time.timeScale = 1;
		cars_obj.SetActive (true);
		// Marks car 0 as owned, so the starting selection never shows the buy controls; the "cars"
		// key itself only records the index last shown.
		PlayerPrefs.SetInt ("cars", 0);
		PlayerPrefs.SetInt ("cars0", 1);

		int cash = PlayerPrefs.GetInt ("CheckPoint");
		scoretext.text = string.Empty + cash;
		checkUnlocked ();
	}





	// Update is called once per frame
	void Update ()
	{

	}

	public void next_buton(){
		GameObject.Find ("left").GetComponent<Button> ().interactable = true;
		// Moves only while below 3, the last index; a press at 3 leaves the selection unchanged
		// and disables the "right" button instead. The loop assumes cars holds at least four
		// entries.
		if (GameConstant.car_slct < 3) {
			GameConstant.car_slct += 1;
			for (int i = 0; i <= 3; i++) {
				if (i != GameConstant.car_slct) {
					cars [i].SetActive (false);

				} else {
					cars [i].SetActive (true);
					Debug.Log (i);
					PlayerPrefs.SetInt("cars",i);
				}
			}
		} else {
			GameObject.Find ("right").GetComponent<Button> ().interactable = false;
		}
		checkUnlocked ();
	}

	public void back_button(){
		GameObject.Find ("right").GetComponent<Button> ().interactable = true;
		if (GameConstant.car_slct > 0) {
			GameConstant.car_slct -= 1;
			for (int i = 0; i <= 3; i++) {
				if (i != GameConstant.car_slct) {
					cars [i].SetActive (false);
				} else {
					cars [i].SetActive (true);
					Debug.Log (i);
				
					PlayerPrefs.SetInt("cars",i);
				}
			}
		} else {
			GameObject.Find ("left").GetComponent<Button> ().interactable = false;
		}

		checkUnlocked ();
	}

	public void play_buton(){
		cars_obj.SetActive (false);
		StartCoroutine ("loading_func");
	}
	public void cross_buton(){
		car_panel.SetActive (true);
		GameObject.Find ("Unlock").GetComponent<Button> ().interactable = true;
		GameObject.Find ("left").GetComponent<Button> ().interactable = true;
		GameObject.Find ("right").GetComponent<Button> ().interactable = true;
	}

	public void scene_back_btn()
	{
		AdsManager.instance.ShowAd ();
		cars_obj.SetActive (false);
		SceneManager.LoadScene ("MainPage");
	}

	public void checkUnlocked()
	{
		// Reads the flag for the current index, defaulting to 0 (locked); for example index 2
		// reads "cars2", and until that car is bought lock_txt shows costofcars[2].
		int unlockCar = PlayerPrefs.GetInt ("cars" + GameConstant.car_slct, 0);
		if (unlockCar == 1) 
		{
			buyBTN.SetActive (false);
			buyDialuge.SetActive (false);
			PlayButton.SetActive (true);

		}
		else 
		{
			lock_txt.text = costofcars [GameConstant.car_slct];
			buyBTN.SetActive (true);
			buyDialuge.SetActive (true);
			PlayButton.SetActive (false);
		}
	}

	public void buyCar()
	{
		int cash = PlayerPrefs.GetInt ("CheckPoint");
		// The cost string must parse as an integer. Example: balance 500 and cost "300" pass the
		// check below, leaving 200 saved and the car's flag set to 1; with balance 200 only VP is
		// shown.
		int value = int.Parse(costofcars[GameConstant.car_slct]);
		if(cash< value)
		{
			VP.SetActive (true);
		}
		if (cash >= value)
		{
			cash = cash - value;
			PlayerPrefs.SetInt ("CheckPoint", cash);
			PlayerPrefs.SetInt ("cars" + GameConstant.car_slct, 1);
			scoretext.text = string.Empty + cash;
			checkUnlocked ();
		}
		else 
		{

		}
	}
	IEnumerator loading_func(){
		loading.SetActive (true);
		yield return new WaitForSeconds (1f);
		SceneManager.LoadScene ("LevelSelection");
	}

	public void ok_butn(){
		unlock_panel.SetActive (false);
		car_panel.SetActive (true);
		GameObject.Find ("left").GetComponent<Button> ().interactable = true;
		GameObject.Find ("right").GetComponent<Button> ().interactable = true;
		GameObject.Find ("Unlock").GetComponent<Button> ().interactable = true;
		GameObject.Find ("back").GetComponent<Button> ().interactable = true;
	}

	public void showRewardedVideo(){
		AdsManager.instance.RewardedVideo ();

	}

	public void hideVPS()
	{
		NVP.SetActive (false);
		VP.SetActive (false);
	}

	public void GiveRewardLevels()
	{
		// Adds 300 coins to the saved balance and shows the new total.
		PlayerPrefs.SetInt ("CheckPoint", PlayerPrefs.GetInt ("CheckPoint") + 300);
		scoretext.text = PlayerPrefs.GetInt ("CheckPoint").ToString ();
		NVP.SetActive (false);
		VP.SetActive (false);
	}
}
