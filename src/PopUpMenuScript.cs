/*
 * Drives the in-game pause menu. setPause freezes time and shows the canvas, and setContinue
 * resumes. quitMainMenu and replay restore normal time before changing scene, and quitMainMenu
 * saves progress first.
 */
using UnityEngine;
using UnityEngine.UI;


public class PopUpMenuScript : MonoBehaviour {
	public Button btn_replay;
	public Button btn_contiue;
	public Button btn_exit;
	public Canvas popUpMenu;

	// Use this for initialization
	void Start () {
		btn_replay = btn_replay.GetComponent<Button> ();
		btn_contiue = btn_contiue.GetComponent<Button> ();
		btn_exit = btn_exit.GetComponent<Button> ();
		popUpMenu = popUpMenu.GetComponent<Canvas> ();

		popUpMenu.enabled = false;

		// The script stays disabled, with its canvas hidden, until setPause turns both on.
		enabled = false;
	}

	public void setPause()
	{
		Time.timeScale = 0f;

		popUpMenu.enabled = true;

		enabled = true;
	}

	public void setContinue()
	{
		Time.timeScale = 1f;

		popUpMenu.enabled = false;
	}

	public void quitMainMenu()
	{
		// Time.timeScale is global and carries into the next scene, so it is reset before loading.
		Time.timeScale = 1f;
		
		SaveLoad.Save ();

		Application.LoadLevel ("menu");
	}

	public void replay()
	{
		Time.timeScale = 1f;

		MySinglentonManager.Instance.currentState = MySinglentonManager.GameState.Play;

		Application.LoadLevel ("level_" + MySinglentonManager.Instance.level.ToString());
	}
		
}
