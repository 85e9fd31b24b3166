/*
 * Button that uses the equipped item on a screen. On click, if the screen lacks _flag and the
 * equipped item is in _flagChangeItemIds, it sends a global consume event, stores _flag as an
 * empty-valued attribute, saves, has the screen re-run its operations' Initialize and plays
 * _seAssetName.
 */
using GameDataEditor;
using Main;
using ScreenGame;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Operation
{
    public class UIItemConsume : MonoBehaviour
    {
        [SerializeField] private int _screenId;
        [SerializeField] private string _flag = "";
        [SerializeField] protected int[] _flagChangeItemIds = new int[0];

        [SerializeField] private string _seAssetName;

        protected GDEScreenData Screen { get; private set; }
        protected UIScreen UIScreen { get; private set; }
        
        // Start is called before the first frame update
        void Start()
        {
            UIScreen = GetComponentInParent<UIScreen>();
            
            if (_screenId == 0)
            {
                // A _screenId of 0 means the data of the screen this button sits in.
                Screen = UIScreen.Data;
            }
            else
            {
                Screen = new GDEScreenData(_screenId.ToString());
            }
            
            //アイテムを使用したら、ステートチェンジ処理が走る
            GetComponent<Button>().onClick.AddListener(() =>
            {
                Consume();
            });
        }

        /// <summary> アイテムを消費する </summary>
        protected virtual void Consume()
        {
            // そのスクリーンに、取得したアイテムがすでに指定アイテムで使用しているか
            if (!App.DataHelper.GetAttribute(Screen).ContainsKey(_flag) && _flagChangeItemIds.Contains(MainController.EquipItemId))
            {
                // 消耗リストにあったら消す
                var itemData = new GDEItemData(MainController.EquipItemId.ToString());
                // Sent before the flag is written, so event handlers still see the screen without
                // _flag.
                Garrotra.EasyEvent.GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, itemData);

                // フラグ変更
                App.DataHelper.SetAttribute(Screen, _flag, "");
                // The condition checks only that _flag exists as a key, so the empty value is
                // enough to block later clicks from consuming again.
                GDEDataManager.Save();

                //表示再設定
                UIScreen.InitializeOperation();

                // The sound plays only when an item was actually consumed.
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(_seAssetName, 0.4f);
            }
        }
    }
}
