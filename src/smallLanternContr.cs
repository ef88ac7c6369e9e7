/*
 * Each frame, shows green or red by the shared angry flag while switched on, gray while off.
 */
using UnityEngine;

public class smallLanternContr : MonoBehaviour {
	private SpriteRenderer rend;

	public Sprite green;
	public Sprite red;
	public Sprite gray;

	public bool switch_on = true;



	// Use this for initialization
	void Start () {
		rend = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(switch_on){
			if(!SinglentonThings.Instance.angryEneies && rend.sprite != green){rend.sprite = green;}
			if(SinglentonThings.Instance.angryEneies && rend.sprite != red){rend.sprite = red;}
		}else{
			rend.sprite = gray;
		}

		// The battery flag switches the lantern back on, and this class never sets switch_on to
		// false.
		if(SinglentonThings.Instance.batteryOn && !switch_on){
			switch_on = true;
		}
	}
}
