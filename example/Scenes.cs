// The game's three scenes, holding only the objects that the scripts find by name or have set in
// their fields, with no art. Panels start off screen, where the scripts send them back.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// Each name is the one the scripts pass to Application.LoadLevel. When Engine.Frame takes
		// a pending load, it clears all objects, timers and tweens and then calls the method
		// registered here to build the scene afresh.
		Engine.Register("0_MainMenu", MainMenu);
		Engine.Register("1_Levels", Levels);
		Engine.Register("2_GamePlay", GamePlay);
	}

	/// <summary>
	/// Every GameObject adds itself to Engine.objects when it is constructed, so whatever is made
	/// here belongs to the scene being built. An object made inactive stays in that list, but
	/// GameObject.Find skips it and Engine runs none of its scripts.
	/// </summary>
	static GameObject Make(string name, float x = 0f, float y = 0f, float scale = 1f, bool active = true)
	{
		GameObject made = new GameObject(name);
		made.transform.localPosition = new Vector3(x, y, 0f);
		made.transform.localScale = new Vector3(scale, scale, scale);
		made.SetActive(active);
		return made;
	}

	static void MainMenu()
	{
		Make("MainMenu").AddComponent<MainMenuEfftecs>();
		TsAdsManager ads = Make("AdsManager").AddComponent<TsAdsManager>();
		ads.BannerPosition = AMPosition.Bottom;
		ads.GameAccount = AccountName.BrataLio;
		ads.PSBannerID = "banner-0001";
		ads.PSInterstitialID = "interstitial-0001";
		ads.PSUnityID = "1000001";
		ads.GooglePackage = "com.example.cargotruck";
		Make("Title", scale: 0f);
		Make("Play", y: 10f);
		Make("MoreFun", y: 10f);
		Make("RateUs", y: 10f);
		Make("Dialog", x: -10f);
	}

	static void Levels()
	{
		// Loading starts switched off, and MenuTests expects it to be active once btnLevel 1 is
		// accepted.
		Make("Levels").AddComponent<LevelsScript>().loadingMenu = Make("Loading", active: false);
		Make("Title");
		for (int i = 1; i <= 8; i++)
		{
			// With saved Level 1 the tests expect l1 off and l2 on, and each capital L button to
			// grow from scale 0 to 1.
			Make("l" + i);
			Make("L" + i, scale: 0f).AddComponent<BoxCollider>();
		}
	}

	static void GamePlay()
	{
		string[] numbers = { "2.1", "3.1", "3.2", "5.1", "5.2", "5.3", "6.1", "6.2", "8.1", "8.2", "8.3" };
		// Movers start inactive, so their splineMove gets no Start call and stays idle. Each thief
		// is parented to its mover below, which keeps the thief inactive in hierarchy, and so
		// unseen by GameObject.Find, until its mover is switched on.
		GameObject[] movers = numbers.Select(n => Make("GameObject" + n, active: false)).ToArray();
		GameObject[] thieves = numbers.Select(n => Make("Chor ki lognoti " + n)).ToArray();
		for (int i = 0; i < numbers.Length; i++)
		{
			movers[i].AddComponent<SWS.splineMove>();
			thieves[i].transform.parent = movers[i].transform;
			thieves[i].tag = "thief";
			thieves[i].AddComponent<Animation>().Play();
		}
		GameObject truck = Make("Army_Jeep");
		truck.AddComponent<Rigidbody>();
		DeliveryPointScript delivery = truck.AddComponent<DeliveryPointScript>();
		// Indexes 8 to 10 are the movers for 8.1, 8.2 and 8.3.
		delivery.crim = new[] { movers[8], movers[9], movers[10] };
		delivery.AgentAnim = Make("AgentAnim", active: false);
		delivery.CriminalAnim = Make("CriminalAnim", active: false);
		truck.AddComponent<MissionFailed>();
		GamePlayScript play = Make("TimerBg", y: 4f).AddComponent<GamePlayScript>();
		play.LPlay = Enumerable.Range(1, 8).Select(i => Make("LPlay" + i, active: false)).ToArray();
		play.Terriost = movers;
		play.Truck = truck;
		play.Animations = thieves;
		Make("Timer").AddComponent<tk2dTextMesh>();
		foreach (string control in new[] { "Gas", "Brake", "Steering Wheel" })
			Make(control).AddComponent<Image>();
		Make("Pause", y: 4f);
		for (int i = 1; i <= 8; i++)
			Make("Level" + i, y: 10f);
		Make("ArrowHint").AddComponent<MeshRenderer>();
		Make("DeliveryPoint").AddComponent<BoxCollider>();
		Make("RCCMainCamera1").AddComponent<RCC_Camera>();
		Make("PauseMenu", x: -10f);
		foreach (string panel in new[] { "TimeOver", "LevelComplete", "Win", "Again" })
			Make(panel, y: 10f);
	}
}
