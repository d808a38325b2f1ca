using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's game as on a new phone, and keeps what it prints.</summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		GameManager.Instance = new GameManager();
		TsAdsManager.FirstTimeFlag = false;
		Time.timeScale = 1f;
		AudioListener.pause = false;
		Engine.quit = false;
		Host.Begin();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	/// <summary>What was printed since the last call.</summary>
	protected string Printed()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	protected static GameObject Get(string name) { return Engine.objects.Find(o => o.name == name); }
	protected static string At(string name) { return Get(name).transform.position.ToString(); }
	protected static bool Kinematic() { return Get("Army_Jeep").GetComponent<Rigidbody>().isKinematic; }
	protected static string Clock() { return Get("Timer").GetComponent<tk2dTextMesh>().text; }

	/// <summary>Chooses a level on the level select screen, with the levels up to unlocked open.</summary>
	protected static void Play(int level, int unlocked)
	{
		PlayerPrefs.SetInt("Level", unlocked);
		Run(Application.loadedLevelName == "2_GamePlay" ? "key Escape" : "press btnPlay", "press btnLevel " + level);
	}

	/// <summary>Plays the highest unlocked level until its brief has gone and the clock runs.</summary>
	protected static void Drive(int level)
	{
		Play(level, level);
		Run("press btnOk", "wait 2.1");
	}
}
