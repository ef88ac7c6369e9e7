using UnityEngine;

public class letter : MonoBehaviour {
    Canvas letterCanvas;
	// Use this for initialization
	void Start () {
				letterCanvas = GetComponent<Canvas>();
				// Hides this canvas five seconds of scaled time after start.
				Invoke("HideCanvas", 5);
		}
	
	// Update is called once per frame
	void Update () {
	}

	void HideCanvas()
	{
		letterCanvas.enabled = false;
	}
}
