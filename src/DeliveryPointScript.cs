/*
 * Decides when a level is won, from the object carrying this script and its Rigidbody: entering
 * the "DeliveryPoint" trigger ends conditions 1, 4 and 7, and colliding with objects tagged
 * "thief" counts catches for conditions 2, 3, 5, 6 and 8. The active condition is read from
 * PlayerPrefs "levelConditions", and results go to shared GameManager.Instance fields (win,
 * Counter, player1 to player3). Each handled event makes the body kinematic, calls
 * ColorChangeToZero on the GamePlayScript found on "TimerBg", and schedules LevelDialogIn with
 * Invoke. LevelDialogIn later hides the animation, re-arms collisions and, while thieves remain,
 * releases the body. A final win calls openLock, which advances the saved "Level", and
 * LevelComplete, which pauses audio and slides in a panel.
 */
using UnityEngine;

public class DeliveryPointScript : MonoBehaviour {

	/// <summary>
	/// Read by index 0, 1 and 2 in condition 8, so it needs at least three entries; entry i stands
	/// for the GameManager flag player(i+1).
	/// </summary>
	public GameObject[] crim;
	public GameObject AgentAnim;
	public GameObject CriminalAnim;
	/// <summary>
	/// Set by the first thief collision and cleared only in LevelDialogIn, so further thief
	/// contacts are ignored until that delayed call runs.
	/// </summary>
	bool onetime;
	// Use this for initialization
	void Start () {

		onetime = false;
	}
	/// <summary>
	/// Matches on the other object's name, not its tag.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.transform.name == "DeliveryPoint")
		{
			if (!GameManager.Instance.gameover)
			{
				// Win and the frozen body are set for every condition before the condition check
				// below.
				GameManager.Instance.win = true;
				// A kinematic body no longer moves under physics, which stops the object on the
				// spot.
				gameObject.GetComponent<Rigidbody>().isKinematic = true;
				GameObject.Find("TimerBg").GetComponent<GamePlayScript>().ColorChangeToZero();
				// Only conditions 1, 4 and 7 end at the delivery point.
				if (PlayerPrefs.GetInt("levelConditions") == 1 || PlayerPrefs.GetInt("levelConditions") == 4 || PlayerPrefs.GetInt("levelConditions") == 7)
				{
					AgentAnim.SetActive(true);
					// LevelDialogIn hides AgentAnim after 4 seconds.
					Invoke("LevelDialogIn", 4f);
					openLock();
					LevelComplete();
				}
			}
		}

	}
	void OnCollisionEnter(Collision other)
	{

		if (other.gameObject.tag == "thief" && !onetime)
		{
			onetime = true;
			// Condition 2 has a single thief, so one catch wins.
			if (PlayerPrefs.GetInt("levelConditions") == 2  && !GameManager.Instance.gameover)
			{
				GameManager.Instance.win = true;
				gameObject.GetComponent<Rigidbody>().isKinematic = true;
				GameObject.Find("TimerBg").GetComponent<GamePlayScript>().onetime = true;
				GameObject.Find("TimerBg").GetComponent<GamePlayScript>().ColorChangeToZero();
				// GameObject.Find only returns active objects, so the mover must be stopped before
				// the object is deactivated, or the second Find returns null.
				GameObject.Find("GameObject2.1").GetComponent<SWS.splineMove>().Stop();	
				GameObject.Find("GameObject2.1").SetActive(false);
				CriminalAnim.SetActive(true);
				openLock();
				LevelComplete();
				Invoke("LevelDialogIn", 2f);
			}
			// Conditions 3 and 6 need two catches: the first raises Counter from 0 to 1 and
			// LevelDialogIn releases the body 2 seconds later; the second reaches 2 and wins. This
			// assumes Counter is zero when the level starts.
			if (PlayerPrefs.GetInt("levelConditions") == 3 || PlayerPrefs.GetInt("levelConditions") == 6)
			{
				++GameManager.Instance.Counter;
				gameObject.GetComponent<Rigidbody>().isKinematic = true;
				GameObject.Find("TimerBg").GetComponent<GamePlayScript>().ColorChangeToZero();
				CriminalAnim.SetActive(true);
				Invoke("LevelDialogIn", 2f);
				if (PlayerPrefs.GetInt("levelConditions") == 3)
				{
					// The thief's name selects which path mover to stop and hide.
					if (other.gameObject.name == "Chor ki lognoti 3.1")
					{
						GameObject.Find("GameObject3.1").GetComponent<SWS.splineMove>().Stop();
						GameObject.Find("GameObject3.1").SetActive(false);
					}
					if (other.gameObject.name == "Chor ki lognoti 3.2")
					{
						GameObject.Find("GameObject3.2").GetComponent<SWS.splineMove>().Stop();
						GameObject.Find("GameObject3.2").SetActive(false);
					}
					if (GameManager.Instance.Counter == 2  && !GameManager.Instance.gameover)
					{
						GameManager.Instance.win = true;
						openLock();
						LevelComplete();
					}
				}
				if (PlayerPrefs.GetInt("levelConditions") == 6)
				{
					if (other.gameObject.name == "Chor ki lognoti 6.1")
					{
						GameObject.Find("GameObject6.1").GetComponent<SWS.splineMove>().Stop();
						GameObject.Find("GameObject6.1").SetActive(false);
					}
					if (other.gameObject.name == "Chor ki lognoti 6.2")
					{
						GameObject.Find("GameObject6.2").GetComponent<SWS.splineMove>().Stop();
						GameObject.Find("GameObject6.2").SetActive(false);
					}
					if (GameManager.Instance.Counter == 2 && !GameManager.Instance.gameover)
					{
						GameManager.Instance.win = true;
						openLock();
						LevelComplete();
					}
				}
			}
			// Conditions 5 and 8 need three catches: the body is released after Counter reaches 1
			// and 2, and the level is won at 3.
			if (PlayerPrefs.GetInt("levelConditions") == 5 || PlayerPrefs.GetInt("levelConditions") == 8)
			{
				++GameManager.Instance.Counter;
				gameObject.GetComponent<Rigidbody>().isKinematic = true;
				GameObject.Find("TimerBg").GetComponent<GamePlayScript>().ColorChangeToZero();
				CriminalAnim.SetActive(true);
				Invoke("LevelDialogIn", 2f);

				if(PlayerPrefs.GetInt("levelConditions") == 5)
				{
					if (other.gameObject.name == "Chor ki lognoti 5.1")
					{
						GameObject.Find("GameObject5.1").GetComponent<SWS.splineMove>().Stop();
						GameObject.Find("GameObject5.1").SetActive(false);
					}
					if (other.gameObject.name == "Chor ki lognoti 5.2")
					{
						GameObject.Find("GameObject5.2").GetComponent<SWS.splineMove>().Stop();
						GameObject.Find("GameObject5.2").SetActive(false);
					}
					if (other.gameObject.name == "Chor ki lognoti 5.3")
					{
						GameObject.Find("GameObject5.3").GetComponent<SWS.splineMove>().Stop();
						GameObject.Find("GameObject5.3").SetActive(false);
					}
					if (GameManager.Instance.Counter == 3  && !GameManager.Instance.gameover)
					{
						GameManager.Instance.win = true;
						openLock();
						LevelComplete();
					}
				}
				if (PlayerPrefs.GetInt("levelConditions") == 8)
				{
					if (other.gameObject.name == "Chor ki lognoti 8.1")
					{
						GameObject.Find("GameObject8.1").GetComponent<SWS.splineMove>().Stop();
						GameObject.Find("GameObject8.1").SetActive(false);
						// The caught thief's flag is cleared and the flag of the first
						// still-active crim entry is set: crim[2] before crim[1] here, crim[0]
						// before crim[1] for 8.3, and crim[0] before crim[2] for 8.2. If none of
						// the listed entries is active, no flag is set.
						GameManager.Instance.player1 = false;
						if (crim[2].activeSelf)
						{
							Debug.Log("1");
							GameManager.Instance.player3 = true;
						}
						else if(crim[1].activeSelf)
						{
							Debug.Log("2");
							GameManager.Instance.player2 = true;
						}
						
					}
					if (other.gameObject.name == "Chor ki lognoti 8.3")
					{
						GameObject.Find("GameObject8.3").GetComponent<SWS.splineMove>().Stop();
						GameObject.Find("GameObject8.3").SetActive(false);
						GameManager.Instance.player3 = false;
						if (crim[0].activeSelf)
						{
							GameManager.Instance.player1 = true;
						}
						else if (crim[1].activeSelf)
						{
							GameManager.Instance.player2 = true;
						}
					}
					if (other.gameObject.name == "Chor ki lognoti 8.2")
					{
						GameObject.Find("GameObject8.2").GetComponent<SWS.splineMove>().Stop();
						GameObject.Find("GameObject8.2").SetActive(false);
						GameManager.Instance.player2 = false;
						if (crim[0].activeSelf)
						{
							GameManager.Instance.player1 = true;
						}
						else if (crim[2].activeSelf)
						{
							GameManager.Instance.player3 = true;
						}
					}
					if (GameManager.Instance.Counter == 3 && !GameManager.Instance.gameover)
					{
						// The hint arrow is hidden once all three thieves are caught.
						GameObject.Find("ArrowHint").GetComponent<MeshRenderer>().enabled = false;
						GameManager.Instance.win = true;
						openLock();
						LevelComplete();
					}	
				}
			}
				
		}
	}

	/// <summary>
	/// Called only through Invoke by its string name, so renaming it breaks the delayed call. After
	/// the final catch Counter equals the thief count, so the body stays kinematic.
	/// </summary>
	void LevelDialogIn()
	{
		// Re-arms OnCollisionEnter for the next thief.
		onetime = false;
		if (PlayerPrefs.GetInt("levelConditions") == 1 || PlayerPrefs.GetInt("levelConditions") == 4 || PlayerPrefs.GetInt("levelConditions") == 7)
		{
			AgentAnim.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("levelConditions") == 2)
		{
			CriminalAnim.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("levelConditions") == 3 || PlayerPrefs.GetInt("levelConditions") == 6)
		{
			CriminalAnim.SetActive(false);
			// Counter 1 here means a second thief is still free, so movement resumes and the timer
			// color is restored.
			if (GameManager.Instance.Counter == 1)
			{
				gameObject.GetComponent<Rigidbody>().isKinematic = false;
				GameObject.Find("TimerBg").GetComponent<GamePlayScript>().ColorChangeToOne(); 
			}
		}
		else if (PlayerPrefs.GetInt("levelConditions") == 5 || PlayerPrefs.GetInt("levelConditions") == 8)
		{
			CriminalAnim.SetActive(false);
			if (GameManager.Instance.Counter == 1 || GameManager.Instance.Counter == 2)
			{
				gameObject.GetComponent<Rigidbody>().isKinematic = false;
				GameObject.Find("TimerBg").GetComponent<GamePlayScript>().ColorChangeToOne();
			}
		}
	}

	/// <summary>
	/// Condition 8 shows the "Win" panel and the others show "LevelComplete". Each slides to its
	/// local origin over 2 seconds after a 2.5-second delay, with an easeOutBack overshoot.
	/// </summary>
	void LevelComplete()
	{
		// Pauses all audio through the global listener, not just this object's sounds.
		AudioListener.pause = true;
		if (PlayerPrefs.GetInt("levelConditions") == 8)
		{
			iTween.MoveTo(GameObject.Find("Win"), iTween.Hash("x", 0f, "y", 0f, "time", 2f, "islocal", true, "delay", 2.5f, "easetype", iTween.EaseType.easeOutBack));
		}
		else
		{
			iTween.MoveTo(GameObject.Find("LevelComplete"), iTween.Hash("x", 0f, "y", 0f, "time", 2f, "islocal", true, "delay", 2.5f, "easetype", iTween.EaseType.easeOutBack));
		}
	}
	/// <summary>
	/// Unlocks the next level only when the level just played equals the highest stored one. For
	/// example, Level 3 with condition 3 becomes 4, while replaying level 2 with Level 4 changes
	/// nothing. Level 8 or any value outside 1 to 7 is left unchanged.
	/// </summary>
	void openLock()
	{
		if (PlayerPrefs.GetInt("levelConditions") == PlayerPrefs.GetInt("Level"))
		{
			if (PlayerPrefs.GetInt("Level") == 1)
			{
				print("L1");
				PlayerPrefs.SetInt("Level", 2);
			}
			else if (PlayerPrefs.GetInt("Level") == 2)
			{
				print("L2");
				PlayerPrefs.SetInt("Level", 3);
			}
			else if (PlayerPrefs.GetInt("Level") == 3)
			{
				print("L3");
				PlayerPrefs.SetInt("Level", 4);
			}
			else if (PlayerPrefs.GetInt("Level") == 4)
			{
				print("L4");
				PlayerPrefs.SetInt("Level", 5);
			}
			else if (PlayerPrefs.GetInt("Level") == 5)
			{
				print("L5");
				PlayerPrefs.SetInt("Level", 6);
			}
			else if (PlayerPrefs.GetInt("Level") == 6)
			{
				print("L6");
				PlayerPrefs.SetInt("Level", 7);
			}
			else if (PlayerPrefs.GetInt("Level") == 7)
			{
				print("L7");
				PlayerPrefs.SetInt("Level", 8);
			}
		}
	}

	/// <summary>
	/// The position is set in local space, while eulerAngles sets the rotation in world space; the
	/// name must refer to an active object for Find to succeed.
	/// </summary>
	void moveDeliveryPoint(string name, Vector3 pos, Vector3 rot)
	{
		GameObject.Find(name).transform.localPosition = pos;
		GameObject.Find(name).transform.eulerAngles = rot;
	}


}
