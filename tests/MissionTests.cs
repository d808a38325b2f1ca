/*
 * Plays missions in 2_GamePlay through Host commands, with hit and enter handing the truck's
 * scripts a collision or a trigger. The tests check panel positions, the truck's kinematic flag,
 * the clock text, the GameManager.Instance flags, the saved Level, Time.timeScale and
 * AudioListener.pause.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : GameTest
{
	static float Alpha(string control) { return Get(control).GetComponent<Image>().color.a; }
	static bool Playing(string thief) { return Get("Chor ki lognoti " + thief).GetComponent<Animation>().isPlaying; }
	static string Mover(string thief) { return Get("GameObject" + thief).GetComponent<SWS.splineMove>().state; }

	[Fact]
	public void MissionStartLaysOutEachLevel()
	{
		int[] times = { 70, 60, 60, 70, 70, 65, 60, 75 };
		for (int level = 1; level <= 8; level++)
		{
			// These are set before loading, so the asserts below show that starting a mission
			// clears them.
			GameManager.Instance.win = GameManager.Instance.gameover = GameManager.Instance.player1 = true;
			GameManager.Instance.Counter = 2;
			Play(level, 8);
			Run("wait 2");
			Assert.Equal("(0, 0, 0)", At("Level" + level));
			Assert.NotEqual("(0, 0, 0)", At("Army_Jeep"));
			// Only the delivery levels 1, 4 and 7 move the delivery point off the origin, and the
			// arrow hint shows on levels 1, 4, 7 and 8.
			Assert.Equal(level is 1 or 4 or 7, At("DeliveryPoint") != "(0, 0, 0)");
			Assert.Equal(level is not (2 or 3 or 5 or 6), Get("ArrowHint").GetComponent<MeshRenderer>().enabled);
			for (int i = 1; i <= 8; i++)
				Assert.Equal(i == level, Get("LPlay" + i).activeSelf);
			Assert.Equal(0f, Alpha("Gas"));
			Assert.True(Kinematic());
			Assert.Equal("", Clock());
			Assert.False(GameManager.Instance.win || GameManager.Instance.gameover || GameManager.Instance.player1);
			Assert.Equal(0, GameManager.Instance.Counter);
			Run("press btnOk", "wait 2.1");
			// 2.1 s after Ok the clock shows the level's seconds less one: level 1 has 70, so the
			// clock reads 01:09.
			Assert.Equal(string.Format("{0:00}:{1:00}", (times[level - 1] - 1) / 60, (times[level - 1] - 1) % 60), Clock());
			Run("key Escape");
		}
	}

	[Fact]
	public void BriefOkStartsTheMissionWhenItLands()
	{
		Play(3, 3);
		// At 1.9 s the movers already run while the truck is held and the clock is blank. By 3.1 s
		// the brief is back at y 10, the truck is free, the controls are opaque and the timer and
		// pause bars have come down.
		Run("press btnOk", "wait 1.9");
		Assert.True(Mover("3.1") == "moving" && Mover("3.2") == "moving");
		Assert.True(Kinematic());
		Assert.Equal("", Clock());
		Run("wait 1.2");
		Assert.Equal("(0, 10, 0)", At("Level3"));
		Assert.False(Kinematic());
		Assert.Equal(1f, Alpha("Steering Wheel"));
		Assert.Equal("(0, 1.7, 0)", At("TimerBg"));
		Assert.Equal("(0, 1.6, 0)", At("Pause"));
		Assert.False(GameManager.Instance.player1);
		Play(8, 8);
		Run("press btnOk");
		Assert.True(GameManager.Instance.player1);
	}

	[Fact]
	public void ClockCountsDownAndTimeOutLoses()
	{
		// Level 2 gives 60 s: the clock reads 00:59 after Drive and 00:01 after 58.8 s more, with
		// TimeOver still off screen. Time runs out within the next 0.9 s, and time scale drops to
		// 0 within a further 0.5 s.
		Drive(2);
		Assert.Equal("00:59", Clock());
		Run("wait 58.8");
		Assert.Equal("00:01", Clock());
		Assert.Equal("(0, 10, 0)", At("TimeOver"));
		Run("wait 0.9");
		Assert.Equal("(0, 0, 0)", At("TimeOver"));
		Assert.True(Kinematic() && AudioListener.pause && GameManager.Instance.gameover);
		Assert.False(Get("RCCMainCamera1").GetComponent<RCC_Camera>().enabled);
		Assert.Equal(1f, Time.timeScale);
		Run("wait 0.5");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("00:00", Clock());
	}

	[Fact]
	public void PauseStopsEverythingAndResumeGoesOn()
	{
		Drive(5);
		// While paused the clock holds still, the movers pause and the thief animations stop, and
		// btnResume undoes each. After 5.1 is caught, pausing and resuming still leaves 5.2 and
		// 5.3 moving.
		Run("press btnPause", "wait 1");
		string clock = Clock();
		Run("wait 1");
		Assert.Equal(clock, Clock());
		Assert.Equal("(0, 0, 0)", At("PauseMenu"));
		Assert.True(Kinematic() && AudioListener.pause);
		Assert.True(Mover("5.1") == "paused" && Mover("5.3") == "paused");
		Assert.False(Playing("5.2"));
		Run("press btnResume", "wait 1");
		Assert.NotEqual(clock, Clock());
		Assert.Equal("(-10, 0, 0)", At("PauseMenu"));
		Assert.False(Kinematic() || AudioListener.pause);
		Assert.True(Mover("5.1") == "moving" && Mover("5.3") == "moving");
		Assert.True(Playing("5.2"));
		Run("hit Chor ki lognoti 5.1", "wait 2", "press btnPause", "press btnResume");
		Assert.True(Mover("5.2") == "moving" && Mover("5.3") == "moving");
	}

	[Fact]
	public void DeliveryWinsLevelsOneFourAndSeven()
	{
		Drive(4);
		// A delivery on level 4 wins at once. LevelComplete is still off screen at 2.5 s and in
		// place by 4.5 s, and level 5 is unlocked.
		Run("enter DeliveryPoint");
		Assert.True(GameManager.Instance.win && Kinematic() && AudioListener.pause);
		Assert.Equal(0f, Alpha("Brake"));
		Assert.True(Get("AgentAnim").activeSelf);
		Run("wait 2.5");
		Assert.Equal("(0, 10, 0)", At("LevelComplete"));
		Run("wait 2");
		Assert.Equal("(0, 0, 0)", At("LevelComplete"));
		Assert.False(Get("AgentAnim").activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void CatchingTheLastThiefWins()
	{
		Drive(3);
		// Catching a thief that is not the last hides and stops its mover and holds the truck for
		// CriminalAnim, all undone within 2 s, with no win. Catching 3.1, the last one, wins
		// within 4.5 s.
		Run("hit Chor ki lognoti 3.2");
		Assert.False(Get("GameObject3.2").activeSelf);
		Assert.Equal("stopped", Mover("3.2"));
		Assert.True(Get("CriminalAnim").activeSelf && Kinematic());
		Run("wait 2");
		Assert.False(Get("CriminalAnim").activeSelf || Kinematic() || GameManager.Instance.win);
		Run("hit Chor ki lognoti 3.1", "wait 4.5");
		Assert.True(GameManager.Instance.win && Kinematic());
		Assert.Equal("(0, 0, 0)", At("LevelComplete"));

		Drive(8);
		// On level 8 the player flags follow the catches: catching 8.1 sets player3 and clears
		// player1, then catching 8.3 moves the flag to player2. The last catch shows Win instead
		// of LevelComplete, and Level stays 8.
		Run("hit Chor ki lognoti 8.1", "wait 2");
		Assert.True(GameManager.Instance.player3 && !GameManager.Instance.player1);
		Run("hit Chor ki lognoti 8.3", "wait 2");
		Assert.True(GameManager.Instance.player2 && !GameManager.Instance.player3);
		Run("hit Chor ki lognoti 8.2", "wait 4.5");
		Assert.True(GameManager.Instance.win && Kinematic());
		Assert.False(Get("ArrowHint").GetComponent<MeshRenderer>().enabled);
		Assert.Equal("(0, 0, 0)", At("Win"));
		Assert.Equal("(0, 10, 0)", At("LevelComplete"));
		Assert.Equal(8, PlayerPrefs.GetInt("Level"));

		Drive(2);
		// Once end_Points has failed the mission, a catch neither wins nor hides the mover.
		Run("press end_Points", "hit Chor ki lognoti 2.1");
		Assert.False(GameManager.Instance.win);
		Assert.True(Get("GameObject2.1").activeSelf);
	}

	[Fact]
	public void OnlyBeatingTheHighestUnlockedLevelUnlocksTheNext()
	{
		// Level rises only by beating the highest unlocked level. Beating level 1 or catching
		// level 2's thief keeps 3. A delivery on level 2, a thief level, keeps 2. A delivery after
		// level 1's 70 s have run out keeps 1.
		Play(1, 3);
		Run("press btnOk", "wait 2.1", "enter DeliveryPoint");
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Play(2, 3);
		Run("press btnOk", "wait 2.1", "hit Chor ki lognoti 2.1");
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Drive(2);
		Run("enter DeliveryPoint");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Drive(1);
		Run("wait 69", "enter DeliveryPoint");
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Drive(1);
		Run("enter DeliveryPoint");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void NextLevelShowsChartboostAndLoadsTheNextLevel()
	{
		Drive(1);
		Printed();
		Run("press btnNextLevel", "wait 2");
		Assert.StartsWith("Chartboost interstitial shown\n", Printed());
		Assert.Equal(2, PlayerPrefs.GetInt("levelConditions"));
		Assert.Equal("(0, 0, 0)", At("Level2"));
	}

	[Fact]
	public void ReplayShowsAnAdAndRestartsTheLevel()
	{
		Drive(2);
		// Time is frozen 1.1 s after end_Points, so btnReplay must restore time scale 1 and the
		// sound and clear gameover.
		Run("press end_Points", "wait 1.1");
		Printed();
		Run("press btnReplay");
		Assert.StartsWith("AdMob interstitial interstitial-0001 shown\nscene 2_GamePlay loaded", Printed());
		Assert.True(Time.timeScale == 1f && !AudioListener.pause && !GameManager.Instance.gameover);
	}

	[Fact]
	public void MenuShowsAnAdAndGoesBackToTheMainMenu()
	{
		Drive(2);
		Run("press btnPause");
		Time.timeScale = 0f;
		Printed();
		Run("press btnMenu");
		Assert.StartsWith("AdMob interstitial interstitial-0001 shown\nscene 0_MainMenu loaded", Printed());
		Assert.True(Time.timeScale == 1f && !AudioListener.pause);
	}

	[Fact]
	public void EscapeLeavesTheMissionForTheLevelSelect()
	{
		Drive(6);
		Run("press btnPause", "key Escape");
		Assert.Equal("1_Levels", Application.loadedLevelName);
		Assert.True(Time.timeScale == 1f && !AudioListener.pause);
	}

	[Fact]
	public void MissionFailedLosesUnlessAlreadyWon()
	{
		Drive(1);
		// The Again panel is in by 0.7 s while time still runs, and time is frozen by 1.1 s. After
		// a delivery win, end_Points fails nothing and the camera stays on.
		Run("press end_Points", "wait 0.7");
		Assert.True(GameManager.Instance.gameover && Kinematic() && AudioListener.pause);
		Assert.False(Get("RCCMainCamera1").GetComponent<RCC_Camera>().enabled);
		Assert.Equal(0f, Alpha("Gas"));
		Assert.Equal("(0, 0, 0)", At("Again"));
		Assert.Equal(1f, Time.timeScale);
		Run("wait 0.4");
		Assert.Equal(0f, Time.timeScale);
		Drive(1);
		Run("enter DeliveryPoint", "press end_Points", "wait 1.1");
		Assert.False(GameManager.Instance.gameover);
		Assert.Equal("(0, 10, 0)", At("Again"));
		Assert.True(Get("RCCMainCamera1").GetComponent<RCC_Camera>().enabled);
	}
}
