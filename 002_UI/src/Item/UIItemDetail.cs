/*
 * Base component for an item detail view: Setup stores the item data and its container, then calls
 * the OnSetup hook so a subclass can build its display from both.
 */
using GameDataEditor;
using UI.ItemDetail;
using UnityEngine;

namespace Item
{
    public class UIItemDetail : MonoBehaviour
    {
        public GDEItemData Data { get; private set; }
        public UIItemDetailContainer Container { get; private set; }
        
        public void Setup(GDEItemData data , UIItemDetailContainer container)
        {
            Data = data;
            Container = container;
            OnSetup();
        }
        
        protected virtual void OnSetup() {}
    }
}
