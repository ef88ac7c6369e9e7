/*
 * Stores level progress in PlayerPrefs through the manager singleton. Save writes the current
 * level and raises max_level only when the level is higher. Load restores the level, or 0 when
 * none is saved, and opens the loading scene. GetMaxLevel copies max_level into the manager.
 */
using UnityEngine;

public class SaveLoad : MonoBehaviour {

	public static void Save() 
	{
		PlayerPrefs.SetInt ("currentLevel", MySinglentonManager.Instance.level);

		if (PlayerPrefs.HasKey ("max_level")) 
		{

			// For example, a stored 4 and a current level of 3 leave max_level at 4.
			if (PlayerPrefs.GetInt ("max_level") < MySinglentonManager.Instance.level) {
				PlayerPrefs.SetInt ("max_level", MySinglentonManager.Instance.level);
			}
		} 
		else 
		{
			PlayerPrefs.SetInt ("max_level", MySinglentonManager.Instance.level);
		}
	}

	public static void Load() 
	{
		if (PlayerPrefs.HasKey ("currentLevel")) 
		{
			MySinglentonManager.Instance.level = PlayerPrefs.GetInt ("currentLevel");
		} 
		else 
		{
			// Without a save, Load starts from level 0.
			MySinglentonManager.Instance.level = 0;
		}

		Application.LoadLevel ("loading");
	}

	public static void GetMaxLevel()
	{
		if (PlayerPrefs.HasKey ("max_level")) 
		{
			MySinglentonManager.Instance.max_level = PlayerPrefs.GetInt ("max_level");
		} 
		else 
		{
			MySinglentonManager.Instance.max_level = 0;
		}
	}

}
