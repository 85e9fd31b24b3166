/*
 * Switches lists of GameObjects on and off when a pointer is pressed and released. On press it
 * activates _downActiveTargets and then deactivates _downInActiveTargets; on release it does the
 * same with the two up lists. Deactivation runs second in each handler, so an object placed in
 * both lists of one event ends up inactive. No state is kept between the press and the release.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Animation
{
    /// <summary>
    /// UIをポインダウンした時にアクティブ切り替えを行うクラス
    /// </summary>
    public class UIPointerDownActive : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        
        [SerializeField]
        private List<GameObject> _downActiveTargets; //Activeにする対象
        [SerializeField]
        private List<GameObject> _downInActiveTargets;  //非Activeにする対象
        [SerializeField]
        private List<GameObject> _upActiveTargets;  //Activeにする対象
        [SerializeField]
        private List<GameObject> _upInActiveTargets;//非Activeにする対象
        public void OnPointerDown(PointerEventData eventData)
        {
            //Activeにする対象
            foreach(var target in _downActiveTargets)
            {
                target.SetActive(true);
            }

            //非Activeにする対象
            foreach(var target in _downInActiveTargets)
            {
                target.SetActive(false);
            }
        }
        
        public void OnPointerUp(PointerEventData eventData)
        {
            //Activeにする対象
            foreach(var target in _upActiveTargets)
            {
                target.SetActive(true);
            }

            //非Activeにする対象
            foreach(var target in _upInActiveTargets)
            {
                target.SetActive(false);
            }
        }
    }
}
