using UnityEngine;

/// <summary>
/// The level select screen. Levels 1 up to PlayerPrefs "Level" are unlocked.
/// </summary>
public class LevelsScript : MonoBehaviour {

	static int Level = 1;
	static int levelConditions = 1;
	// Use this for initialization
	void Start () {
		btnPress = false;
		Level = 1;
	
		//Title animation
		iTween.ScaleTo (GameObject.Find("Title"), iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 2f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));

        // On first launch "Level" reads as 0, so level 1 is saved as unlocked.
        if (PlayerPrefs.GetInt("Level") == 0)
        {
            PlayerPrefs.SetInt("Level", 1);
        }
			Debug.Log (PlayerPrefs.GetInt ("Level"));

		// Hides the lock overlay "l"+i on each unlocked level. All of them, l1 to l8, must exist.
		for(int i=1; i<=PlayerPrefs.GetInt("Level"); i ++)
		{
			GameObject.Find("l"+i).SetActive(false);
		}

		//level numbers appear one after another
		for (int i=1; i <=8; i++) {
			// The first button appears after 0.8 s, and each later one 0.3 s after the last.
			delay = delay + 0.3f;
			iTween.ScaleTo(GameObject.Find("L"+i), iTween.Hash("x", 1f, "y", 1f, "z", 1f, "delay", delay,"easetype", iTween.EaseType.easeOutQuart));
			GameObject.Find("L"+i).GetComponent<BoxCollider>().center = new Vector3(0f, 0f, -0.02f);
			GameObject.Find("L"+i).GetComponent<BoxCollider>().size = new Vector3(1.3f, 1.3f, 0.0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		//Back to Menu
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("0_MainMenu");
			
		}
	}
	
	//Level Number Buttons
	void btnLevel(int num)
	{
		//Level is unlocked
		if (btnPress == false && num <= PlayerPrefs.GetInt ("Level")) {
				//Level is selected
				PlayerPrefs.SetInt ("levelConditions", num);
				loadingMenu.SetActive (true);
				TsAdsManager.ShowAdmobInterstitial ();
				Application.LoadLevel ("2_GamePlay");
		}
	}
	public GameObject loadingMenu;
	bool btnPress;
	float delay = 0.5f;
}
