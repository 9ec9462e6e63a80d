/*
 * Stand-in for the game engine's UI and its events (UnityEngine.UI: Button, Image, Slider, Text,
 * CanvasScaler; UnityEngine.Events: UnityAction, UnityEvent; UnityEngine.EventSystems: the drag
 * handlers and PointerEventData). No UI is drawn; the player presses buttons and drags objects.
 */
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class Image : Behaviour
    {
        public Sprite sprite;
    }

    public sealed class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();

        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }

    public sealed class Slider : Behaviour
    {
        private float m_Value;

        /// <summary>Held between 0 and 1.</summary>
        public float value
        {
            get { return m_Value; }
            set { m_Value = Mathf.Clamp(value, 0f, 1f); }
        }
    }

    public sealed class Text : Behaviour
    {
        public string text = "";
    }

    public sealed class CanvasScaler : Behaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
