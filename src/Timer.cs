using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
	public Text timerLabel;
	public float time = 10f;
	public GameObject[] attackObjects;
	// Use this for initialization
	void Start () 
	{
		timerLabel = GetComponentInChildren<Text> ();
		timerLabel.enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		time -= Time.deltaTime;
		// Kept within 0..10; reaching 0 restarts the count at 10.
		time = Mathf.Clamp (time, 0, 10);
		if (time == 0) {
			time = 10;
		}
		float seconds = time % 60;
		// Two rounded digits, e.g. 9.6 shows as 10.
		timerLabel.text = string.Format("{0:00}", seconds);
	}
}
