/*
 * Runs one timed delivery level of the gameplay scene. Start reads the saved levelConditions
 * number (1 to 8), sets the countdown, places the truck and shows that level's intro panel while
 * the truck stays frozen. btnOk slides the panel away and activates that level's Terriost objects;
 * when the tween finishes it calls ColorChangeToOne, which shows the controls, releases the truck
 * and starts the clock. Update counts down and, on timeout without a win, freezes play and shows
 * the time-over panel. The onetime flag switches the clock: Start, pause and timeout set it, and
 * ColorChangeToOne and btnResume clear it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour
{
		/// <summary>
		/// Per-level intro panels indexed by level number minus one; Start activates one of them.
		/// </summary>
		public GameObject[] LPlay;
		/// <summary>
		/// Opponent objects with an SWS.splineMove component. btnOk activates a subset for each
		/// level by fixed index (level 8 uses 8 to 10), and btnPause pauses every entry, so each
		/// entry needs that component.
		/// </summary>
		public GameObject[] Terriost;
		public tk2dTextMesh timer;
		/// <summary>
		/// Remaining seconds. Start overwrites it for levels 1 to 8, so the 10 only applies when
		/// levelConditions matches none of the branches.
		/// </summary>
		float Count = 10f;
		public GameObject Truck;
		/// <summary>
		/// True while the countdown is stopped; set in Start so the clock stays still during the
		/// intro panel until ColorChangeToOne clears it.
		/// </summary>
		public bool onetime;
		/// <summary>
		/// Set once the timeout has been handled, so the lose sequence in Update runs a single time
		/// even though Count stays below 1.
		/// </summary>
		bool twotime;
		public GameObject[] Animations;
		// Use this for initialization
		void Start ()
		{
				// Time scale persists across scene loads, and a previous run may have ended with
				// TimeZero setting it to 0.
				Time.timeScale = 1f;
				// Resets the shared GameManager state so a replay or next level starts with no
				// win, no game over and the player flags cleared.
				GameManager.Instance.Counter = 0;
				GameManager.Instance.gameover = false;
				GameManager.Instance.win = false;
				GameManager.Instance.player1 = false;
				GameManager.Instance.player2 = false;
				GameManager.Instance.player3 = false;
				onetime = true;
				twotime = false;
				timer = GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ();
		
		// Hides the controls and moves the timer and pause button away while the intro panel is on
		// screen.
		ColorChangeToZero ();
		
				//Level 1 
				if (PlayerPrefs.GetInt ("levelConditions") == 1) {
						// Each branch sets the level's time limit (70 s here, shown as 01:10) and
						// slides that level's panel to the local origin over 2 seconds.
						Count = 70f;
						iTween.MoveTo (GameObject.Find ("Level1"), iTween.Hash ("x", 0f, "y", 0f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
						Truck.transform.localPosition = new Vector3 (452.62f, 13.67f, 1144.29f);
						Truck.transform.localRotation = Quaternion.Euler (0, 163.6f, 0);
                        // Only levels 1, 4 and 7 reposition the delivery target; the others keep
                        // its scene position.
                        moveDeliveryPoint("DeliveryPoint", new Vector3(586.3f, 11.9f, 989.2f), new Vector3(0f, 253.9f, 0f));
						LPlay [0].SetActive (true);
				//Level 2 
				} else if (PlayerPrefs.GetInt ("levelConditions") == 2) {
						Count = 60f;    
						iTween.MoveTo (GameObject.Find ("Level2"), iTween.Hash ("x", 0f, "y", 0f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
						Truck.transform.localPosition = new Vector3 (401.34f, 13.67f, 975.38f);
						Truck.transform.localRotation = Quaternion.Euler (0, 270, 0);
						LPlay [1].SetActive (true);
						GameObject.Find ("ArrowHint").GetComponent<MeshRenderer> ().enabled = false;

				//Level 3 
				} else if (PlayerPrefs.GetInt ("levelConditions") == 3) {
						Count = 60f;
						iTween.MoveTo (GameObject.Find ("Level3"), iTween.Hash ("x", 0f, "y", 0f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
						Truck.transform.localPosition = new Vector3 (277.83f, 13.67f, 759.22f);
						Truck.transform.localRotation = Quaternion.Euler (0, 0, 0);
						LPlay [2].SetActive (true);
						GameObject.Find ("ArrowHint").GetComponent<MeshRenderer> ().enabled = false;
						
				//Level 4 
				} else if (PlayerPrefs.GetInt ("levelConditions") == 4) {
						Count = 70f;
						iTween.MoveTo (GameObject.Find ("Level4"), iTween.Hash ("x", 0f, "y", 0f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
						Truck.transform.localPosition = new Vector3 (919.4f, 13.67f, 1010.1f);
						Truck.transform.localRotation = Quaternion.Euler (0, -73.2f, 0);
                        moveDeliveryPoint("DeliveryPoint", new Vector3(119.3f, 11.9f, 1091.82f), new Vector3(0f, 180f, 0f));
						LPlay [3].SetActive (true);

				//Level 5 
				} else if (PlayerPrefs.GetInt ("levelConditions") == 5) {
						Count = 70f;
						iTween.MoveTo (GameObject.Find ("Level5"), iTween.Hash ("x", 0f, "y", 0f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
						Truck.transform.localPosition = new Vector3 (283f, 13.67f, 730.9f);
						Truck.transform.localRotation = Quaternion.Euler (0, 0, 0);
						LPlay [4].SetActive (true);
						GameObject.Find ("ArrowHint").GetComponent<MeshRenderer> ().enabled = false;

				//Level 6 
				} else if (PlayerPrefs.GetInt ("levelConditions") == 6) {
						Count = 65f;
						iTween.MoveTo (GameObject.Find ("Level6"), iTween.Hash ("x", 0f, "y", 0f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
						Truck.transform.localPosition = new Vector3 (121.58f, 13.67f, 1090.36f);
						Truck.transform.localRotation = Quaternion.Euler (0, -143.1f, 0);
						LPlay [5].SetActive (true);
						GameObject.Find ("ArrowHint").GetComponent<MeshRenderer> ().enabled = false;

				//Level 7 
				} else if (PlayerPrefs.GetInt ("levelConditions") == 7) {
						Count = 60f;
						iTween.MoveTo (GameObject.Find ("Level7"), iTween.Hash ("x", 0f, "y", 0f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
						Truck.transform.localPosition = new Vector3 (436.6f, 13.67f, 1173.2f);
						Truck.transform.localRotation = Quaternion.Euler (0, 152.78f, 0);
						moveDeliveryPoint ("DeliveryPoint", new Vector3 (645.62f, 15.73f, 1136.23f), new Vector3 (6.6f, 90f, 0f));
						LPlay [6].SetActive (true);

				//level 8
				} else if (PlayerPrefs.GetInt ("levelConditions") == 8) {
						Count = 75f;
						iTween.MoveTo (GameObject.Find ("Level8"), iTween.Hash ("x", 0f, "y", 0f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
						Truck.transform.localPosition = new Vector3 (452.86f, 13.67f, 1116.19f);
						Truck.transform.localRotation = Quaternion.Euler (0, 163f, 0);
						LPlay [7].SetActive (true);
				}
				// Keeps the truck out of physics after placement until ColorChangeToOne clears
				// isKinematic.
				Truck.GetComponent<Rigidbody> ().isKinematic = true;

				// Requests a fresh interstitial for this scene with the id TsAdsManager.Start
				// stored statically; btnMenu shows it.
				TsAdsManager.InitializeAdmobInterstitial();
		}
		//Next Button
		void btnOk ()
		{
				// Each branch slides the current panel up to y 10; iTween calls ColorChangeToOne
				// on this object only when that finishes, so the clock starts after the panel is
				// gone. The level's Terriost objects are activated at once.
				if (PlayerPrefs.GetInt ("levelConditions") == 1) {
						iTween.MoveTo (GameObject.Find ("Level1"), iTween.Hash ("x", 0f, "y", 10f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "oncomplete", "ColorChangeToOne", "oncompletetarget", gameObject));
				} else if (PlayerPrefs.GetInt ("levelConditions") == 2) {
						iTween.MoveTo (GameObject.Find ("Level2"), iTween.Hash ("x", 0f, "y", 10f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "oncomplete", "ColorChangeToOne", "oncompletetarget", gameObject));
						Terriost [0].SetActive (true);
				} else if (PlayerPrefs.GetInt ("levelConditions") == 3) {
						iTween.MoveTo (GameObject.Find ("Level3"), iTween.Hash ("x", 0f, "y", 10f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "oncomplete", "ColorChangeToOne", "oncompletetarget", gameObject));
						Terriost [1].SetActive (true);
						Terriost [2].SetActive (true);
				} else if (PlayerPrefs.GetInt ("levelConditions") == 4) {
						iTween.MoveTo (GameObject.Find ("Level4"), iTween.Hash ("x", 0f, "y", 10f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "oncomplete", "ColorChangeToOne", "oncompletetarget", gameObject));
				} else if (PlayerPrefs.GetInt ("levelConditions") == 5) {
						iTween.MoveTo (GameObject.Find ("Level5"), iTween.Hash ("x", 0f, "y", 10f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "oncomplete", "ColorChangeToOne", "oncompletetarget", gameObject));
						Terriost [3].SetActive (true);
						Terriost [4].SetActive (true);
						Terriost [5].SetActive (true);
				} else if (PlayerPrefs.GetInt ("levelConditions") == 6) {
						iTween.MoveTo (GameObject.Find ("Level6"), iTween.Hash ("x", 0f, "y", 10f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "oncomplete", "ColorChangeToOne", "oncompletetarget", gameObject));
						Terriost [6].SetActive (true);
						Terriost [7].SetActive (true);
				} else if (PlayerPrefs.GetInt ("levelConditions") == 7) {
						iTween.MoveTo (GameObject.Find ("Level7"), iTween.Hash ("x", 0f, "y", 10f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "oncomplete", "ColorChangeToOne", "oncompletetarget", gameObject));
				} else if (PlayerPrefs.GetInt ("levelConditions") == 8) {
						iTween.MoveTo (GameObject.Find ("Level8"), iTween.Hash ("x", 0f, "y", 10f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "oncomplete", "ColorChangeToOne", "oncompletetarget", gameObject));
						// Level 8 activates three Terriost entries and also sets
						// GameManager.player1.
						Terriost [8].SetActive (true);
						Terriost [9].SetActive (true);
						Terriost [10].SetActive (true);
						GameManager.Instance.player1 = true;
				}
				GameManager.Instance.tag = true;
		}

		// Update is called once per frame
		void Update ()
		{
				//Back to Menu
				if (Input.GetKey (KeyCode.Escape)) {
						// Time scale and audio pause are global and persist across scene loads, so
						// both are reset before returning to the level list.
						Time.timeScale = 1f;
						AudioListener.pause = false;
						Application.LoadLevel ("1_Levels");
				}
				//Time Out
				if (Count < 1 && twotime == false) {
						//Lose game
						if (GameManager.Instance.win == false) {
								// Timeout is a loss only when the level is not won. This branch
								// freezes the truck, flags game over, hides the controls, pauses
								// audio and disables the camera script, then slides in the
								// time-over panel.
								Truck.GetComponent<Rigidbody> ().isKinematic = true;
								GameManager.Instance.gameover = true;
								ColorChangeToZero ();
								AudioListener.pause = true;
								GameObject.Find ("RCCMainCamera1").GetComponent<RCC_Camera> ().enabled = false;
								iTween.MoveTo (GameObject.Find ("TimeOver"), iTween.Hash ("x", 0f, "y", 0f, "time", .7f, "islocal", true, "easetype", iTween.EaseType.linear));

								// Time stops one second later so the 0.7 s panel tween can finish;
								// WaitForSeconds uses scaled time, which is still 1 here.
								StartCoroutine (TimeZero ());

						}
						onetime = true;
						//Time Out animation
						twotime = true;
				}
				//Counter
				if (onetime != true) {
						// Example: Count 65.4 gives minutes 1 and seconds 5, shown as 01:05; below
						// one second both are 0, giving 00:00.
						Count -= Time.deltaTime;
						float minutes = Mathf.FloorToInt (Count / 60);
						float seconds = Mathf.FloorToInt (Count % 60);
						timer.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
				}
		
		}

		//Levels Button
		void btnNextLevel ()
		{
		// Shows the cached Chartboost interstitial, then advances the saved level and reloads this
		// scene, whose Start reads the new value.
		TsAdsManager.ShowChartboost();
				PlayerPrefs.SetInt ("levelConditions", PlayerPrefs.GetInt ("levelConditions") + 1);
				Debug.Log (PlayerPrefs.GetInt ("levelConditions"));
				Application.LoadLevel ("2_GamePlay");
		}
		//Pause Button 
		void btnPause ()
		{
				// Stops the clock through onetime, freezes the truck, and halts every Terriost
				// spline mover and listed animation; timeScale is left unchanged.
				ColorChangeToZero ();
				AudioListener.pause = true;
				//Moving Dialog
				iTween.MoveTo (GameObject.Find ("PauseMenu"), iTween.Hash ("x", 0f, "y", 0f, "time", .7f, "islocal", true, "easetype", iTween.EaseType.linear));
				//Stop Counter
				onetime = true;
				//Stop Truck
				Truck.GetComponent<Rigidbody> ().isKinematic = true;

				foreach (GameObject i in Terriost) {
						//Stop Terriost Truck
						i.GetComponent<SWS.splineMove> ().Pause (0f);
				}
				foreach (GameObject i in Animations) {
						//Stop Terriost animation
						i.GetComponent<Animation> ().Stop ();
				}
		}

		//Game Over Freeze
		IEnumerator TimeZero ()
		{
				// Waits one scaled second, then sets timeScale to 0; Start, btnMenu, btnReplay and
				// the Escape handler set it back to 1.
				yield return new WaitForSeconds (1f);
				Time.timeScale = 0;
		}

		//Menu Button
		void btnMenu ()
		{
                // Resets global time and audio after showing the ad, before loading the main menu.
                TsAdsManager.ShowAdmobInterstitial();
				Time.timeScale = 1f;
				AudioListener.pause = false;
				Application.LoadLevel ("0_MainMenu");

		}

		//Replay Button
		void btnReplay ()
		{
				// ShowUnityAd falls back to the AdMob interstitial when no Unity ad is ready;
				// reloading the scene replays the same saved level.
				TsAdsManager.ShowUnityAd();
				Time.timeScale = 1f;
				AudioListener.pause = false;
				Application.LoadLevel ("2_GamePlay");
		}

		//Resume Button
		void btnResume ()
		{
				// Restarts the clock and physics, then ColorChangeToOne repeats those steps and
				// also restores the controls, timer and pause button.
				onetime = false;
				Truck.GetComponent<Rigidbody> ().isKinematic = false;
				AudioListener.pause = false;
				ColorChangeToOne ();
		
				iTween.MoveTo (GameObject.Find ("PauseMenu"), iTween.Hash ("x", -10f, "y", 0f, "time", .7f, "islocal", true, "easetype", iTween.EaseType.linear));

				//Resume Terriost Truck
				if (PlayerPrefs.GetInt ("levelConditions") == 2) {
						// Opponents are resumed by fixed object names for each level rather than
						// through Terriost and Animations; levels 1, 4 and 7 resume nothing here.
						GameObject.Find ("GameObject2.1").GetComponent<SWS.splineMove> ().Resume ();
						GameObject.Find ("Chor ki lognoti 2.1").GetComponent<Animation> ().Play ();
				} else if (PlayerPrefs.GetInt ("levelConditions") == 3) {
						GameObject.Find ("GameObject3.1")?.GetComponent<SWS.splineMove> ().Resume ();
						GameObject.Find ("GameObject3.2")?.GetComponent<SWS.splineMove> ().Resume ();
						GameObject.Find ("Chor ki lognoti 3.1")?.GetComponent<Animation> ().Play ();
						GameObject.Find ("Chor ki lognoti 3.2")?.GetComponent<Animation> ().Play ();
				} else if (PlayerPrefs.GetInt ("levelConditions") == 5) {
						GameObject.Find ("GameObject5.1")?.GetComponent<SWS.splineMove> ().Resume ();
						GameObject.Find ("GameObject5.2")?.GetComponent<SWS.splineMove> ().Resume ();
						GameObject.Find ("GameObject5.3")?.GetComponent<SWS.splineMove> ().Resume ();
						GameObject.Find ("Chor ki lognoti 5.1")?.GetComponent<Animation> ().Play ();
						GameObject.Find ("Chor ki lognoti 5.2")?.GetComponent<Animation> ().Play ();
						GameObject.Find ("Chor ki lognoti 5.3")?.GetComponent<Animation> ().Play ();
				} else if (PlayerPrefs.GetInt ("levelConditions") == 6) {
						GameObject.Find ("GameObject6.1")?.GetComponent<SWS.splineMove> ().Resume ();
						GameObject.Find ("GameObject6.2")?.GetComponent<SWS.splineMove> ().Resume ();
						GameObject.Find ("Chor ki lognoti 6.1")?.GetComponent<Animation> ().Play ();
						GameObject.Find ("Chor ki lognoti 6.2")?.GetComponent<Animation> ().Play ();
				} else if (PlayerPrefs.GetInt ("levelConditions") == 8) {
						GameObject.Find ("GameObject8.1")?.GetComponent<SWS.splineMove> ().Resume ();
						GameObject.Find ("GameObject8.2")?.GetComponent<SWS.splineMove> ().Resume ();
						GameObject.Find ("GameObject8.3")?.GetComponent<SWS.splineMove> ().Resume ();
						GameObject.Find ("Chor ki lognoti 8.1")?.GetComponent<Animation> ().Play ();
						GameObject.Find ("Chor ki lognoti 8.2")?.GetComponent<Animation> ().Play ();
						GameObject.Find ("Chor ki lognoti 8.3")?.GetComponent<Animation> ().Play ();
				}
		}

		/// <summary>
		/// Enters the driving state: clears onetime so Update counts down, releases the truck to
		/// physics, makes the three control images opaque and bounces the timer and pause button to
		/// their on-screen heights. btnOk's tween calls it by name.
		/// </summary>
		public void ColorChangeToOne ()
		{
				onetime = false;
				Truck.GetComponent<Rigidbody> ().isKinematic = false;
				GameObject.Find ("Gas").GetComponent<Image> ().color = new Color (1, 1, 1, 1);
				GameObject.Find ("Brake").GetComponent<Image> ().color = new Color (1, 1, 1, 1);
				GameObject.Find ("Steering Wheel").GetComponent<Image> ().color = new Color (1, 1, 1, 1);
				iTween.MoveTo (GameObject.Find ("TimerBg"), iTween.Hash ("y", 1.7f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
				iTween.MoveTo (GameObject.Find ("Pause"), iTween.Hash ("y", 1.6f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		}

		/// <summary>
		/// Mirrors only the visual half of ColorChangeToOne: alpha 0 on the controls, timer and
		/// pause moved to y 4; callers stop the clock and truck themselves.
		/// </summary>
		public void ColorChangeToZero ()
		{
				GameObject.Find ("Gas").GetComponent<Image> ().color = new Color (1, 1, 1, 0);
				GameObject.Find ("Brake").GetComponent<Image> ().color = new Color (1, 1, 1, 0);
				GameObject.Find ("Steering Wheel").GetComponent<Image> ().color = new Color (1, 1, 1, 0);
				iTween.MoveTo (GameObject.Find ("TimerBg"), iTween.Hash ("y", 4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
				iTween.MoveTo (GameObject.Find ("Pause"), iTween.Hash ("y", 4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		}

		/// <summary>
		/// Looks the object up by name for each assignment; position is set in parent space but
		/// rotation in world space through eulerAngles.
		/// </summary>
		void moveDeliveryPoint (string name, Vector3 pos, Vector3 rot)
		{
				GameObject.Find (name).transform.localPosition = pos;
				GameObject.Find (name).transform.eulerAngles = rot;
		}
}
