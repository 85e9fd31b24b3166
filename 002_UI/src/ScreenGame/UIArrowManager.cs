/*
 * Wraps each arrow Button so that a click reports the arrow's configured ArrowType. A manager
 * gathers the arrows and re-raises those clicks as one OnArrow event. The manager shows only the
 * arrows whose type the screen data has a move parameter for, and it can hide the whole group or
 * toggle all arrows' interactivity at once.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;


namespace ScreenGame
{
    [RequireComponent(typeof(Button))]
    public class UIArrow : MonoBehaviour
    {
        [SerializeField]
        private ArrowType _arrowType;

        public ArrowType ArrowType => _arrowType;

        Button _button;
        
        public event Action<ArrowType> OnClick;

        private void Awake()
        {
            // RequireComponent guarantees a Button here, and SetInteractable relies on this
            // reference being filled in Awake.
            _button = GetComponent<Button>();
            _button.onClick.AddListener(() =>
            {
                OnClick?.Invoke(_arrowType);
            });
        }

        public void SetVisible(bool visible)
        {
            gameObject.SetActive(visible);
        }

        public void SetInteractable(bool interactable)
        {
            _button.interactable = interactable;
        }
    }
    
    public class UIArrowManager : MonoBehaviour
    {
        [SerializeField]
        private Transform _arrowParent;

        [SerializeField]
        private List<UIArrow> _arrows;
        
        public event Action<ArrowType> OnArrow;

        private void Start()
        {
            foreach (var uiArrow in _arrows)
            {
                // Subscribed once in Start, so only arrows already in _arrows at that point are
                // forwarded to OnArrow.
                uiArrow.OnClick += (value) =>
                {
                    OnArrow?.Invoke(value);
                };
            }
        }

        public void SetVisible(GDEScreenData data)
        {
            foreach (var uiArrow in _arrows)
            {
                // Each arrow is shown or hidden on its own, so a screen can offer any subset of
                // directions.
                uiArrow.SetVisible(data.HasMoveParameter(uiArrow.ArrowType));
            }
        }

        public void SetActive(bool isActive)
        {
            _arrowParent.gameObject.SetActive(isActive);
        }

        public void SetInteractable(bool interactable)
        {
            foreach (var uiArrow in _arrows)
            {
                uiArrow.SetInteractable(interactable);
            }
        }
    }
}
