/*
 * Runs the main menu. Start sets up the StartApp banner, resets time and hides the quit dialog.
 * PressExit and PressNo swap between that dialog and the three buttons. The new-game and continue
 * buttons set the manager's level and open the loading scene, which then loads that level.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuScript : MonoBehaviour {
	public Canvas quitMenu;
	public Button btnPlay;
	public Button btnContinue;
	public Button btnExit;

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.init();
		 StartApp.StartAppWrapper.addBanner(
			StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
		if (Time.timeScale != 1)
			Time.timeScale = 1f;

		btnPlay = btnPlay.GetComponent<Button> ();
		btnContinue = btnContinue.GetComponent<Button> ();
		btnExit = btnExit.GetComponent<Button> ();
		quitMenu = quitMenu.GetComponent<Canvas> ();

		quitMenu.enabled = false;
	}

	public void PressExit()
	{
		quitMenu.enabled = true;
		// Disabling the Button components stops them reacting to clicks while the dialog is open.
		// The buttons stay visible.
		btnExit.enabled = false;
		btnContinue.enabled = false;
		btnPlay.enabled = false;
	}

	public void PressNewGame()
	{
		// A new game always starts at level 0, which the loading screen turns into scene level_0.
		MySinglentonManager.Instance.level = 0;

		// The state is set to Play before any level loads, as replay also does.
		MySinglentonManager.Instance.currentState = MySinglentonManager.GameState.Play;
		
		Application.LoadLevel ("loading");
	}

	public void PressContinueGame()
	{
		// Load then overwrites this 0 with the saved level if there is one, and requests the
		// loading scene itself before the call below.
		MySinglentonManager.Instance.level = 0;
		SaveLoad.Load ();
		Application.LoadLevel ("loading");
	}
	
	public void PressYes()
	{

		Application.Quit();
	}
	
	public void PressNo()
	{
		quitMenu.enabled = false;
		btnExit.enabled = true;
		btnContinue.enabled = true;
		btnPlay.enabled = true;
	}
	public void loadadmin() 
	{
		Application.LoadLevel ("admin");	
	}
}
