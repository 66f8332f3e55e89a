using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Interstitials and rewarded videos. One lives from the main page on, kept across scene loads.
/// </summary>
public class AdsManager : MonoBehaviour {

	public static AdsManager instance;

	void Awake(){
		// The main page makes a new copy on each visit; the copy removes itself.
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowAd(){
		StartApp.StartAppWrapper.showAd ();
	}

	/// <summary>
	/// A watched video's reward goes to the screen that asked, found by the scene; with no video
	/// ready, that screen's NVP opens.
	/// </summary>
	public void RewardedVideo(){
		string scene = SceneManager.GetActiveScene ().name;
		bool watched = StartApp.StartAppWrapper.showRewardedVideo ();
		if (scene == "car selection") {
			if (watched) {
				CarSelectionScriot1.instance.GiveRewardLevels ();
			} else {
				CarSelectionScriot1.instance.NVP.SetActive (true);
			}
		}
		if (scene == "gameplay") {
			if (watched) {
				GamePlay.instance.GiveRewardLevels ();
			} else {
				GamePlay.instance.NVP.SetActive (true);
			}
		}
	}
}
