using UnityEngine;

/// <summary>
/// Sends each touch to the object whose collider lies under it: OnTouchDown when it begins,
/// OnTouchStay while it moves or rests, OnTouchUp when it ends and OnTouchExit when it is canceled.
/// </summary>
public class TouchInput : MonoBehaviour
{
    void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero);
            if (hit.collider == null)
                continue;
            GameObject recipient = hit.collider.gameObject;
            if (touch.phase == TouchPhase.Began)
                recipient.SendMessage("OnTouchDown", SendMessageOptions.DontRequireReceiver);
            if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                recipient.SendMessage("OnTouchStay", SendMessageOptions.DontRequireReceiver);
            if (touch.phase == TouchPhase.Ended)
                recipient.SendMessage("OnTouchUp", SendMessageOptions.DontRequireReceiver);
            if (touch.phase == TouchPhase.Canceled)
                recipient.SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
        }
    }
}
