using UnityEngine;

public class test : MonoBehaviour {

	public AudioClip shock;
	// Use this for initialization
	void Start () {
		// Plays the clip once on start; needs an AudioSource on the same object.
		PlayShock ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayShock()
	{
		GetComponent<AudioSource>().PlayOneShot(shock);
	}
}
