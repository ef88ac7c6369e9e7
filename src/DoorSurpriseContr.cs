/*
 * Door that releases hidden enemies. It loops an idle sound until the hero first enters its
 * trigger. It then plays the opening sound and animation. After 0.4 s, every object in enemy is
 * activated, sent Attacks, and has its vision cone mesh hidden.
 */
using UnityEngine;

public class DoorSurpriseContr : MonoBehaviour
{
    public AudioClip door_idle;
    public AudioClip door_open;
    AudioSource audioSource;
    Animator anim;
    public bool open = false;
    public GameObject[] enemy;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = door_idle;
        anim = GetComponent<Animator>();
        audioSource.loop = true;
        audioSource.Play();
    }
    void Update()
    {
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Hero" && !open)
        {
            audioSource.Stop();
            audioSource.PlayOneShot(door_open);
            // open makes later entries do nothing, so the reveal happens only once.
            open = true;
            anim.SetBool("open", true);
            Invoke("SetEnemyActive", 0.4f);
        }

    }

    void SetEnemyActive()
    {
        foreach (var en in enemy)
        {
             en.SetActive(true);
             en.SendMessage("Attacks");
             en.GetComponentInChildren<LookZoneContr>().HideMesh();
        }
    }
}
