// A plain stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems):
// plain holders of the values the game's scripts set and read. Nothing is drawn or laid out; the
// event system's raycast answers with the objects the host has put under the pointer.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void RemoveListener(Action call) => listeners.Remove(call);

            public void Invoke()
            {
                foreach (var call in listeners.ToArray())
                    call();
            }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : MonoBehaviour
    {
        public enum MovementType
        {
            Unrestricted,
            Elastic
        }

        public bool horizontal = true;
        public bool vertical = true;
        public RectTransform content;
        public MovementType movementType = MovementType.Elastic;
        public bool inertia = true;
        public float decelerationRate = 0.135f;
    }

    [RequireComponent(typeof(RectTransform))]
    public class Mask : MonoBehaviour
    {
    }

    public class ContentSizeFitter : MonoBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize
        }

        public FitMode verticalFit;
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public TextAnchor childAlignment;
    }

    /// <summary>
    /// Canvas lives in UnityEngine.UI in this stub, whereas Unity declares it as
    /// UnityEngine.Canvas.
    /// </summary>
    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public Vector2 position;
        /// <summary>
        /// The event system argument is dropped in this stub, while Unity's event data keeps it.
        /// </summary>
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class EventSystem : MonoBehaviour
    {
        internal static readonly List<GameObject> underPointer = new List<GameObject>();
        public static EventSystem current { get; private set; }

        void OnEnable() => current = this;

        public void RaycastAll(PointerEventData eventDataPointer, List<RaycastResult> raycastResults)
        {
            foreach (var hit in underPointer)
                raycastResults.Add(new RaycastResult { gameObject = hit });
        }
    }
}
