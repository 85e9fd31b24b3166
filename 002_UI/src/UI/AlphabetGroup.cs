/*
 * Cycles one letter image through a serialized sprite list with up and down buttons and keeps the
 * chosen index in Number. Unless IsLock is set, each button press plays a switch sound, steps the
 * index with wraparound, shows the matching sprite and raises OnChange. SetNumber sets the index
 * from code without sound or event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Garrotra.Logics.Sounds;

namespace UI
{
	public class AlphabetGroup : MonoBehaviour
	{
        [SerializeField] private Sprite[] _alphabets = default;
		[SerializeField] private Image _image = default;
        [SerializeField] private Button _upButton = default;
        [SerializeField] private Button _downButton = default;

		public int Number { get; private set; }
		public bool IsLock;

		public event Action OnChange;

		// ---------------------------------------------------------
		private void Start()
		{
			this._upButton.onClick.AddListener(this.OnUpButton);
			this._downButton.onClick.AddListener(this.OnDownButton);
		}


		// ---------------------------------------------------------
		private void OnUpButton()
		{
			if (this.IsLock)	{	return;	}

			SoundManager.I.Se.Play("lump_switch_1", 0.4f);

			// Up steps backwards with wraparound: with 26 sprites and Number 0, Mathf.Repeat(-1,
			// 26) gives 25.
			this.Number = (int)Mathf.Repeat(this.Number - 1, this._alphabets.Length);
			this.UpdateUI();
			this.OnChange?.Invoke();
		}


		// ---------------------------------------------------------
		private void OnDownButton()
		{
			if (this.IsLock)	{	return;	}

			SoundManager.I.Se.Play("lump_switch_1", 0.4f);

			// Down from the last index wraps forward: with 26 sprites, 25 + 1 gives
			// Mathf.Repeat(26, 26) = 0.
			this.Number = (int)Mathf.Repeat(this.Number + 1, this._alphabets.Length);
			this.UpdateUI();
			this.OnChange?.Invoke();
		}


		// ---------------------------------------------------------
		private void UpdateUI()
		{
			this._image.sprite = this._alphabets[this.Number];
		}


		// ---------------------------------------------------------
		public void SetNumber(int number)
		{
			// There is no range check here, so number must lie in 0 to _alphabets.Length - 1, or
			// UpdateUI indexes past the sprite array.
			this.Number = number;
			this.UpdateUI();
		}
	}
}
