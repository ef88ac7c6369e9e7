/*
 * Hides the game-over canvas at start, then shows it and stops time once the singleton manager's
 * state becomes GameOver.
 */
using UnityEngine;


public class GameStateControl : MonoBehaviour
{
	public Canvas gameOverCanvas;

	void Start ()
	{
		gameOverCanvas = gameOverCanvas.GetComponent<Canvas> ();
		gameOverCanvas.enabled = false;
	}

	void Update ()
	{
		if (MySinglentonManager.Instance.currentState == MySinglentonManager.GameState.GameOver) {

			gameOverCanvas.enabled = true;
			Time.timeScale = 0;
		}
	}
}
