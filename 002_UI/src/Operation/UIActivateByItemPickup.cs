/*
 * Shows its object once item _itemId is marked as picked, or until then when _reverse is set; the
 * saved data is re-read on Start and on each Initialize.
 */
using GameDataEditor;
using UnityEngine;

namespace Operation
{
    public class UIActivateByItemPickup : MonoBehaviour, IInitializable
    {
        [SerializeField] private int _itemId;
        [SerializeField] private bool _reverse;

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            var picked = new GDEItemData(_itemId.ToString()).IsPicked;
            if(_reverse)
                gameObject.SetActive(!picked);
            else
                gameObject.SetActive(picked);
        }
    }
}
