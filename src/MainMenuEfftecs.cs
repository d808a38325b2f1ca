/*
 * Drives the main menu. The title spins and grows, and the completion of its scale tween calls
 * MoveButtons, which slides the three buttons in at staggered delays and starts the Play pulse
 * once Play arrives. Escape opens the exit dialog and sets btnPress, which blocks Play, More Fun
 * and Rate Us until btnNo closes it.
 */
using UnityEngine;

public class MainMenuEfftecs : MonoBehaviour {
	bool btnPress;
	// Use this for initialization
	void Start () {
	
		//Rotate Title
		iTween.RotateTo(GameObject.Find("Title"), iTween.Hash("z", 1800f, "time", 2f, "easetype", iTween.EaseType.linear));
		//Scale Title
		iTween.ScaleTo(GameObject.Find("Title"), iTween.Hash("x",1f,"y",1f,"z",1f, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "MoveButtons", "oncompletetarget", gameObject));
	}

	//Buttons Animation
	void MoveButtons()
	{
		// Delays of 0.5, 1 and 1.5 s stagger the buttons; only Play's tween chains to ScalePlay.
		iTween.MoveTo(GameObject.Find ("Play"), iTween.Hash ("x", -1.72f, "y", -0.85f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "ScalePlay", "oncompletetarget", gameObject));
		iTween.MoveTo(GameObject.Find ("MoreFun"), iTween.Hash ("x", -1.72f, "y", -1.4f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find ("RateUs"), iTween.Hash ("x", -1.72f, "y", -1.95f, "time", 1f, "delay", 1.5f, "easetype", iTween.EaseType.easeOutBack));
	}

	//Play Animation
	void ScalePlay()
	{
		iTween.ScaleTo(GameObject.Find("Play"), iTween.Hash("x",1.05f,"y",1.05f, "time", 0.5f,"easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape))
		{
			iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("x",0f,"time", 2f,"easetype", iTween.EaseType.easeOutBack));
			btnPress = true;
			// The shared flag also makes TsAdsManager.RateUs and LoadMoreFun do nothing while the
			// dialog is open.
			GameManager.Instance.b_ExitDialogEnable = true;
		}
	}

	#region Buttons
	//Play Button
	void btnPlay()
	{
		if(btnPress == false)
			Application.LoadLevel("1_Levels");
	}
	//More Fun
	void btnFun()
	{
		if(btnPress == false)
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Top%203D%20Gamers&hl=en");
	}
	//Rate Us Button
	void btnRateUs()
	{
		if (btnPress == false)
			TsAdsManager.RateUs();
	}
	//Exit Button
	void btnYes()
	{
		Application.Quit();
	}
	//No Exit Button
	void btnNo()
	{
		btnPress = false;
		GameManager.Instance.b_ExitDialogEnable = false;
		// Slides the dialog back to x -10 after clearing both flags that Escape set.
		iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("x",-10f,"time", 2f,"easetype", iTween.EaseType.easeInBack));
	}
	#endregion
}
