/*
 * Turns presses on optional left and right page buttons into an OnChange event that carries the
 * direction.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using Garrotra.Logics.Sounds;

namespace UI
{
	public class UIItemDetailBookPage : MonoBehaviour
	{
		[SerializeField] private Button _leftButton;
		[SerializeField] private Button _rightButton;

		public event Action<PageMoveType> OnChange;

		// ---------------------------------------------------------
		private void Start()
		{
			// Unassigned buttons are skipped, so a page can offer only one direction or none.
			if (this._leftButton != null)	{	this._leftButton.onClick.AddListener(this.OnLeftButton);	}
			if (this._rightButton != null)	{	this._rightButton.onClick.AddListener(this.OnRightButton);	}
		}


		// ---------------------------------------------------------
		private void OnLeftButton()
		{
			this.OnChange?.Invoke(PageMoveType.Left);
		}


		// ---------------------------------------------------------
		private void OnRightButton()
		{
			this.OnChange?.Invoke(PageMoveType.Right);
		}
	}
}
