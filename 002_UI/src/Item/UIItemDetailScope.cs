/*
 * Shows a scope item in one of two looks, chosen by whether its item data has the Key_Cut
 * attribute. Before the cut, a button shows a fixed message for three seconds and then fades it
 * out in 0.1 seconds. After the cut, the button gets no handler.
 */
using GameDataEditor;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Item
{
    public class UIItemDetailScope : UIItemDetail
    {
        [SerializeField] private TextMeshProUGUI _name;
        [SerializeField] private TextMeshProUGUI _message;
        [SerializeField] private Button _messageButton;

        [SerializeField] private Image _scope;
        [SerializeField] private Image _scopeString;

        public const string Key_Cut = "Key_Cut";

        public const int ScopeItemId = 10601;

        private Tween _messageTween;

		protected override void OnSetup()
		{
			base.OnSetup();

            _name.SetText(TextStringHelper.Get(Data.Name));
            _message.SetText(TextStringHelper.Get("item_text4"));
			_message.alpha = 0;

            // Read only at setup, so a view keeps its look until it is built again.
            var isCut = Data.HasAttributeKey(Key_Cut);
            _scope.gameObject.SetActive(isCut);
            _scopeString.gameObject.SetActive(!isCut);

            if (!isCut)
            {
                _messageButton.onClick.AddListener(OnMessageButton);
            }
		}

        private void OnMessageButton()
        {
            // Presses while the message tween runs are ignored; its OnComplete callback clears the
            // handle so the next press works.
            if (_messageTween != null)
            {
                return;
            }

            _message.alpha = 1.0f;
            _messageTween = _message.DOFade(0, 0.1f).SetDelay(3f).OnComplete(() =>
            {
                _messageTween = null;
            });
        }
    }
}
