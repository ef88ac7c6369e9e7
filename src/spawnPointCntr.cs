/*
 * Deactivates entering DinamicObjects unless SinglentonThings.Instance.angryEneies is true.
 */
using UnityEngine;

public class spawnPointCntr : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "DinamicObjects" && !SinglentonThings.Instance.angryEneies)
		{
			col.gameObject.SetActive(false);
		}
	}
}
