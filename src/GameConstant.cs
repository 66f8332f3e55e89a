/*
 * Holds static state shared between scenes: the chosen car and level, mode flags and per-level
 * tables.
 */
using UnityEngine;



public class GameConstant : MonoBehaviour {
	/// <summary>
	/// Index of the shown car, 0 to 3, set by the car selection screen and used by GamePlay to
	/// enable one tractor object.
	/// </summary>
	public static int car_slct;
	/// <summary>
	/// Level number counted from 1, set by LevelSelection.level_butons; GamePlay subtracts one
	/// before indexing its arrays.
	/// </summary>
	public static int level_slct;
	public static bool evrmnt_bool = false;
	/// <summary>
	/// Each of these tables has ten entries, one per level, matching the ten-level limit that
	/// GamePlay.GiveRewardLevels enforces.
	/// </summary>
	public static float[] timer = { 80f, 80f, 120f, 150f, 150f, 180f, 220f, 200f, 230f, 250f };
	public static int[] cash_count = {100,200,300,400,500,600,700,800,900,1000};
	public static int[] toatlring = {3,4,6,11,11,6,10,10,11,14};

	public static int ring_count;
	public static bool chelangemode = false;
	public static bool freemode;
	public static string[] obj_txt = {"Start the tractor and move towards the trolley and attach trolley within limited time ","Move the tractor to the farm and place the trolley in parking point,load wheat bags","Start the tractor trolley and move to the city tracks clear all the Check Points and reach to the destination","Start the tractor trolley,load cow and move to the city tracks clear all the Check Points and reach to the destination ","Start the tractor trolley,load goats and move to the city tracks clear all the Check Points and reach to the destination","Start the tractor trolley,load oil drums from city store and move to the offraod path clear all the Check Points and reach to the destination","Start the tractor trolley,load grass and move to the city tracks clear all the Check Points and reach to the destination","Start the tractor trolley,load harvester and move to the village , clear all the Check Points and reach to the destination","Start the tractor trolley,load stags and move to the city tracks clear all the Check Points and reach to the destination","Start the tractor trolley,load wooden crates and move to the city tracks clear all the Check Points and reach to the destination"};


	/// <summary>
	/// Set true by FadeManager when its object is enabled.
	/// </summary>
	public static bool fade_bool;
	public static bool isInterstitial = false;

	public static bool isRewardedVideo = false;
	public static bool ring_bool;
}
