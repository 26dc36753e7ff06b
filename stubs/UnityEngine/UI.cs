// Stand-in for Unity's UI (UnityEngine.UI, CanvasGroup) and event system (UnityEngine.EventSystems): plain
// components holding the values the scripts read and set; nothing is drawn.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// The minimum is fixed at 0 in this stub, unlike Unity's Slider, which has a settable
        /// minValue and clamps to it.
        /// </summary>
        float current, max = 1;
        public float maxValue { get => max; set { max = value; this.value = current; } }
        public float value { get => current; set => current = Math.Max(0, Math.Min(value, max)); }
    }

    // One scroll value; a drag moves it by the pointer's travel over the content's scrollable width.
    public class ScrollRect : Behaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content { get; set; }
        public float horizontalNormalizedPosition { get; set; }
        /// <summary>
        /// Vertical position always reads 0 here, and a set keeps only x, unlike Unity, which
        /// tracks both axes.
        /// </summary>
        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, 0);
            set => horizontalNormalizedPosition = value.x;
        }

        public void OnBeginDrag(PointerEventData eventData) { }
        public void OnEndDrag(PointerEventData eventData) { }
        public void OnDrag(PointerEventData eventData)
        {
            float width = content.sizeDelta.x - ((RectTransform)transform).sizeDelta.x;
            horizontalNormalizedPosition = Math.Clamp(horizontalNormalizedPosition - eventData.delta.x / width, 0, 1);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class PointerEventData
    {
        public RaycastResult pointerCurrentRaycast { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
}
