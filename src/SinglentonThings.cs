/*
 * Holds shared world flags in one instance. Awake destroys the GameObject of any later copy, so
 * Instance stays the first one.
 */
using UnityEngine;

public class SinglentonThings : MonoBehaviour {
	public bool TvOn;
	public bool ElectricityOn;
	public bool batteryOn = true;
	public bool angryEneies;
	public bool EnemyTvReact = true;
	public static SinglentonThings Instance{get;private set;}
	
	// Use this for initialization
	void Awake () 
	{
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
		} 
		else {
			Instance = this;
		}
	}
}
