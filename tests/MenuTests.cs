/*
 * Checks the main menu and the level select by typing Host commands into a fresh game and reading
 * back positions, scales, saved values, the loaded scene and what was printed. Each wait runs 30
 * frames a second, so timed tweens are checked at chosen moments.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuSpinsTheTitleThenBringsTheButtons()
	{
		// After 90 frames the title is full size and has turned 1800 degrees, five whole turns,
		// while the buttons still wait at y 10. By 6 s they stand 0.55 apart in one column, and
		// Play is scaled to 1.05.
		Run("wait 3");
		Assert.Equal("(1, 1, 1)", Get("Title").transform.localScale.ToString());
		Assert.Equal("(0, 0, 1800)", Get("Title").transform.eulerAngles.ToString());
		Assert.Equal("(0, 10, 0)", At("Play"));
		Run("wait 3");
		Assert.Equal("(-1.72, -0.85, 0)", At("Play"));
		Assert.Equal("(-1.72, -1.4, 0)", At("MoreFun"));
		Assert.Equal("(-1.72, -1.95, 0)", At("RateUs"));
		Assert.Equal("(1.05, 1.05, 1)", Get("Play").transform.localScale.ToString());
	}

	[Fact]
	public void MoreFunAndRateUsOpenTheStore()
	{
		Printed();
		Run("press btnFun", "press btnRateUs");
		Assert.Equal("open https://play.google.com/store/apps/developer?id=Top%203D%20Gamers&hl=en\nopen market://details?id=com.example.cargotruck\n", Printed());
		GameManager.Instance.b_ExitDialogEnable = true;
		Run("press RateUs");
		Assert.Equal("", Printed());
	}

	[Fact]
	public void ExitDialogBlocksTheMenuUntilNoAndYesQuits()
	{
		// While the exit dialog is open, every menu button is ignored. btnNo sends the dialog back
		// to x -10 and the buttons work again, and btnYes on a new dialog ends the host loop
		// through Application.Quit.
		Run("key Escape", "wait 2", "press btnPlay", "press btnFun", "press btnRateUs", "press LoadMoreFun");
		Assert.Equal("(0, 0, 0)", At("Dialog"));
		Assert.Equal("0_MainMenu", Application.loadedLevelName);
		Assert.DoesNotContain("open", Printed());
		Run("press btnNo", "wait 2", "press btnRateUs");
		Assert.Equal("(-10, 0, 0)", At("Dialog"));
		Assert.Contains("open market://details", Printed());
		Run("key Escape", "press btnYes");
		Assert.True(Engine.quit);
		Assert.Contains("the game quits", Printed());
	}

	[Fact]
	public void AdsAreSetUpOnceAtTheirBannerPosition()
	{
		Assert.Equal("scene 0_MainMenu loaded\nAdMob banner banner-0001 loaded at the Bottom\nAdMob banner shown\nAdMob interstitial interstitial-0001 loaded\n"
			+ "Unity Ads initialised for game 1000001\nChartboost interstitial cached\n", Printed());
		Run("press btnPlay", "key Escape", "press HideAdmob", "press VisibleAdmob");
		// Coming back to the main menu loads no ad again. Only clearing TsAdsManager.FirstTimeFlag
		// lets Start set the ads up anew, here at the top.
		Assert.Equal("scene 1_Levels loaded\n1\nscene 0_MainMenu loaded\nAdMob banner hidden\nAdMob banner shown\n", Printed());
		TsAdsManager.FirstTimeFlag = false;
		Get("AdsManager").GetComponent<TsAdsManager>().BannerPosition = AMPosition.Top;
		Get("AdsManager").SendMessage("Start");
		Assert.Contains("loaded at the Top", Printed());
	}

	[Fact]
	public void MoreGamesOpensTheSearchForEachAccount()
	{
		foreach (AccountName account in Enum.GetValues<AccountName>())
		{
			TsAdsManager.FirstTimeFlag = false;
			Get("AdsManager").GetComponent<TsAdsManager>().GameAccount = account;
			Get("AdsManager").SendMessage("Start");
			Printed();
			Run("press LoadMoreFun");
			// BrataLio is the one account whose search term differs from its enum name.
			Assert.Equal("open market://search?q=pub:" + (account == AccountName.BrataLio ? "Top 3D Gamers" : account.ToString()) + "\n", Printed());
		}
	}

	[Fact]
	public void LevelSelectUnlocksUpToTheSavedLevelAndGrowsTheButtons()
	{
		// Level reads 1 in a fresh game, so l1 is hidden and l2 shown. L1 has grown by 1.8 s while
		// L8 has not, and by 3.9 s all have grown.
		Run("press btnPlay", "wait 1.8");
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.False(Get("l1").activeSelf);
		Assert.True(Get("l2").activeSelf);
		Assert.Equal("(1, 1, 1)", Get("L1").transform.localScale.ToString());
		Assert.Equal("(0, 0, 0)", Get("L8").transform.localScale.ToString());
		Run("wait 2.1");
		Assert.Equal("(1, 1, 1)", Get("L8").transform.localScale.ToString());
		PlayerPrefs.SetInt("Level", 3);
		Run("key Escape", "press btnPlay");
		Assert.False(Get("l3").activeSelf);
		Assert.True(Get("l4").activeSelf);
	}

	[Fact]
	public void ChoosingALevelLoadsOnlyUnlockedOnes()
	{
		// btnLevel 2 is refused with only level 1 open. Sent straight to Levels, btnLevel 1 shows
		// Loading, and within 0.1 s the interstitial plays, levelConditions becomes 1 and the
		// mission loads.
		Run("press btnPlay", "press btnLevel 2");
		Assert.Equal("1_Levels", Application.loadedLevelName);
		Printed();
		Get("Levels").SendMessage("btnLevel", 1);
		Assert.True(Get("Loading").activeSelf);
		Run("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("levelConditions"));
		Assert.StartsWith("AdMob interstitial interstitial-0001 shown\nscene 2_GamePlay loaded", Printed());
	}

	[Fact]
	public void PlayOpensTheLevelSelectAndEscapeLeavesIt()
	{
		Run("press btnPlay");
		Assert.Equal("1_Levels", Application.loadedLevelName);
		Run("key Escape");
		Assert.Equal("0_MainMenu", Application.loadedLevelName);
	}
}
