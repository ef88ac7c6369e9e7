using UnityEngine;

/// <summary>
/// Checks whether objects entering its 2D trigger carry the DinamicObjects tag.
/// </summary>
public class limControl : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D col) {
		if (col.tag == "DinamicObjects") {
		}
	}
}
