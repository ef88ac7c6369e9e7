/*
 * Shows the loading scene for one second at normal time. It then removes the ad banner and loads
 * "level_" plus the manager's level, for example level_3.
 */
using UnityEngine;

public class loadingScreen : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Time.timeScale is reset here in case a paused scene left it at 0.
		if (Time.timeScale != 1)
			Time.timeScale = 1f;
		Invoke ("loadNextlevel", 1f);
	}



	
	public void loadNextlevel() 
	{
		StartApp.StartAppWrapper.removeBanner();
		Application.LoadLevel ("level_" + MySinglentonManager.Instance.level.ToString());	
			
	}



}
