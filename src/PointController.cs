/*
 * Destroys its own GameObject lifeTime seconds after Start, one second by default.
 */
using UnityEngine;

public class PointController : MonoBehaviour {
	public float lifeTime = 1f;
	// Use this for initialization
	void Start () 
	{
		Invoke("DestroyMe", lifeTime);
	}
	
	void DestroyMe () 
	{
		Destroy(gameObject);
	}
}
