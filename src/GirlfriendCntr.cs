/*
 * Goal object: it loops its clip, and when the hero touches it, shows winCanvas and freezes the
 * game by setting Time.timeScale to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class GirlfriendCntr : MonoBehaviour
{
    public AudioClip clip;
    public Canvas winCanvas;
    // Use this for initialization
    void Start()
    {

        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero")
        {
            winCanvas.enabled = true;
            Time.timeScale = 0;
        }
    }
}
