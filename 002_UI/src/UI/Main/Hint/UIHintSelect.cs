/*
 * Builds a list of hint buttons. Setup clears the existing children under _hintItemParent, creates
 * one _hintItemPrefab per hint, and passes each button's click on as OnSelect with that hint.
 * Unlocked hints get a thumbnail sprite loaded from Resources and kept in the static Cache. That
 * cache is shared across instances and separate from the hint content's cache. Locked hints keep
 * the prefab's own image. Open and Close switch the active state, and the close button is passed
 * on as OnClose.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Main.Hint
{
    /// <summary>
    /// ヒント選択
    /// </summary>
    public class UIHintSelect : MonoBehaviour
    {
        #region Serialize Field
        
        /// <summary>
        /// 閉じるボタン
        /// </summary>
        [SerializeField]
        private Button _closeButton;
        
        /// <summary>
        /// ヒントタイトル
        /// </summary>
        [SerializeField]
        private TextMeshProUGUI _title;
        
        /// <summary>
        /// ヒント親オブジェクト
        /// </summary>
        [SerializeField]
        private Transform _hintItemParent;
        
        /// <summary>
        /// ヒントプレハブ
        /// </summary>
        [SerializeField]
        private ImageButton _hintItemPrefab;
        
        #region Cache

        /// <summary>
        /// キャッシュ
        /// </summary>
        public static Dictionary<string, Sprite> Cache = new();

        #endregion
        
        #endregion

        #region Public
        
        /// <summary>
        /// 閉じるボタン押下時
        /// </summary>
        public event Action OnClose;
            
        /// <summary>
        /// ヒントプレハブを押下した時に呼び出す
        /// </summary>
        public event Action<GDEHintData> OnSelect;

        #endregion

        #region Private
        
        /// <summary>
        /// Unity Event 初期化時
        /// </summary>
        private void Start()
        {
            // The title is set in Start, so it only appears once the object has been active for
            // the first time.
            this._title.SetText(TextStringHelper.Get("reward_table_view"));
            //閉じるボタン押下時
            this._closeButton.onClick.AddListener(() => { OnClose?.Invoke(); });
        }

        #endregion
        
        #region Setup

        /// <summary>
        /// セットアップ
        /// </summary>
        public void Setup(List<GDEHintData> hints)
        {
            //既に存在する子オブジェクトを先に消しておく
            List<Transform> childs = new List<Transform>(this._hintItemParent.childCount);
            // The children are copied into a list first, because destroying them while walking the
            // transform would change the collection being walked.
            foreach (Transform child in this._hintItemParent) 
            {
                childs.Add(child);
            }
            foreach (Transform child in childs) 
            {
                // DestroyImmediate removes the old items now rather than at the end of the frame,
                // so they are no longer under the parent when the new items are added.
                DestroyImmediate(child.gameObject);
            }
            
            foreach (var hint in hints)
            {
                var button = Instantiate(this._hintItemPrefab, this._hintItemParent);
                // The lambda captures this iteration's hint, so each button reports its own hint.
                // An empty list leaves the parent with no children.
                button.OnClick += () => { this.OnSelect?.Invoke(hint); };
                if (hint.IsUnlock)
                {
                    Sprite sprite = null;
                    // For a key "abc" the path and cache key are "Sprites/Hints/abc_thumbnail".
                    string path = "Sprites/Hints/" + hint.Key + "_thumbnail";
                    if (!Cache.TryGetValue(path,out sprite)) {
                        // A missing thumbnail makes Resources.Load return null, and that null is
                        // cached, so the lookup is not repeated.
                        sprite = Cache[path] = Resources.Load<Sprite>(path);
                    }
                    button.Image.sprite = sprite;
                }
            }
            //親のGameObjectが非アクティブの状態から、
            //アクティブになった際にスクロールViewが画面中央になってしまうので一度Canvasの更新を走らせる
            Canvas.ForceUpdateCanvases();
        }
        #endregion
    
        /// <summary>
        /// 開く
        /// </summary>
        public void Open()
        {
            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        public void Close()
        {
            this.gameObject.SetActive(false);
        }
    }
}
