/*
 * Ends the mission as a loss when end_Points is called before a win. It freezes the jeep and
 * camera, hides the controls through the GamePlayScript on TimerBg, pauses audio, shows the retry
 * panel and stops time one second later.
 */
using UnityEngine;
using System.Collections;

public class MissionFailed : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void end_Points()
	{
		if (GameManager.Instance.win == false){
			Debug.Log ("Aya");
			GameManager.Instance.gameover = true;
			GameObject.Find ("Army_Jeep").GetComponent<Rigidbody> ().isKinematic = true;
			GameObject.Find ("RCCMainCamera1").GetComponent<RCC_Camera> ().enabled = false;
			GameObject.Find ("TimerBg").GetComponent<GamePlayScript> ().ColorChangeToZero ();
			AudioListener.pause = true;
			iTween.MoveTo (GameObject.Find ("Again"), iTween.Hash ("x", 0f, "y", 0f, "time", .7f, "islocal", true, "easetype", iTween.EaseType.linear));
			StartCoroutine (TimeZero ());
		}
	}

	IEnumerator TimeZero(){
		yield return new WaitForSeconds(1f);
		Time.timeScale = 0f;
	}
}
