/*
 * Pushable box. After every physics step it clamps its position into the rectangle set by the min
 * and max fields. It plays a dragging sound while the hero or a DinamicObjects body pushes it and
 * the hero is moving, and stops the sound when any contact ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class boxController : MonoBehaviour
{
    RepeatButton repeatButton;
    public float clampMaxValue_x;
    public float clampMaxValue_y;
    public float clampMinValue_x;
    public float clampMinValue_y;

    public FloatingPlayer2dController hero;
    public AudioClip boxdraggingSound;

    // Use this for initialization
    void Start()
    {


        hero = GameObject.FindGameObjectWithTag("Hero").GetComponent<FloatingPlayer2dController>();
    }

    void FixedUpdate()
    {
        // Overrides where physics moved the box: at x 12 with clampMaxValue_x 10, it is put back
        // to 10. Assigning a Vector2 also sets z to 0.
        transform.position = new Vector2(Mathf.Clamp(transform.position.x, clampMinValue_x, clampMaxValue_x), Mathf.Clamp(transform.position.y, clampMinValue_y, clampMaxValue_y));
    }



    void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "Hero" || col.gameObject.tag == "DinamicObjects")
            if (!GetComponent<AudioSource>().isPlaying && hero.heroIsMoving)
            {
                // The isPlaying check above stops the clip from restarting on every frame of
                // contact.
                GetComponent<AudioSource>().PlayOneShot(boxdraggingSound);
            }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        // Any contact ending, not only the hero's, stops the dragging sound.
        if (GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}
