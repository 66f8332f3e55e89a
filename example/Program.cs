// The start: a console host that does Unity's part for the game's scripts and no more. It builds
// the five scenes (Scenes.cs), loads MainPage, runs the frames and takes a player's clicks as
// typed commands, one a line, until quit or the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Program
{
	const float FrameLength = 0.02f;

	public static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null && Command(line)) { }
	}

	// Registers the scenes and loads MainPage, afresh.
	public static void Boot()
	{
		Engine.Reset();
		Engine.Scenes["MainPage"] = BuildMainPage;
		Engine.Scenes["car selection"] = BuildCarSelection;
		Engine.Scenes["LevelSelection"] = BuildLevelSelection;
		Engine.Scenes["CutScene"] = BuildCutScene;
		Engine.Scenes["gameplay"] = BuildGameplay;
		SceneManager.LoadScene("MainPage");
		Settle();
	}

	// Two frames of no length: a scene asked for loads, and its scripts start.
	static void Settle()
	{
		Engine.Frame(0f);
		Engine.Frame(0f);
	}

	// Runs one command; false on quit.
	public static bool Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case null:
					return true;
				case "quit":
					return false;
				case "show":
					Show();
					return true;
				case "click":
					Click(words[1].Split('.'), words.Skip(2).Select(w => (object)int.Parse(w)).ToArray());
					break;
				case "wait":
					for (int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength); frames > 0; frames--)
						Engine.Frame(FrameLength);
					break;
				case "enter":
					Enter(words[1]);
					break;
				case "collide":
					Collide(words[1]);
					break;
				default:
					Console.WriteLine("error: unknown command " + words[0] + " (click, wait, enter, collide, show, quit)");
					return true;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is OverflowException)
		{
			Console.WriteLine("error: " + line + ": give " + (words[0] == "click" ? "SCRIPT.METHOD [N]" : words[0] == "wait" ? "SECONDS" : "TAG"));
			return true;
		}
		Settle();
		return true;
	}

	// A button press: that public method of the script's active component.
	static void Click(string[] target, object[] args)
	{
		var script = Engine.Active.SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == target[0]);
		var method = script?.GetType().GetMethod(target.Last());
		if (script == null)
			Console.WriteLine("error: no active script " + target[0]);
		else if (target.Length != 2 || method == null || method.GetParameters().Length != args.Length)
			Console.WriteLine("error: " + target[0] + " has no public method " + target.Last() + " taking " + args.Length + " number(s)");
		else
			Engine.Send(script, method.Name, args);
	}

	// The player's vehicle drives into a new trigger with that tag.
	static void Enter(string tag)
	{
		var vehicle = GameObject.FindGameObjectWithTag("tractor_tag");
		if (vehicle == null)
		{
			Console.WriteLine("error: no active vehicle tagged tractor_tag");
			return;
		}
		var trigger = new GameObject(tag) { tag = tag };
		var collider = trigger.AddComponent<Collider>();
		foreach (var script in vehicle.GetComponents<MonoBehaviour>())
			Engine.Send(script, "OnTriggerEnter", collider);
		Object.Destroy(trigger);
	}

	// Every active object is hit by a collider with that tag.
	static void Collide(string tag)
	{
		var hit = new GameObject(tag) { tag = tag };
		var collision = new Collision { gameObject = hit, collider = hit.AddComponent<Collider>() };
		foreach (var g in Engine.Active)
			foreach (var script in g.GetComponents<MonoBehaviour>())
				Engine.Send(script, "OnCollisionEnter", collision);
		Object.Destroy(hit);
	}

	static void Show()
	{
		Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
		Console.WriteLine("prefs " + string.Join(" ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine("steering accelerometer " + RCC_Settings.Instance.useAccelerometerForSteering + ", wheel " + RCC_Settings.Instance.useSteeringWheelForSteering);
		foreach (var g in Engine.Active.Where(g => g.transform.parent == null))
			Print(g.transform, "");
	}

	// An active object with its scripts, Text, Button and sound or effect playing, then its children.
	static void Print(Transform t, string indent)
	{
		var g = t.gameObject;
		if (!g.activeSelf)
			return;
		string line = indent + g.name + string.Concat(g.GetComponents<MonoBehaviour>().Select(s => " <" + s.GetType().Name + ">"));
		if (g.GetComponent<Text>() != null)
			line += " \"" + g.GetComponent<Text>().text + "\"";
		if (g.GetComponent<Button>() != null)
			line += g.GetComponent<Button>().interactable ? " [button]" : " [button, locked]";
		if (g.GetComponent<AudioSource>()?.isPlaying == true || g.GetComponent<ParticleSystem>()?.isPlaying == true)
			line += " (playing)";
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++)
			Print(t.GetChild(i), indent + "  ");
	}
}
