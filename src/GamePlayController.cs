/*
 * Resets the static Chances counter to 3 at start and calls OnGameOver once, on the first frame
 * Chances is zero or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayController: MonoBehaviour
{
	public static int Chances = 3;
	public CanvasController MainCanvas;
	public Text CoinLabel;

	bool isSuccess;
	bool isFailed;

	void Start ()
	{
		isSuccess = false;
		Chances = 3;
	}

	void Update ()
	{

		if (!isFailed) {
						if (Chances <= 0) {
							MainCanvas.OnGameOver ();
							isFailed = true;
						}
				}

	}
	



}
