/*
 * On click, picks a screen state from a screen's flag and the equipped item. If the flag is
 * already set, it goes to _flagOnState. If not, and the equipped item is in _flagChangeItemIds, it
 * consumes that item, sets and saves the flag, and also goes to _flagOnState. Otherwise it goes to
 * _flagOffState. Each branch plays its own sound before the state parameter is sent.
 */
using System;
using System.Linq;
using App;
using GameDataEditor;
using ScreenGame;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace Trigger
{
    public class UIItemFlagBaseStateChangeTrigger : UIButtonTrigger
    {
        [SerializeField]
        private int _screenId;
        [SerializeField]
        private string _flag = "";
        
        [SerializeField]
        private int _flagOnState;
        [SerializeField]
        private string _flagOnSe;

        [SerializeField]
        private int _flagOffState;
        [SerializeField]
        private string _flagOffSe;

        [SerializeField]
        private int[] _flagChangeItemIds = new int[0];
        [SerializeField]
        private string _flagChangeSe;
        [SerializeField]
        private bool _forceCloseItemListWhenConsumeItem = true;

        protected override void Trigger()
        {
            GDEScreenData screenData;
            // 0 stands for the enclosing UIScreen; any other value loads the screen data with that
            // id.
            if (_screenId == 0)
            {
                screenData = GetComponentInParent<UIScreen>().Data;
            }
            else
            {
                screenData = new GDEScreenData(_screenId.ToString());
            }
            
            var attribute = DataHelper.GetAttribute(screenData);
            var param = new ParamScreenStateId();
            
            // An already set flag is checked before the item, so the item is consumed only while
            // the flag is still unset.
            if (attribute.ContainsKey(_flag))
            {
                param.ScreenStateId = _flagOnState;
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(_flagOnSe);
            }
            else if (_flagChangeItemIds.Contains(Main.MainController.EquipItemId))
            {
                // Built from the equipped id, so the consume event gets that item's data.
                var itemData = new GDEItemData(Main.MainController.EquipItemId.ToString());
                GlobalEvent.Invoke(Main.MainEvent.GlobalConsumeItem, itemData);
				
                // Stored with an empty value, because only the key's presence marks the flag as
                // set.
                DataHelper.SetAttribute(screenData, _flag, "");
                GameDataEditor.GDEDataManager.Save();
				
                param.ScreenStateId = _flagOnState;
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(_flagChangeSe);

                // On by default, so the item list closes after an item is consumed.
                if (_forceCloseItemListWhenConsumeItem)
                {
                    GlobalEvent.Invoke(Main.MainEvent.GlobalCloseItemList);
                }
            }
            else
            {
                param.ScreenStateId = _flagOffState;
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(_flagOffSe);
            }
            Receiver.Trigger(param);
        }
    }
}
