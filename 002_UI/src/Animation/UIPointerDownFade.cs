/*
 * Shows every Graphic under this object only while the object is pressed. Alpha is set to 0 in
 * Awake, to 1 on pointer down and back to 0 on pointer up, with no tween in between. Each of the
 * two events also plays its single named sound and then each name in its list.
 */
using System.Collections.Generic;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Animation
{
    /// <summary>
    /// UIをポインダウンした時にフェード処理を行う
    /// </summary>
    public class UIPointerDownFade : MonoBehaviour
        , IPointerDownHandler
        , IPointerUpHandler
    {
        [SerializeField]
        private string _downSeAssetName; //PointerDown時に鳴らすサウンド
        [SerializeField]
        private string _upSeAssetName; //PointerUP時に鳴らすサウンド
        [SerializeField]
        private List<string> _downSeAssetNames; //PointerDown時に鳴らすサウンド
        [SerializeField]
        private List<string> _upSeAssetNames; //PointerUP時に鳴らすサウンド

        private Graphic[] _graphics; //GraphicにFade処理を行う

        private void Awake()
        {
            // The graphics are collected once, so graphics added later, or inactive during Awake,
            // are not affected by SetAlpha.
            _graphics = GetComponentsInChildren<Graphic>();
            
            SetAlpha(0.0f);

        }

        public void OnPointerDown(PointerEventData eventData)
        {
            SoundManager.I.Se.Play(_downSeAssetName);

            foreach (var asset in _downSeAssetNames)
            {
                SoundManager.I.Se.Play(asset);
            }

            SetAlpha(1.0f);

        }
        public void OnPointerUp(PointerEventData eventData)
        {
            SoundManager.I.Se.Play(_upSeAssetName);
            
            foreach (var asset in _upSeAssetNames)
            {
                SoundManager.I.Se.Play(asset);
            }
            SetAlpha(0.0f);
        }

        private void SetAlpha(float alpha)
        {
            foreach (var graphic in _graphics)
            {
                // Only alpha is replaced; the graphic's RGB values stay as configured.
                var color = graphic.color;
                color.a = alpha;
                graphic.color = color;
            }
        }
    }
}
