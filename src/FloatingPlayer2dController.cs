using UnityEngine;

/// <summary>
/// The hero: moved by the messages that RepeatButton sends while a move button is held, and ended
/// by an electric shock.
/// </summary>
public class FloatingPlayer2dController : MonoBehaviour
{
    public float speed = 2f;
    public bool hasKey;
    public bool heroIsMoving;
    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void MoveTrue()
    {
        heroIsMoving = true;
    }

    void MoveFalse()
    {
        heroIsMoving = false;
    }

    void SetAnimTrue()
    {
        anim.SetBool("walk", true);
    }

    void SetAnimFalse()
    {
        anim.SetBool("walk", false);
    }

    void MoveLeft()
    {
        transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
    }

    void MoveRight()
    {
        transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
    }

    void MoveUp()
    {
        transform.position += new Vector3(0, speed * Time.deltaTime, 0);
    }

    void MoveDown()
    {
        transform.position += new Vector3(0, -speed * Time.deltaTime, 0);
    }

    // Sent by electroContr when the hero touches a live electric point.
    void DestroyedByShock()
    {
        MySinglentonManager.Instance.GameOver();
    }
}
