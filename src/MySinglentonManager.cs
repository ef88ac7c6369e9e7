using UnityEngine;

public class MySinglentonManager : MonoBehaviour {

	public static MySinglentonManager Instance {get; private set;}
	public GameState currentState { get; set; }
	public int level;
	public int max_level;

	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//Если уже установлен другой экземпляр, то
		if( Instance != null && Instance != this)
		{
			//уничтожаем объект и выходим из метода
			Destroy( gameObject );
			return;
		}
		currentState = GameState.MainMenu;
		//В противном случае, этот является первым,
		//поэтому помечаем его как неуничтожаемый,
		//и назначаем данный экземпляр синглтоном. 
		Instance = this;

		// The state was set to MainMenu just above, so this branch never runs here.
		if (currentState == GameState.Play) {
			
			Time.timeScale = 1;
		}
		// Must come after Instance is set so the surviving object outlives scene loads.
		DontDestroyOnLoad( gameObject );
	}
	public void GameOver()
	{
		currentState = GameState.GameOver;
	}

	//Возможные состояния игры
	public enum GameState
	{
		Play,
		Pause,
		GameOver,
		MainMenu
	}
}
