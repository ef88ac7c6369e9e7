// Stand-in for the Unity engine's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems):
// the state that the scripts set and the pointer hooks that the EventSystem would call.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }

    public class Button : Selectable { }
}
