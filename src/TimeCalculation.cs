/*
 * Counts down the current level's limit from TimeLimits, indexed by level minus one, while the
 * game is not paused, and shows it as minutes:seconds. It calls OnGameOver once when the whole
 * seconds reach zero unless VehicleCollision.isFinishPoint is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCalculation : MonoBehaviour
{

	float TimeVal;
	int TimeInt;
	public int[] TimeLimits;
	int level;
	public GameObject MainCanvas;
	public Text CurrentTime, ThisLevelsTime, PreviousBestTime;
	int BestTimeOfLevel;
	bool once=true;
	bool TimeOver = true;
	// Use this for initialization
	void Start ()
	{
		TimeVal = TimeLimits [PlayerPrefs.GetInt ("level") - 1];
		MainCanvas = GameObject.Find ("RCCCanvas");

	}

	// Update is called once per frame
	void Update ()
	{
		if (!CanvasController.isPaused) {
						TimeVal -= Time.deltaTime;
						TimeInt = (int)TimeVal;
						// Seconds under 10 get a leading zero, so 65 seconds shows as "1:05".
						if (TimeInt % 60 < 10) {
								CurrentTime.text = (TimeInt / 60).ToString () + ":0" + (TimeInt % 60).ToString ();
						} else {
								CurrentTime.text = (TimeInt / 60).ToString () + ":" + (TimeInt % 60).ToString ();
						}
				}
		if (TimeInt <= 0 && TimeOver && !VehicleCollision.isFinishPoint) {
			MainCanvas.GetComponent<CanvasController>().OnGameOver ();
			TimeOver =false;
				}
	}
}
