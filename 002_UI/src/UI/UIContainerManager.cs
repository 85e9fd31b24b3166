/*
 * Singleton that instantiates UIContainer prefabs loaded from Resources under one of six parent
 * transforms chosen by depth. It can then move the new object to the first or last place among its
 * siblings. The generic overload only casts the result, so the prefab's root component must be of
 * the requested type.
 */
using System;
using Garrotra.Logics;
using UnityEngine;	

namespace UI
{
    /// <summary>
    /// プレハブを生成して画面に配置する
    /// </summary>
    public class UIContainerManager : SingletonMonoBehaviour<UIContainerManager>
    {
        [SerializeField] private Transform _mainTransform;
        [SerializeField] private Transform _popup1;
        [SerializeField] private Transform _popup2;
        [SerializeField] private Transform _popup3;
        [SerializeField] private Transform _popup4;
        [SerializeField] private Transform _popup5;

        public UIContainer Create(string path, UIDepth uiDepth, InsertType insertType = InsertType.Default)
        {
            // If no UIContainer prefab is at the path, Resources.Load returns null and Instantiate
            // throws.
            var uiContainer = Instantiate(Resources.Load<UIContainer>(path), GetDepthTransform(uiDepth));

            // Default leaves the position Instantiate gives, which is last under the parent.
            switch (insertType)
            {
                case InsertType.FirstSibling:
                    uiContainer.transform.SetAsFirstSibling();
                    break;
                case InsertType.LastSibling:
                    uiContainer.transform.SetAsLastSibling();
                    break;
            }

            return uiContainer;
        }

        public T Create<T>(string path, UIDepth uiDepth, InsertType insertType = InsertType.Default) where T : UIContainer
        {
            // A prefab whose container is of another type makes this cast throw
            // InvalidCastException.
            return (T)Create(path, uiDepth, insertType);
        }

        private Transform GetDepthTransform(UIDepth uiDepth)
        {
            // Unknown depths throw, so each new UIDepth value needs its own transform here.
            return uiDepth switch
            {
                UIDepth.Main => _mainTransform,
                UIDepth.Popup1 => _popup1,
                UIDepth.Popup2 => _popup2,
                UIDepth.Popup3 => _popup3,
                UIDepth.Popup4 => _popup4,
                UIDepth.Popup5 => _popup5,
                _ => throw new NotImplementedException($"未実装 uiDepth={uiDepth}")
            };
        }
    }
}
