/*
 * Plays the shock clip once on this object's AudioSource.
 */
using UnityEngine;

public class SoundTrackScript : MonoBehaviour {

	public AudioClip shock;

	public void PlayShock()
	{
		GetComponent<AudioSource>().PlayOneShot(shock);
	}

}
