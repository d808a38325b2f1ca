// The example: plays Unity's part for the game (its scenes, frames of 1/30 s, keys, button taps and the
// truck's collisions) from commands typed one a line, so that the game runs as a console program.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Begin();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	/// <summary>Registers the scenes and loads the main menu.</summary>
	public static void Begin()
	{
		Scenes.Register();
		Application.LoadLevel("0_MainMenu");
		Step(0f);
	}

	/// <summary>One command: wait S, key Escape, press NAME [N], hit NAME, enter NAME or show NAME.</summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string name = words.Length > 1 ? words[1].Trim().Trim('"') : "";
		try
		{
			switch (words[0])
			{
				case "wait":
					for (int frames = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 30f); frames > 0 && !Engine.quit; frames--)
						Step(1f / 30f);
					return;
				case "key":
					Step(1f / 30f, Enum.Parse<KeyCode>(name));
					return;
				case "show":
					Show(name);
					return;
				case "press":
					string[] message = name.Split(' ');
					foreach (GameObject receiver in Engine.objects.ToArray())
						if (message.Length > 1)
							receiver.SendMessage(message[0], int.Parse(message[1]));
						else
							receiver.SendMessage(message[0]);
					break;
				case "hit":
					Named("Army_Jeep").SendMessage("OnCollisionEnter", new Collision(Named(name)));
					break;
				case "enter":
					Named("Army_Jeep").SendMessage("OnTriggerEnter", Named(name).GetComponent<Collider>());
					break;
				default:
					Console.WriteLine("commands: wait S, key Escape, press NAME [N], hit NAME, enter NAME, show NAME, quit");
					return;
			}
		}
		catch (Exception e)
		{
			Report(e);
		}
		Step(0f);
	}

	/// <summary>A frame; a scene that loads at its end is printed and started.</summary>
	static void Step(float dt, params KeyCode[] keys)
	{
		try
		{
			if (!Engine.Frame(dt, keys))
				return;
		}
		catch (Exception e)
		{
			Report(e);
			return;
		}
		Console.WriteLine("scene " + Application.loadedLevelName + " loaded");
		Step(0f);
	}

	static void Report(Exception e)
	{
		Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim());
	}

	static GameObject Named(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
			throw new ArgumentException("no active object is named " + name);
		return found;
	}

	static void Show(string name)
	{
		GameObject shown = Engine.objects.Find(o => o.name == name);
		if (shown == null)
		{
			Console.WriteLine("nothing is named " + name);
			return;
		}
		Transform t = shown.transform;
		Console.WriteLine(name + ": " + (shown.activeInHierarchy ? "active" : "inactive") + ", position " + t.position + ", scale " + t.localScale
			+ ", angles " + t.eulerAngles + string.Concat(shown.GetComponents<Component>().Select(c => ", " + Describe(c))));
	}

	static string Describe(Component c)
	{
		if (c is Image image)
			return "image alpha " + image.color.a.ToString(CultureInfo.InvariantCulture);
		if (c is tk2dTextMesh mesh)
			return "text \"" + mesh.text + "\"";
		if (c is Rigidbody body)
			return "kinematic " + body.isKinematic;
		if (c is SWS.splineMove mover)
			return "mover " + mover.state;
		if (c is Animation animation)
			return "animation " + (animation.isPlaying ? "playing" : "stopped");
		if (c is Renderer renderer)
			return "renderer " + (renderer.enabled ? "enabled" : "disabled");
		if (c is Behaviour behaviour)
			return c.GetType().Name + (behaviour.enabled ? " enabled" : " disabled");
		return c.GetType().Name;
	}
}
