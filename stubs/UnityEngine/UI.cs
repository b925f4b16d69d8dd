// Stands in for the Unity engine (part): UI components (UnityEngine.UI), UnityEvent (UnityEngine.Events)
// and the pointer-click interface of the event system (UnityEngine.EventSystems).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        // Sizes the image to its sprite's pixels (nothing is drawn here, so it does nothing).
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Outline : MonoBehaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
    }

    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled) onClick.Invoke();
        }
    }
}
