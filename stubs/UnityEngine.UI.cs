// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems), with only
// the members that src/ calls. Nothing is drawn: texts keep their strings, images their colour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A UI element's transform; its position is the screen position in pixels.</summary>
    public class RectTransform : Component
    {
        public Vector3 position { get => transform.position; set => transform.position = value; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }
    public class Text : Graphic
    {
        public string text = "";
    }
    public class Image : Graphic
    {
        public Sprite sprite;
    }
    public class Slider : MonoBehaviour
    {
        public float value;
    }
    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action a) => listeners.Add(a);
            public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
        }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
