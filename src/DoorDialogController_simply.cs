/*
 * Exit door without a key. It opens when the hero arrives while enemies are calm and
 * SinglentonThings reports the battery on. It then raises the shared level, and one second later
 * saves and loads the loading scene. Otherwise it plays the closed sound and shows a message at
 * the door in the CommentText label.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorDialogController_simply : MonoBehaviour
{
    public Text UIText;
    Animator anim;
    public FloatingPlayer2dController heroCotroller;
    public AudioClip doorIsClosed;
    public AudioClip doorIsOpening;
    public bool doorClosed = true;
    // Use this for initialization
    void Start ()
    {
        UIText = GameObject.Find("CommentText").GetComponent<Text>();
        anim = GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {

        // doorClosed guards this branch, so one door can raise the level at most once.
        if (col.tag == "Hero" && !SinglentonThings.Instance.angryEneies && SinglentonThings.Instance.batteryOn && doorClosed)
        {
            doorClosed = false;
            GetComponent<AudioSource>().PlayOneShot(doorIsOpening);
            anim.SetBool("close", false);
            MySinglentonManager.Instance.level++;
            Invoke("Load", 1);
        }
        if (col.tag == "Hero" && SinglentonThings.Instance.angryEneies)
        {
            GetComponent<AudioSource>().PlayOneShot(doorIsClosed);
            UIText.transform.position = transform.position;
            UIText.text = "Не получиться! Дерь заблокирована!";
            UIText.enabled = true;
        }
        // This branch and the angry-enemies branch can both run on the same entry. When they do,
        // this message overwrites the earlier one.
        if (col.tag == "Hero" && !SinglentonThings.Instance.batteryOn)
        {
            GetComponent<AudioSource>().PlayOneShot(doorIsClosed);
            UIText.transform.position = transform.position;
            UIText.text = "Нет питания! Нужно подключить аккумулятор!";
            UIText.enabled = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        // Hides the label when any collider leaves, including colliders other than the hero.
        UIText.enabled = false;
    }

    void Load()
    {
        SaveLoad.Save();
        Application.LoadLevel("loading");
    }
}
