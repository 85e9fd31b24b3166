/*
 * Shows a credits popup. On wake it wires the close button and fills the title, author, translator
 * heading and two translator columns from localized string keys. Closing detaches the close
 * handler and then closes the container; the option menu reattaches its own buttons when this
 * container finalizes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Help
{
	/// <summary>
	/// 制作者クレジット UI.
	/// </summary>
	public class UIInfoContainer : UIContainer
	{
            #region Inspector  
		[SerializeField] private TextMeshProUGUI _titleLabel = default;
		[SerializeField] private TextMeshProUGUI _author = default;
       
		[SerializeField] private TextMeshProUGUI _translatorLabel = default;
		[SerializeField] private TextMeshProUGUI _leftTranslator = default;
		[SerializeField] private TextMeshProUGUI _rightTranslator = default;
    #endregion

    [SerializeField] private Button _closeButton = default;


    // ---------------------------------------------------------
    protected override void OnAwake()
    {
        this._closeButton.onClick.AddListener(this.OnCloseButton);

        this._titleLabel.SetText(TextStringHelper.Get("gmp_credit_title"));
        this._author.SetText(TextStringHelper.Get("gmp_credit_content_text"));
    
        this._translatorLabel.SetText(TextStringHelper.Get("gmp_credit_title_translator"));
        this._leftTranslator.SetText(TextStringHelper.Get("gmp_credit_content_text_left"));
        this._rightTranslator.SetText(TextStringHelper.Get("gmp_credit_content_text_right"));
    }


    // ---------------------------------------------------------
    private void ResetCallback()
    {
        this._closeButton.onClick.RemoveListener(this.OnCloseButton);
    }

    // ---------------------------------------------------------
    private void OnCloseButton()
    {
        // Detaching first means another click during closing cannot call Close a second time.
        this.ResetCallback();
        this.Close();
    }
}
}
