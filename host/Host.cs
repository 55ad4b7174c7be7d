// The engine's player, here: registers the scenes, runs the frames, takes typed command words as
// button presses and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class Host
{
	// Command word: the buttons that answer to it, in the order they are tried.
	readonly Dictionary<string, List<KeyValuePair<GameObject, Action<float>>>> buttons = new Dictionary<string, List<KeyValuePair<GameObject, Action<float>>>>();

	public static void Main(string[] args)
	{
		PlayerPrefs.path = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "survival-game-prefs.txt");
		Host host = new Host();
		Console.Write("> ");
		string line;
		while ((line = Console.ReadLine()) != null && host.Command(line))
		{
			Console.Write("> ");
		}
		PlayerPrefs.Save();
	}

	public Host()
	{
		Screen.width = 800;
		Screen.height = 480;
		Engine.scenes.Clear();
		Engine.scenes.Add(new KeyValuePair<string, Action>("StartMenu", BuildStartMenu));
		Engine.scenes.Add(new KeyValuePair<string, Action>("Game", BuildGame));
		Engine.Start(0);
		Frames(Engine.step);
		Print();
	}

	// Runs one command line; false when the player quits.
	public bool Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return true;
		}
		float seconds = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s) ? s : 1;
		switch (words[0])
		{
			case "quit":
				return false;
			case "wait":
				Frames(seconds);
				break;
			case "background":
				Engine.Broadcast("OnApplicationPause", true);
				Engine.Broadcast("OnApplicationPause", false);
				Frames(0.1f);
				break;
			default:
				if (!buttons.TryGetValue(words[0], out var candidates))
				{
					Console.WriteLine("unknown command; buttons: " + string.Join(" ", buttons.Keys) + "; always: wait S, background, quit");
					return true;
				}
				var button = candidates.FirstOrDefault(b => Pressable(b.Key));
				if (button.Key == null)
				{
					Console.WriteLine(words[0] + " can't be pressed now");
					return true;
				}
				button.Value(seconds);
				Frames(0.1f);
				break;
		}
		Print();
		return true;
	}

	void Frames(float seconds)
	{
		for (int i = Mathf.RoundToInt(seconds / Engine.step); i > 0; i--)
		{
			Engine.Frame();
		}
	}

	static GameObject CanvasOf(GameObject go)
	{
		Transform t = go.transform;
		while (t.GetComponent<Canvas>() == null)
		{
			t = t.parent;
		}
		return t.gameObject;
	}

	static bool Pressable(GameObject button)
	{
		GameObject canvas = CanvasOf(button);
		Image image = button.GetComponent<Image>();
		return canvas.GetComponent<Canvas>().enabled && canvas.GetComponent<EventSystem>().enabled
			&& (image == null || image.enabled) && button.GetComponent<Button>().interactable;
	}

	static object Field(object target, string name)
	{
		return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
	}

	static string X(GameObject go)
	{
		return go.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture);
	}

	// Every enabled canvas with its texts and buttons (unpressable ones in parentheses), then the world.
	void Print()
	{
		foreach (GameObject canvas in Engine.objects.Where(o => o.GetComponent<Canvas>()?.enabled == true))
		{
			Console.WriteLine("== " + canvas.name);
			List<string> pressable = new List<string>();
			foreach (GameObject part in Engine.Hierarchy(canvas))
			{
				Text text = part.GetComponent<Text>();
				Image image = part.GetComponent<Image>();
				Slider slider = part.GetComponent<Slider>();
				if (part.GetComponent<Button>() != null)
				{
					if (image == null || image.enabled)
					{
						pressable.Add(Pressable(part) ? "[" + part.name + "]" : "(" + part.name + ")");
					}
				}
				else if (text != null)
				{
					Console.WriteLine(part.name + ": " + text.text.Replace("\n", " / "));
				}
				else if (image != null && image.enabled)
				{
					Console.WriteLine(part.name + ": " + image.sprite?.name);
				}
				else if (slider != null)
				{
					Console.WriteLine(part.name + ": " + slider.value + "/" + slider.maxValue);
				}
			}
			Console.WriteLine(string.Join(" ", pressable));
		}
		GameObject player = GameObject.Find("Player");
		if (player == null)
		{
			return;
		}
		FloorGenerator floor = GameObject.Find("Floor").GetComponent<FloorGenerator>();
		Console.WriteLine("ground " + -floor.blocksLeft + ".." + floor.blocksRight + ", background " + X(GameObject.Find("Background")));
		List<KeyValuePair<float, string>> world = new List<KeyValuePair<float, string>>();
		foreach (GameObject go in Engine.objects)
		{
			string what = null;
			if (go == player)
			{
				what = "PLAYER" + (player.GetComponent<PlayerMovement>().direction == 1 ? ">" : "<") + " life " + player.GetComponent<PlayerLife>().life;
			}
			else if (go.GetComponent<WolfBehaviourScript>() is WolfBehaviourScript wolf)
			{
				what = "wolf " + wolf.life + "/" + wolf.maxLife;
			}
			else if (go.GetComponent<TreeBehaviour>() is TreeBehaviour tree)
			{
				what = "tree wood " + Field(tree, "wood");
			}
			else if (go.GetComponent<RockBehaviour>() is RockBehaviour rock)
			{
				what = "rock iron " + Field(rock, "iron");
			}
			else if (go.GetComponent<WallTrap>() is WallTrap wall)
			{
				what = "wall " + Field(wall, "health") + "/" + wall.maxHealth;
			}
			else if (go.GetComponent<SpikeTrap>() is SpikeTrap spikes)
			{
				what = "spikes uses " + spikes.uses;
			}
			else if (go.GetComponent<Fire>() != null || go.GetComponent<WolfDying>() != null || go.GetComponent<MeatLoot>() != null)
			{
				what = go.name;
			}
			if (what != null)
			{
				world.Add(new KeyValuePair<float, string>(go.transform.position.x, X(go) + " " + what));
			}
		}
		Console.WriteLine(string.Join(" | ", world.OrderBy(w => w.Key).Select(w => w.Value)));
	}
}
