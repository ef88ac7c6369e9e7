/*
 * Locked exit door. When the hero enters the trigger, it does one of three things: without the key
 * it shows a locked message and spawns a marker; with the key it opens and advances the level;
 * while enemies are angry it refuses with a comment. Trigger handlers only set showText, and
 * Update turns that flag into the DoorClosedText label every frame. Opening raises the shared
 * level, and one second later Load saves and switches to the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorDialogController : MonoBehaviour
{
    public Text UIText;
    public Text UITextComment;
    public GameObject pointPrefab;
    public Transform wherePoint;
    Animator anim;
    public string Text;
    public bool showText;
    public bool doorClosed = true;
    public FloatingPlayer2dController heroCotroller;
    public AudioClip doorIsClosed;
    public AudioClip doorIsOpening;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        // Replaces any UIText set in the Inspector with the Text on the object named
        // DoorClosedText. If no such object exists, Start throws.
        UIText = GameObject.Find("DoorClosedText").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // The label is rewritten every frame, so it shows while showText is true and is blanked as
        // soon as it turns false.
        if (showText)
            UIText.text = "Закрыто! Нужен ключ.";
        else
        {
            UIText.text = string.Empty;
        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {

        // The three checks are mutually exclusive on hasKey and angryEneies, so at most one branch
        // runs for the hero; the key opens the door only once.
        if (col.tag == "Hero" && !heroCotroller.hasKey && !SinglentonThings.Instance.angryEneies)
        {

            GetComponent<AudioSource>().PlayOneShot(doorIsClosed);
            showText = true;
            // A new marker is instantiated on each keyless entry, so entering several times spawns
            // several markers.
            ShowPoint();
        }
        if (col.tag == "Hero" && heroCotroller.hasKey && !SinglentonThings.Instance.angryEneies && doorClosed)
        {
            // doorClosed is cleared first so that a second entry during the one-second delay
            // cannot raise the level again.
            doorClosed = false;
            showText = false;
            GetComponent<AudioSource>().PlayOneShot(doorIsOpening);
            anim.SetBool("close", false);
            // The level is already raised by the time Load calls SaveLoad.Save.
            MySinglentonManager.Instance.level++;
            Invoke("Load", 1);
        }
        if (col.tag == "Hero" && SinglentonThings.Instance.angryEneies)
        {
            GetComponent<AudioSource>().PlayOneShot(doorIsClosed);
            // Moves the comment label onto the door. OnTriggerExit2D hides it again.
            UITextComment.transform.position = transform.position;
            UITextComment.text = "Не получится! Не успею открыть!";
            UITextComment.enabled = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        // Runs for any collider that leaves, not only the hero.
        showText = false;
        UITextComment.enabled = false;
    }

    void ShowPoint()
    {
        Instantiate(pointPrefab, wherePoint.position, wherePoint.rotation);
    }

    void Load()
    {
        SaveLoad.Save();
        Application.LoadLevel("loading");
    }
}
