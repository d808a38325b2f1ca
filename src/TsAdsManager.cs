/*
 * Sets up and shows ads and store links. The first instance's Start, guarded by FirstTimeFlag,
 * copies inspector values into static fields and initializes the AdMob banner and interstitial,
 * Unity Ads and the Chartboost cache. Later scenes call the static methods without a reference, so
 * these methods depend on that first Start having run.
 */
using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class TsAdsManager : MonoBehaviour {
    [Space(20)]
    public AMPosition BannerPosition;
    [Space(20)]
	public AccountName GameAccount;
    public bool IOSBannerTest;

    [Header("Google Ad Id's")]
    public string PSBannerID = string.Empty;
    [Space(8)]
    public string PSInterstitialID = string.Empty;
    [Space(8)]
    public string PSUnityID = string.Empty;
    [Space(20)]
    public string GooglePackage = string.Empty;

    [Header("Apple Ad Id's")]
    [Space(8)]
    public string APBannerID = string.Empty;
    [Space(8)]
    public string APInterstitialID = string.Empty;
    [Space(8)]
    public string APUnityID = string.Empty;
    [Space(8)]
    public string AppleURL = string.Empty;
    

    #region Locals
    /// <summary>
    /// Static copies outlive scene loads, so the ids from the first instance stay in use even if
    /// later instances have other inspector values.
    /// </summary>
    static string AMBannerLoc = null;
	static string AMInterstitialLoc;
	static string AndroidUnityIDLoc;
	static string IOSUnityIDLoc;
    static string AppleUrlLoc;
   
    static string BannerPosLoc;
    static string GooglePackageLoc;
    static string AccountNameLoc;
    static bool BannerTestLoc;
    /// <summary>
    /// Set on the first Start and never cleared here, so initialization happens once per app run.
    /// </summary>
    public static bool FirstTimeFlag;
    #endregion

    public static BannerView banner;
    public static InterstitialAd interstitial;

    // Use this for initialization
    void Start()
    {
        if(!FirstTimeFlag)
        {
            FirstTimeFlag = true;

            BannerPosLoc = BannerPosition.ToString();
            AccountNameLoc = GameAccount.ToString();
            AMBannerLoc = PSBannerID;
            AMInterstitialLoc = PSInterstitialID;
            AndroidUnityIDLoc = PSUnityID;
            GooglePackageLoc = GooglePackage;

            InitializeAdmobBanner();
            InitializeAdmobInterstitial();
            InitializeUnityAds();
            InitializeChartboost();
        }
    }

    //Admob Banner
    static void InitializeAdmobBanner()
	{
        // The enum is compared by its name; any position other than Top gives a bottom smart
        // banner.
        if (BannerPosLoc.Equals ("Top"))
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);

        }else{
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);

        }
		AdRequest request = createAdRequest();
		banner.LoadAd(request);
        banner.Show();
	}
	//Admob Interstitial
	public static void InitializeAdmobInterstitial()
	{
		// Each call replaces the static interstitial with a new one and requests its ad;
		// GamePlayScript.Start calls this in every gameplay scene.
		interstitial = new InterstitialAd(AMInterstitialLoc);
		AdRequest request = createAdRequest();
		interstitial.LoadAd(request);
    }
	//Showing Interstitial
    public static void ShowAdmobInterstitial()
    {
        // Shows the current static interstitial; InitializeAdmobInterstitial must have run first
        // or interstitial is null.
        interstitial.Show();

    }
	//Ad Request
	static AdRequest createAdRequest()
	{
		return new AdRequest.Builder().Build();
	}
	//Show Admob Bannner
	public void VisibleAdmob() {
		banner.Show ();
	}
	//Hide Admob Bannner
	public void HideAdmob() {
		banner.Hide ();
	}


    //Unity Ads
    public void InitializeUnityAds()
	{
		if (Advertisement.isSupported) {
			// Only the Android game id copied in Start is passed to Unity Ads.
			Advertisement.Initialize(AndroidUnityIDLoc);
		} 
		
	}
	
	public static void ShowUnityAd()
	{
		// Falls back to the AdMob interstitial when no Unity ad is ready.
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}else{
            ShowAdmobInterstitial();
		}
	}

    /// <summary>
    /// This function is used for caching the chartboost ad
    /// </summary>
    void InitializeChartboost()
    {

        // Caches an interstitial at the default location so ShowChartboost, called from
        // GamePlayScript.btnNextLevel, can display it.
        Chartboost.cacheInterstitial(CBLocation.Default);
    }
    /// <summary>
    /// When this Function calls the ad on the chartboost is to be showned.
    /// </summary>
    public static void ShowChartboost()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    #region Rating

    public static void RateUs()
    {
        // Does nothing while the main-menu exit dialog is open; otherwise it opens the store page
        // for the package copied in Start.
        if (GameManager.Instance.b_ExitDialogEnable != true)
        {
            Application.OpenURL("market://details?id=" + GooglePackageLoc);
        }
    }
    #endregion
    #region More FUN
    /// <summary>
    /// This function is used for opening up the other games from the publisher's store on the Google PlayStore.
    /// </summary>
    public static void LoadMoreFun()
    {
        if (GameManager.Instance.b_ExitDialogEnable != true)
        {
            // Maps the account name copied in Start to a store publisher search; a name with no
            // branch opens nothing.
            if (AccountNameLoc.Equals("JalvaNex"))
            {
                Application.OpenURL("market://search?q=pub:JalvaNex");
            }
            else if (AccountNameLoc.Equals("GarleTec"))
            {
                Application.OpenURL("market://search?q=pub:GarleTec");
            }
            else if (AccountNameLoc.Equals("BrameFen"))
            {
                Application.OpenURL("market://search?q=pub:BrameFen");
            }
            else if (AccountNameLoc.Equals("TalriZa"))
            {
                Application.OpenURL("market://search?q=pub:TalriZa");
            }
            else if (AccountNameLoc.Equals("BrataLio"))
            {
                Application.OpenURL("market://search?q=pub:Top 3D Gamers");
            }
            else if (AccountNameLoc.Equals("SelvaLin"))
            {
                Application.OpenURL("market://search?q=pub:SelvaLin");
            }
            else if (AccountNameLoc.Equals("RenbeBex"))
            {
                Application.OpenURL("market://search?q=pub:RenbeBex");
            }
        }
    }
    #endregion
}

public enum AMPosition { Top, Bottom }

public enum AccountName { JalvaNex, GarleTec, BrameFen, TalriZa, BrataLio, SelvaLin, RenbeBex }
