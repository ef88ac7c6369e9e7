/*
 * Timed cycle of two electro points: switch_off, then blinking, then switch_on, then back to
 * switch_off. Each state's entry in stateDelayTimer holds the absolute Time.time at which that
 * state ends. Entering switch_on enables both points' BoxCollider2D and entering switch_off
 * disables them. The Animator bools "switch" and "blinking" follow the same steps.
 */
using UnityEngine;

public class mainElectroCntr : MonoBehaviour {

	public electroContr point1;
	public electroContr point2;

	public float swich_onTime;
	public float swich_offTime;
	public float blinkingTime;
	private Animator anim;

	public enum electroState
	{
		switch_on,
		switch_off,
		blinking,
		state_count
	}

	public electroState currState = electroState.switch_off;
	/// <summary>
	/// Indexed by electroState. It holds a duration while its state is inactive and a deadline
	/// while the state is active.
	/// </summary>
	private float[] stateDelayTimer = new float[(int)electroState.state_count];
	// Use this for initialization
	void Start () {
		anim = GetComponentInChildren<Animator> ();
		// switch_off is the first state, and its value gets no Time.time added, so the first off
		// period ends at swich_offTime seconds after startup.
		stateDelayTimer[(int)electroState.switch_on] = swich_onTime;
		stateDelayTimer[(int)electroState.switch_off] = swich_offTime;
		stateDelayTimer[(int)electroState.blinking] = blinkingTime;
	}
	
	// Update is called once per frame

	void Update()
	{
		switch(currState)
		{
		case electroState.switch_on:
			if(stateDelayTimer[(int)electroState.switch_on] < Time.time)
			{
				currState = electroState.switch_off;
				//switch 2 point collider on - off
				anim.SetBool("switch",false);
				// The deadline is now plus the stored duration. With swich_offTime=2 at
				// Time.time=10, the off state ends after 12.
				stateDelayTimer[(int)electroState.switch_off]+=Time.time;
				point1.GetComponent<BoxCollider2D>().enabled=false;
				point2.GetComponent<BoxCollider2D>().enabled=false;
				stateDelayTimer[(int)electroState.switch_on] = swich_onTime;
			}
			break;
		case electroState.switch_off:
			if(stateDelayTimer[(int)electroState.switch_off] < Time.time)
			{
				currState = electroState.blinking;
				//play animation switch on
				anim.SetBool("switch",true);
				anim.SetBool("blinking",true);
				stateDelayTimer[(int)electroState.blinking]+=Time.time;
				// Resetting to the bare duration here keeps the next += from stacking deadlines.
				stateDelayTimer[(int)electroState.switch_off] = swich_offTime;
			}
			break;
		case electroState.blinking:
			if(stateDelayTimer[(int)electroState.blinking] < Time.time)
			{
				currState = electroState.switch_on;
				//switch 2 point collider on - off
				anim.SetBool("blinking",false);
				// Blinking adds no collider change, so the points stay disabled from switch_off
				// until this step enables them.
				stateDelayTimer[(int)electroState.switch_on]+=Time.time;
				point1.GetComponent<BoxCollider2D>().enabled=true;
				point2.GetComponent<BoxCollider2D>().enabled=true;
				stateDelayTimer[(int)electroState.blinking] = blinkingTime;
			}
			break;
		}
	}
}
