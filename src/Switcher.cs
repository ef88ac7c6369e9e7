/*
 * A switch the hero toggles by double-tapping while inside its trigger. Each toggle plays a sound,
 * sets the switchOn bool on the switch and lantern animators, writes
 * SinglentonThings.ElectricityOn, and flips switch_on, which eforkScript reads.
 */
using UnityEngine;

public class Switcher : MonoBehaviour {
    public bool switch_on;
	public bool heroIsNear;
	public GameObject lanter;

	private Animator anim;
	private Animator lanterAnim;

	public AudioClip switchOn;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();	
		lanterAnim = lanter.GetComponent<Animator>();
	}
	/// <summary>
	/// Any collider sets heroIsNear, because no tag is checked.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		heroIsNear = true;
	}
	void OnTriggerExit2D(Collider2D col)
	{
		heroIsNear = false;
	}
	void move_switch()
	{
		GetComponent<AudioSource>().PlayOneShot( switchOn );

		// Both animators and the global flag receive the opposite of the current state.
		if (switch_on) {
			anim.SetBool("switchOn", false);
			lanterAnim.SetBool("switchOn", false);
			SinglentonThings.Instance.ElectricityOn = false;
		} 
		else 
		{
			anim.SetBool ("switchOn", true);
			lanterAnim.SetBool("switchOn", true);
			SinglentonThings.Instance.ElectricityOn = true;

		}

        // switch_on is flipped last, so the branch above reads the old state.
        switch_on = !switch_on;
	}
	    void Update()
	    {
	        int touchCount = Input.touchCount ;
	        if ( touchCount > 0  )
	        {
	            for ( int i=0; i<touchCount; i++ )
	            {
	                Touch touch = Input.GetTouch(i);
	                if( touch. phase == TouchPhase .Began )
	                {
						// Only a touch that has just begun with a tapCount of 2 or more toggles
						// the switch, and only while heroIsNear is set.
						if (touch.tapCount >=2 && heroIsNear)
							move_switch();
	                }
	            }
	        }
	    }
}
