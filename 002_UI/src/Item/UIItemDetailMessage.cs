/*
 * Extends the simple item view with a hidden message that a button shows for two seconds and then
 * fades out over 0.3 seconds. A single coroutine handle keeps shows from overlapping. Subclasses
 * can override the gate or the click handler.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Item
{
    /// <summary>
    /// 説明文を表示するアイテム
    /// </summary>
    public class UIItemDetailMessage : UIItemDetailSimple
    {
        [SerializeField] private string _messageKey;
        [SerializeField] private TextMeshProUGUI _message;
        [SerializeField] private Button _messageButton;

        private Coroutine _showMessageProcess;

        protected override void OnSetup()
        {
            base.OnSetup();

            _message.SetText(TextStringHelper.Get(_messageKey));
            // Hidden at setup; only ShowMessageProcess makes it visible.
            _message.alpha = 0;
            _messageButton.onClick.AddListener(OnMessageButton);
        }

        protected virtual void OnMessageButton()
        {
            // Presses during a running show are ignored, because the handle is cleared only at the
            // end of the coroutine.
            if (_showMessageProcess == null && CanShowMessage())
            {
                _showMessageProcess = StartCoroutine(ShowMessageProcess());
            }
        }

        protected virtual bool CanShowMessage() => true;

        private IEnumerator ShowMessageProcess()
        {
            _message.alpha = 1.0f;
            yield return new WaitForSeconds(2.0f);
            yield return _message.DOFade(0, 0.3f).WaitForCompletion();
            // Cleared last so that the next press can start a new show.
            _showMessageProcess = null;
        }
    }
}
