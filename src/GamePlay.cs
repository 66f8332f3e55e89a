/*
 * Sets up the gameplay scene in Awake from the shared selections. It enables the level and spawn
 * cube for GameConstant.level_slct and the tractor for car_slct. It then moves the object tagged
 * "tractor_tag" onto the cube's position and rotation and picks one of three terrains by level
 * range. A rewarded video can grant one more unlocked level before returning to level selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {

	public static GamePlay instance ;
	public GameObject[] levels;
	public GameObject[] cube;
	public GameObject[] tracotr_obj;
	public GameObject tractor;
	public GameObject modeltroly,levelcolider;
	public GameObject terin1,terin2,terin3;
	public Vector3 pos;
	public Quaternion rotate;
	public GameObject VP,NVP;
	private string levelLockPrefs = "level";
	void Awake()
	{
		instance = this;
	
			if (MainpageScript.soundb) {
				AudioListener.volume = 1;
			} else {
				AudioListener.volume = 0;
			}

		
		// level_slct counts from 1, so level 1 uses index 0; a value of 0 would throw here.
		levels [GameConstant.level_slct-1].SetActive (true);
		cube [GameConstant.level_slct-1].SetActive (true);
		tracotr_obj [GameConstant.car_slct].SetActive (true);
		// The lookup runs after the tractor object is enabled, because FindGameObjectWithTag does
		// not return inactive objects.
		tractor = GameObject.FindGameObjectWithTag ("tractor_tag");
		pos = cube [GameConstant.level_slct-1].transform.position;
		rotate = cube [GameConstant.level_slct-1].transform.rotation;
		tractor.transform.position = pos;
		tractor.transform.rotation = rotate;
		Time.timeScale = 1;
		if (GameConstant.level_slct == 1) {
			modeltroly.SetActive (false);
			levelcolider.SetActive (true);
		} else {
			modeltroly.SetActive (true);
			levelcolider.SetActive (false);
		}

		if (GameConstant.level_slct == 1 || GameConstant.level_slct == 2 || GameConstant.level_slct == 3 || GameConstant.level_slct == 4) {
			terin1.SetActive (true);
			terin2.SetActive (false);
			terin3.SetActive (false);
		}
			if (GameConstant.level_slct == 5 || GameConstant.level_slct == 6 || GameConstant.level_slct == 7) {
			terin1.SetActive (false);
			terin2.SetActive (true);
			terin3.SetActive (false);
		}
		if (GameConstant.level_slct == 3) {
			GameObject.Find ("pickobj").transform.GetChild (0).gameObject.SetActive(true);
		}
		if (GameConstant.level_slct == 8 || GameConstant.level_slct == 9 || GameConstant.level_slct == 10) {
			terin2.SetActive (false);
			terin1.SetActive (false);
			terin3.SetActive (true);

		}


	}
	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		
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
		// The saved value is the highest unlocked index read by LevelSelection; it rises by one up
		// to 10, so a reward at 10 changes nothing.
		if (PlayerPrefs.GetInt (levelLockPrefs) < 10 ) {
			PlayerPrefs.SetInt (levelLockPrefs, PlayerPrefs.GetInt (levelLockPrefs) +1);
		}
		SceneManager.LoadScene ("LevelSelection");
	}
}
