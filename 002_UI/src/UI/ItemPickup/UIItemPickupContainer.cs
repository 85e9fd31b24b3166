/*
 * Holds the views and item data for the item pickup popup, which its idle state fills in.
 */
using GameDataEditor;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using TMPro;
using UI.Main;
using UI.SystemMessage;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ItemPickup
{
	/// <summary>
	/// アイテム入手.
	/// </summary>
	public class UIItemPickupContainer : UIStateContainer<UIItemPickupStateManager, UIItemPickupContainer>
	{
        #region Inspector 
        [SerializeField] public Image Image = default;
		[SerializeField] public TextMeshProUGUI Text = default;
		[SerializeField] public ParticleSystem EffectSteam = default;
        #endregion

        public GDEItemData Data;
		/// <summary>
		/// Static, so every pickup popup shares it; setting it to true before a pickup opens skips
		/// that pickup's sound once.
		/// </summary>
		public static bool DisableSeOnce;
	}
}
