/*
 * Keeps sprite draw order in step with height. Each frame the list is sorted from highest to
 * lowest y, and each object's SpriteRenderer gets its list index plus 2 as sortingOrder, so lower
 * objects draw over higher ones.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class OrderPresentControl : MonoBehaviour {
    public SpriteRenderer render;
	public List<GameObject> gameObjects = new List<GameObject>();

	// Use this for initialization
	void	Start () 
	{

	}
	
	// Update is called once per frame
	void	Update () 
	{
		if (gameObjects.Count != 0){
			gameObjects.Sort(CompareGameObjects);
		}
		for (int i = 0; i < gameObjects.Count; i++) 
		{
			GameObject element = gameObjects [i];

			// A Box at the same y as the Box just before it is skipped and keeps whatever
			// sortingOrder it already had.
			if (i != 0 && element.tag == "Box") {
				if (element.tag == "Box" && gameObjects [i - 1].tag == "Box") {
					if (element.transform.position.y == gameObjects [i - 1].transform.position.y) {
						continue;
					}
				}
			}
			render = element.GetComponent<SpriteRenderer>();
			render.sortingOrder = i+2;
		}
	}

	/// <summary>
	/// Returns 1 when go1 is lower, so Sort puts the higher y first. Equal heights return 0, and
	/// List.Sort does not keep ties in a fixed order.
	/// </summary>
	private static int CompareGameObjects(GameObject go1, GameObject go2)
	{
		if (go1.transform.position.y < go2.transform.position.y)
			return 1;
		else if (go1.transform.position.y > go2.transform.position.y)
			return -1;
			
		else
			return 0;
    }

}
