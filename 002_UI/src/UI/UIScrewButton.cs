/*
 * Makes a button that disappears once used. It stays hidden when its screen's flag is already set.
 * A click sets the flag, plays a sound and hides the button, but only while the required item is
 * equipped.
 */
using GameDataEditor;
using Main;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	[RequireComponent(typeof(Button))]
	public class UIScrewButton : MonoBehaviour
	{
		[SerializeField] private string	_flag;
		[SerializeField] private int	_itemId;
		[SerializeField] private int	_screenId;
        
		private void Start()
		{
            this.GetComponent<Button>().onClick.AddListener(this.OnButton);

			var data = new GameDataEditor.GDEScreenData(this._screenId.ToString());
			// This check runs at start, so a button whose flag is already set on this screen does
			// not reappear.
			this.gameObject.SetActive(!data.HasFlag(this._flag));
		}


		// ---------------------------------------------------------
		private void OnButton()
		{
			var data = new GameDataEditor.GDEScreenData(this._screenId.ToString());
			// A click with any other item equipped, or after the flag is set, does nothing.
			if (!data.HasFlag(this._flag) && MainController.EquipItemId == this._itemId)
			{
				SoundManager.I.Se.Play("351407__newagesoup__hinge-squeaka", 0.4f);

				data.SetFlag(this._flag);
				this.gameObject.SetActive(false);
			}
		}
	}
}
