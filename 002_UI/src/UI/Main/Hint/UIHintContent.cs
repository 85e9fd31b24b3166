/*
 * Shows one hint. Setup fills the title text and the hint image for a given hint, and Open and
 * Close switch the object's active state. The three buttons are passed on as the OnClose, OnBack
 * and OnGetAnswerButton events for the owning screen to handle. Sprites are loaded from Resources
 * through a path built from the hint key and kept in the static Cache. That cache is shared by all
 * instances for the life of the app, so each path is loaded at most once.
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
    /// ヒントコンテンツ
    /// </summary>
    public class UIHintContent : MonoBehaviour
    {
        #region Serialize Field

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        [SerializeField]
        private Button _closeButton;
        
        /// <summary>
        /// 戻るボタン
        /// </summary>
        [SerializeField]
        private Button _backButton;
        
        /// <summary>
        /// 回答ボタン
        /// </summary>
        [SerializeField]
        private Button _getAnswerButton;
        
        /// <summary>
        /// タイトル文字
        /// </summary>
        [SerializeField]
        private TextMeshProUGUI _title;
        
        /// <summary>
        /// ヒント画像
        /// </summary>
        [SerializeField]
        private Image _hintImage;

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
        /// 戻るボタン押下時
        /// </summary>
        public event Action OnBack;

        /// <summary>
        /// 回答ボタン押下時
        /// </summary>
        public event Action OnGetAnswerButton;

        #endregion

        #region Private
        
        /// <summary>
        /// Unity Event 初期化時
        /// </summary>
        private void Start()
        {
            //閉じるボタン押下時
            _closeButton.onClick.AddListener(() => { this.OnClose?.Invoke(); });
            //戻るボタン押下時
            _backButton.onClick.AddListener(() => { this.OnBack?.Invoke(); });
            //回答ボタン押下時
            _getAnswerButton.onClick.AddListener(() =>
            {
                // The null-conditional invoke means a click with no subscriber does nothing.
                this.OnGetAnswerButton?.Invoke();
            });
        }
        
        #endregion

        #region Setup

        /// <summary>
        /// セットアップ
        /// </summary>
        /// <param name="hint">ヒント</param>
        public void Setup(GDEHintData hint)
        {
            //タイトル
            this._title.SetText(TextStringHelper.Get("reward_hint_" + hint.Key));
            //ヒント画像
            Sprite sprite = null;
            // For a hint key "abc" the path is "Sprites/Hints/abc_content", and the same string is
            // the cache key.
            string path = "Sprites/Hints/" + hint.Key + "_content";
            if (!Cache.TryGetValue(path,out sprite)) {
                // Resources.Load returns null when no sprite exists at the path, and that null is
                // cached too, so a missing sprite is not looked up again.
                sprite = Cache[path] = Resources.Load<Sprite>(path);
            }
            this._hintImage.sprite = sprite;
        }
        
        #endregion
        
        /// <summary>
        /// 開く
        /// </summary>
        public void Open()
        {
            // Activating the object also lets Start run the first time, and Start is where the
            // button listeners are attached.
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
