// Stand-in for UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems: the UI components keep
// their state (texts, colours, sprites, interactable) for the console front end, which plays the touch
// (FrontEnd.cs). Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        /// <summary>
        /// Unity's UnityEvent.Invoke is public; in this stub it is internal.
        /// </summary>
        internal void Invoke()
        {
            foreach (var listener in listeners.ToArray()) listener();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData { }

    public class BaseEventData : AbstractEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 delta { get; set; }
    }

    public interface IEventSystemHandler { }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Start() { }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class VertexHelper
    {
        public void Clear() { }
    }

    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color _color = new Color(1, 1, 1, 1);

        public virtual Color color { get => _color; set => _color = value; }

        public RectTransform rectTransform => transform as RectTransform;

        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            var target = color;
            target.a = alpha;
            CrossFadeColor(target, duration, ignoreTimeScale, true, false);
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) =>
            CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);

        /// <summary>Moves the colour towards the target over the duration, frame by frame.</summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            var from = color;
            var to = new Color(useRGB ? targetColor.r : from.r, useRGB ? targetColor.g : from.g, useRGB ? targetColor.b : from.b, useAlpha ? targetColor.a : from.a);
            // Unity's cross-fade tweens the CanvasRenderer colour and leaves Graphic.color as it
            // was; this stub rewrites color itself on each frame hook, and it never reads
            // ignoreTimeScale.
            float start = Engine.time;
            Action hook = null;
            hook = () =>
            {
                float t = duration <= 0 ? 1 : Math.Min(1, (Engine.time - start) / duration);
                if (!destroyed) color = new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
                if (t >= 1 || destroyed) Engine.frameHooks.Remove(hook);
            };
            Engine.frameHooks.Add(hook);
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite _sprite;

        public Sprite sprite { get => _sprite; set => _sprite = value; }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] private string _text = "";

        public virtual string text { get => _text; set => _text = value; }
    }

    public class RectMask2D : UIBehaviour { }

    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool _interactable = true;
        [SerializeField] private Image _image;

        public bool interactable { get => _interactable; set => _interactable = value; }

        /// <summary>
        /// In Unity the getter returns targetGraphic as Image; this stub keeps its own field and
        /// falls back to GetComponent&lt;Image&gt;() when that field is unset.
        /// </summary>
        public Image image { get => _image != null ? _image : GetComponent<Image>(); set => _image = value; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEngine.Events.UnityEvent { }

        private ButtonClickedEvent _onClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get => _onClick; set => _onClick = value; }
    }
}
