/*
 * Electrified trigger zone that reacts by tag. Objects tagged DinamicObjects get EnemyDestroy and
 * are shifted sideways away from it, and Hero objects get DestroyedByShock. Box objects hear the
 * shock sound and are pushed offsetX away on entry and on each stay step. mainElectroCntr turns
 * this object's BoxCollider2D on and off, which decides when these callbacks can fire.
 */
using UnityEngine;

public class electroContr : MonoBehaviour {

	public AudioClip shock;

	public bool working
	{
		get;
		set;
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "DinamicObjects")
		{
			col.gameObject.SendMessage("EnemyDestroy");

			//push enemy away from the electro point
			if(transform.position.x < col.gameObject.transform.position.x)  
				col.gameObject.transform.position = new Vector3(col.gameObject.transform.position.x+0.7f,col.gameObject.transform.position.y,col.gameObject.transform.position.z);
			// The right-side test runs first and only increases x, so at most one shift applies.
			// Equal x counts as the left side. With the point at x=5, an enemy at 6 ends at 6.7
			// and one at 5 ends at 3.8.
			if(transform.position.x >= col.gameObject.transform.position.x)
				col.gameObject.transform.position = new Vector3(col.gameObject.transform.position.x-1.2f,col.gameObject.transform.position.y,col.gameObject.transform.position.z);
		}

		if(col.gameObject.tag == "Hero")
		{
			col.gameObject.SendMessage("DestroyedByShock");
		}
		if(col.gameObject.tag == "Box")
		{
			// Boxes are pushed offsetX away from the point with a sound, on entry and again every
			// physics step they stay inside, where a new sound waits for the last one to end.
			GetComponent<AudioSource>().PlayOneShot(shock);
			if(transform.position.x < col.gameObject.transform.position.x)  
				col.gameObject.transform.position = new Vector3(col.gameObject.transform.position.x+offsetX,col.gameObject.transform.position.y,col.gameObject.transform.position.z);
			// Both box tests are strict, so a box exactly at the point's x is not moved.
			if(transform.position.x > col.gameObject.transform.position.x) 
				col.gameObject.transform.position = new Vector3(col.gameObject.transform.position.x-offsetX,col.gameObject.transform.position.y,col.gameObject.transform.position.z);
		}
	}

	private void OnTriggerStay2D(Collider2D col)
	{
		if(col.gameObject.tag == "Box")
		{
			if(!GetComponent<AudioSource>().isPlaying)
				GetComponent<AudioSource>().PlayOneShot(shock);
			if(transform.position.x < col.gameObject.transform.position.x)  
				col.gameObject.transform.position = new Vector3(col.gameObject.transform.position.x+offsetX,col.gameObject.transform.position.y,col.gameObject.transform.position.z);
			if(transform.position.x > col.gameObject.transform.position.x) 
				col.gameObject.transform.position = new Vector3(col.gameObject.transform.position.x-offsetX,col.gameObject.transform.position.y,col.gameObject.transform.position.z);
		}
	}

	private void OnTriggerExit2D(Collider2D col)
	{
	}

	/// <summary>
	/// World-unit distance a box is shifted per push.
	/// </summary>
	public float offsetX = 1f;
	void Awake()
	{
		working = true;
	}
}
