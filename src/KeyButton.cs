/*
 * Moves this key object to a slot and marks the hero as holding a key when it is touched while the
 * hero stands horizontally close.
 */
using UnityEngine;

public class KeyButton : MonoBehaviour
{
	public Transform slot1;
	public GameObject hero;
	public FloatingPlayer2dController heroController;
	public AudioClip takeSound;
	void Start ()
	{
		if (hero != null) {
			heroController = hero.GetComponent<FloatingPlayer2dController> ();
		} else
			Debug.Log (gameObject.name);
	}

	void OnTouchDown ()
	{
		// Close means an x-distance under 2 units, so a key at x 5 and a hero at x 6.5 passes,
		// whatever the y positions.
		if (CheckHeroNear ()) {
			transform.position = slot1.position;
			heroController.hasKey = true;
			GetComponent<AudioSource> ().PlayOneShot (takeSound);
			Debug.Log ("OnTouchDown");
		}
	}

	void OnTouchUp ()
	{
		Debug.Log ("OnTouchUp");
	}

	void OnTouchStay ()
	{
		Debug.Log ("OnTouchStay");
	}

	void OnTouchExit ()
	{
	}

	private bool CheckHeroNear ()
	{
		Vector3 buttonPosition = transform.position;
		// Checks the x distance only.
		if (Mathf.Abs(buttonPosition.x - hero.transform.position.x) < 2) {
			return true;

		}
		return false;
	}
}
