/*
 * Button that picks up one item. On Start it hides itself if the saved item data says the item is
 * already picked. On click it hides itself, sends a global pickup event carrying the item data,
 * and has the parent screen re-run its operations' Initialize.
 */
using GameDataEditor;
using Main;
using ScreenGame;
using UnityEngine;
using UnityEngine.UI;

namespace Operation
{
    [RequireComponent(typeof(Button))]
    public class ItemPickupOperation : MonoBehaviour, IInitializable
    {
        protected UIScreen UIScreen { get; private set; }

        private void Start()
        {
            Initialize();
            GetComponent<Button>().onClick.AddListener(OnClick);
            UIScreen = GetComponentInParent<UIScreen>();
        }

        public void OnClick()
        {
            var itemData =  new GDEItemData(_itemId.ToString());
            // A click on an item already marked as picked does nothing, so no second pickup event
            // is sent.
            if (itemData.IsPicked)
            {
                return;
            }
            gameObject.SetActive(false);
            Garrotra.EasyEvent.GlobalEvent.Invoke(MainEvent.GlobalPickupItem, itemData);
            // UIScreen is set in Start, so this relies on Start having run before the first click.
            UIScreen.InitializeOperation();
        }

        public void Initialize()
        {
            var itemData =  new GDEItemData(_itemId.ToString());
            gameObject.SetActive(!itemData.IsPicked);
        }
        [SerializeField] private int _itemId;
    }
}
