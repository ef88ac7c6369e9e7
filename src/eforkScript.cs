/*
 * A plug on a TV or battery object that acts while it overlaps a socket trigger. In a "Socket" it
 * shows the TV as plugged in, shows electricity and loops white noise only while the Switcher is
 * on, and sets TvOn. In a "SocketBattery" it sets batteryOn. Both cases pin the parent at (xPos,
 * yPos) and freeze its Rigidbody2D, except in a "Socket" while the hero holds it. Both also enable
 * the block collider once.
 */
using UnityEngine;

public class eforkScript : MonoBehaviour {

	public enum typeSocket
	{
		baterrySocket,
		electricitySocket
	}
	
	public typeSocket currentSocket = typeSocket.electricitySocket;

	private Animator anim;
	private Rigidbody2D rb;
	
	public float xPos;
	public float yPos;

	public Switcher switcher;

	
	public AudioClip whitenoise;
	public AudioClip take;

	private AudioSource audioSource;
	
	private Rigidbody2D rd_child;
	
	public GameObject block;
	public bool blocked;
	// Use this for initialization
	void Start () {
		// The animator, body and audio come from the parent, so the plug sits on a child object.
		anim = GetComponentInParent<Animator>();
		rb = GetComponentInParent<Rigidbody2D>();
		// Only electricity sockets fetch the Switcher component from the assigned reference.
		if (currentSocket == typeSocket.electricitySocket)
			switcher = switcher.GetComponent<Switcher> ();
		audioSource = GetComponentInParent<AudioSource>();
	}
	// Update is called once per frame
	void Update () {

		
		}

	void OnTriggerEnter2D(Collider2D col) 
	{
		// Plays the pick-up clip once on entry, separately from the looping noise set below.
		if (col.gameObject.tag == "Socket") {
			audioSource.PlayOneShot( take );
		}
	}
	    void OnTriggerStay2D(Collider2D col) 
	    {
			// if picture
			if (col.gameObject.tag == "Socket") {
				// This runs every physics step while overlapping, so the clip is reassigned each
				// time. The isPlaying check below stops the noise from restarting every step.
				audioSource.clip = whitenoise;
	            // With the switch off, the TV shows as plugged in but unpowered, and the noise
	            // stops.
	            if (!switcher.switch_on) 
	            {
	                anim.SetBool ("TvInSocket", true);
	                anim.SetBool ("Electricity", false);
	                audioSource.Stop();
	            }
	            if (switcher.switch_on) 
	            {
	                anim.SetBool ("TvInSocket", true);
					anim.SetBool ("Electricity", true);
					if (!audioSource.isPlaying)
						audioSource.Play();
	            }
				SinglentonThings.Instance.TvOn = true;
				// While the hero carries the plug, its parent is not pinned or frozen.
				if (transform.parent.tag != "Hero") {
					transform.parent.position = new Vector2(xPos, yPos);
					rb.constraints = RigidbodyConstraints2D.FreezeAll;
				}

				// blocked makes the block collider turn on only once. Nothing here clears it.
				if(!blocked)
				{
					blocked = true;
					block.GetComponent<BoxCollider2D>().enabled = true;
				}

				// if battery
			}
			if (col.gameObject.tag == "SocketBattery") 
			{

				// Battery sockets pin the parent even while the hero carries it.
				transform.parent.position = new Vector2(xPos, yPos);
				rb.constraints = RigidbodyConstraints2D.FreezeAll;

				if(!blocked)
				{
					blocked = true;
					block.GetComponent<BoxCollider2D>().enabled = true;
					// batteryOn is set and audio stopped only on the first stay, while blocked is
					// still false.
					SinglentonThings.Instance.batteryOn = true;
					GetComponentInParent<AudioSource>().Stop();
				}

			}


	    }
	
}
