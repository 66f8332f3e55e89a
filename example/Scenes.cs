// The five scenes that the scripts load, built as Unity loads them from the editor: blank
// GameObjects named, tagged and wired as the scripts expect. There is no art: an object stands for
// each model, panel and button.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static partial class Program
{
	/// <summary>
	/// Building the objects does not wake scripts, because the engine holds back Refresh while a
	/// scene's builder runs. The parent is set before SetActive, so an object made with active
	/// false also hides its whole subtree, since activeInHierarchy checks every parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// A Button starts interactable, so these buttons begin unlocked.
	/// </summary>
	static GameObject MakeButton(string name, GameObject parent, bool active = true)
	{
		var g = Make(name, parent, active);
		g.AddComponent<Button>();
		return g;
	}

	static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

	/// <summary>
	/// Names run from first upward, e.g. Many("level", 1, 10, ...) makes level1 to level10, and
	/// they start inactive unless told otherwise.
	/// </summary>
	static GameObject[] Many(string name, int first, int count, GameObject parent, bool active = false) =>
		Enumerable.Range(first, count).Select(i => Make(name + i, parent, active)).ToArray();

	static void BuildMainPage()
	{
		// AdsManager sits at the top level so that DontDestroyOnLoad can keep it across loads;
		// each later visit builds a copy that its Awake removes.
		Make("AdsManager").AddComponent<AdsManager>();
		var menu = Make("Canvas").AddComponent<MainpageScript>();
		menu.loading = Make("loading", menu.gameObject, false);
	}

	static void BuildCarSelection()
	{
		var ui = Make("Canvas");
		var select = ui.AddComponent<CarSelectionScriot1>();
		select.cars_obj = Make("cars");
		// car0 to car3 start hidden; the next line shows only car0, and costofcars lines up with
		// them by index.
		select.cars = Many("car", 0, 4, select.cars_obj);
		select.cars[0].SetActive(true);
		foreach (var car in select.cars)
			car.AddComponent<carmove>();
		select.costofcars = new[] { "0", "500", "1000", "1500" };
		select.car_panel = Make("car_panel", ui);
		foreach (var name in new[] { "left", "right", "Unlock", "back" })
			MakeButton(name, select.car_panel);
		select.buyBTN = MakeButton("buy", select.car_panel);
		select.buyDialuge = Make("buy_dialogue", select.car_panel);
		select.lock_txt = Label("lock_txt", select.buyDialuge);
		select.PlayButton = MakeButton("play", select.car_panel);
		select.scoretext = Label("scoretext", ui);
		select.unlock_panel = Make("unlock_panel", ui, false);
		select.VP = Make("VP", ui, false);
		select.NVP = Make("NVP", ui, false);
		select.loading = Make("loading", ui, false);
	}

	static void BuildLevelSelection()
	{
		var ui = Make("Canvas");
		var select = ui.AddComponent<LevelSelection>();
		// Each level button is locked, with its lock icon as child 0.
		select.butons = Many("level", 1, 10, ui, true);
		foreach (var button in select.butons)
		{
			// The first child made under each button is its lock icon, so it is the child at index
			// 0; a Transform is a component, not a child.
			button.AddComponent<Button>().interactable = false;
			Make("lock_icon", button);
		}
		select.locks = Many("lock", 1, 10, ui, true);
		select.mode_panel = Make("mode_panel", ui, false);
		select.loading = Make("loading", ui, false);
	}

	static void BuildCutScene()
	{
		var ui = Make("Canvas");
		var cut = ui.AddComponent<CutSceneScript>();
		cut.img = Make("img", ui, false);
		cut.men1 = Make("men1", ui, false);
		cut.men2 = Make("men2", ui, false);
		cut.box = Make("box", ui, false);
		var story = Make("story", cut.box);
		story.AddComponent<Text>().text = "Grandpa: The farm is yours now. Hitch the trolley and bring in the harvest!";
		story.AddComponent<ObjectiveTextTyper>().clip = new AudioClip { name = "tick" };
		cut.loading = Make("loading", ui, false);
	}

	static void BuildGameplay()
	{
		var play = Make("GamePlay").AddComponent<GamePlay>();
		// The levels are top-level and hidden, and levels[n - 1] holds level n, e.g. levels[2] is
		// level3.
		play.levels = Many("level", 1, 10, null);
		play.cube = Many("cube", 1, 10, null);
		for (int i = 0; i < 10; i++)
		{
			// Cube i sits at x = 100 * i and is turned 30 * i degrees, e.g. cube3 (i = 2) is at
			// (200, 0, 20), turned 60, which the tests expect for a tractor placed on level 3.
			play.cube[i].transform.position = new Vector3(100 * i, 0, 20);
			play.cube[i].transform.rotation = Quaternion.Euler(0, 30 * i, 0);
		}
		play.terin1 = Make("terrain1");
		play.terin2 = Make("terrain2");
		play.terin3 = Make("terrain3");
		play.levelcolider = Make("levelcolider");
		play.modeltroly = Make("trolley");
		// MainCollider's slots: cargo and pick-up for levels 2 and 4 to 10, rocks and rings for 4 to 10.
		int[] slots = { 2, 4, 5, 6, 7, 8, 9, 10 };
		// These arrays follow the slot order, not the level number: cargo[1] is cargo4, and
		// rock[0] and rings[0] are level 4's, since Skip(1) drops level 2.
		var cargo = slots.Select(n => Make("cargo" + n, play.modeltroly, false)).ToArray();
		var pick = slots.Select(n => Make("pick" + n, play.levels[n - 1])).ToArray();
		var rock = slots.Skip(1).Select(n => Make("rock" + n, play.levels[n - 1])).ToArray();
		var rings = slots.Skip(1).Select(n => Make("rings" + n, play.levels[n - 1], false)).ToArray();
		var pickobj = Make("pickobj");
		// cargo3 hangs under pickobj and stays out of the cargo array, yet it gets a falling
		// script too, making nine in all.
		foreach (var load in cargo.Append(Make("cargo3", pickobj, false)))
			load.AddComponent<fallingobjScript>();
		Make("unloaded", Make("landobj"), false);
		foreach (var name in new[] { "cow", "goat", "stag", "coin" })
			Make(name).AddComponent<AudioSource>();
		Make("Hit_01").AddComponent<ParticleSystem>();
		Make("parking").tag = "parking_area";
		var smoke = Make("smoke");
		Make("spark", smoke);
		var timed = smoke.AddComponent<TimedObjectDestructor>();
		// The flag is private, so it is set by reflection; if the field were renamed, GetField
		// would return null and SetValue would throw. The timed-effect test expects spark to
		// outlive smoke.
		typeof(TimedObjectDestructor).GetField("m_DetachChildren", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(timed, true);
		var vehicles = Make("vehicles");
		// tractor0 to tractor3 start hidden under vehicles.
		play.tracotr_obj = Many("tractor", 0, 4, vehicles);
		var finalParking = Make("final_parking");
		var cutscene = Make("cutscene", null, false);
		var camera = Make("rcc_camera");
		var canvas = Make("rcc_canvas");
		// The HUD comes after the vehicles: UiManager.Start pauses the level after MainCollider.Start.
		var hud = Make("UIScript");
		var ui = hud.AddComponent<UiManager>();
		// The panel order matters: index 2 is the failed panel, and the next lines put failed,
		// video_offer and no_video under it.
		ui.panels = new[] { Make("pause_panel", hud, false), Make("complete_panel", hud, false), Make("failed_panel", hud, false) };
		foreach (var name in new[] { "failed", "video_offer", "no_video" })
			Make(name, ui.panels[2], false);
		ui.obj_panel = Make("objective_panel", hud);
		ui.objtxt = Label("objtxt", ui.obj_panel);
		ui.time_panel = Make("time_panel", hud);
		ui.timetext = Label("timetext", ui.time_panel);
		ui.ring_txt = Label("ring_txt", hud);
		ui.totl_ring = Label("totl_ring", hud);
		ui.cashcount = Label("cashcount", hud);
		var fade = Make("fadeimg", hud, false);
		fade.AddComponent<Image>();
		fade.AddComponent<FadeManager>();
		var skip = MakeButton("skip", hud, false);
		play.VP = Make("VP", hud, false);
		play.NVP = Make("NVP", hud, false);
		// All four tractors share the same HUD, effect and cargo wiring. The host's enter command
		// sends its triggers to the first active object tagged tractor_tag.
		foreach (var tractor in play.tracotr_obj)
		{
			tractor.tag = "tractor_tag";
			tractor.AddComponent<Rigidbody>();
			var driver = tractor.AddComponent<MainCollider>();
			driver.fadeimg = fade;
			driver.vehicles = vehicles;
			driver.final_parking = finalParking;
			driver.cutscn = cutscene;
			driver.rcc_cam = camera;
			driver.rcc_can = canvas;
			driver.skip = skip;
			driver.cary_obj = cargo;
			driver.pick_obj = pick;
			driver.rock = rock;
			driver.rings = rings;
		}
	}
}
