using UnityEngine;

/// <summary>
/// Fields are declared but not used yet.
/// </summary>
public class lanternScript : MonoBehaviour {

	private Animator anim;
	private bool switchOn;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}
}
