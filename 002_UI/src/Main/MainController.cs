/*
 * Runs the main game scene. On awake it subscribes its handlers to named global events and creates
 * the screen container; unless the static IsTutorial flag is set, it also creates the main and
 * item list containers and starts the background music. In tutorial mode a coroutine holds those
 * containers back until the tutorial popup finalizes, so handlers that touch them must not be
 * raised before then. Handlers toggle container visibility, record picked-up items in saved game
 * data, and open or close the letterbox and touch guard for cinema mode. On destroy the same
 * handlers are unsubscribed, caches are cleared and each container still held is closed.
 */
using App;
using GameDataEditor;
using ScreenGame;
using Share;
using Garrotra.EasyEvent;
using System.Collections;
using System.Collections.Generic;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using TMPro;
using UI;
using UI.GameOver;
using UI.ItemList;
using UI.ItemPickup;
using UI.Main;
using UI.SystemMessage;
using UnityEngine;

namespace Main
{
	/// <summary>
	/// メインイベント
	/// </summary>
	public static class MainEvent
	{
		/// <summary>
		/// These strings are the keys shared by registering and raising code; the string value, not
		/// the field name, is what must match.
		/// </summary>
		public static readonly string GlobalChangeScreen = "GlobalChangeScreen";
		public static readonly string GlobalPickupItem = "GlobalPickupItem";
		public static readonly string GlobalSilentPickupItem = "GlobalSilentPickupItem";
		public static readonly string GlobalGrantItem = "GlobalGrantItem";
		public static readonly string GlobalConsumeItem = "GlobalConsumeItem";
		public static readonly string GlobalShowItemList = "GlobalShowItemList";
		public static readonly string GlobalHideItemList = "GlobalHideItemList";
		public static readonly string GlobalOpenItemList = "GlobalOpenItemList";
		public static readonly string GlobalCloseItemList = "GlobalCloseItemList";
		public static readonly string GlobalShowItemDetailUI = "GlobalShowItemDetailUI";
		public static readonly string GlobalHideItemDetailUI = "GlobalHideItemDetailUI";
		public static readonly string GlobalShowMask = "GlobalShowMask";
		public static readonly string GlobalHideMask = "GlobalHideMask";
		/// <summary>
		/// The value here is GlobalOpenItemDetailUI rather than the field name, so code that raises
		/// or listens by literal string must use that value.
		/// </summary>
		public static readonly string GlobalForceOpenItemDetailUI = "GlobalOpenItemDetailUI";
		public static readonly string GlobalCloseItemDetailUI = "GlobalCloseItemDetailUI";
		public static readonly string GlobalCinemaModeOn = "GlobalCinemaModeOn";
		public static readonly string GlobalCinemaModeOff = "GlobalCinemaModeOff";
		public static readonly string GlobalShowUI = "GlobalShowUI";
		public static readonly string GlobalHideUI = "GlobalHideUI";
		public static readonly string GlobalShowMainMenuUI = "GlobalShowMainMenuUI";
		public static readonly string GlobalHideMainMenuUI = "GlobalHideMainMenuUI";
		public static readonly string GlobalShowTouchGuardUI = "GlobalShowTouchGuardUI";
		public static readonly string GlobalHideTouchGuardUI = "GlobalHideTouchGuardUI";
	}

	/// <summary>
	/// ゲームメインコントローラー
	/// </summary>
	public class MainController : SceneController
	{
		[SerializeField]
		private int _screenId = default;

		/// <summary>
		/// チュートリアルかどうか
		/// </summary>
		public static bool IsTutorial = false;

		/// <summary>
		/// 装備しているアイテムID
		/// </summary>
		public static int EquipItemId = default;

		/// <summary>
		/// スクリーンUI
		/// </summary>
		private UIScreenContainer _uiScreenContainer = null;

		/// <summary>
		/// メインUI
		/// </summary>
		private UIMainContainer _uiMainContainer = null;

		/// <summary>
		/// アイテムリストUI
		/// </summary>
		private UIItemListContainer _uiItemListContainer = null;

		/// <summary>
		/// レターボックスUI
		/// </summary>
		private UILeterBoxContainer _uiLeterBoxContainer = null;

		/// <summary>
		/// アイテム入手演出UI
		/// </summary>
		private UIItemPickupContainer _uiItemPickupContainer = null;
		
		/// <summary>
		/// タッチガードUI
		/// </summary>
		private UIContainer _uiTouchGuardContainer = null;

		/// <summary>
		/// 初期化
		/// </summary>
		protected override void OnAwake()
		{
			UIGameOverContainer.ResetDummyItem();
			// Releases loaded assets that nothing references any more before this scene builds its
			// UI.
			Resources.UnloadUnusedAssets();

			// Each Register here has a matching UnRegister in OnDestroy with the same name and
			// method, so a new event needs both lines.
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalPickupItem, PickupItem);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalSilentPickupItem, SilentPickupItem);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalCinemaModeOn, CinemaModeOn);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalCinemaModeOff, CinemaModeOff);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalShowItemList, ShowItemList);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalHideItemList, HideItemList);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalShowUI, ShowUI);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalHideUI, HideUI);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalShowMainMenuUI, ShowMainMenuUI);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalHideMainMenuUI, HideMainMenuUI);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalShowMask, ShowMask);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalHideMask, HideMask);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalShowTouchGuardUI, ShowTouchGuard);
			Garrotra.EasyEvent.GlobalEvent.Register(MainEvent.GlobalHideTouchGuardUI, HideTouchGuard);
			// Created on both paths because TutorialProcess and the Show/Hide handlers call
			// SetArrowVisible on it.
			_uiScreenContainer = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIScreenContainer>(PathMap.Resource_UIScreenContainer, UIDepth.Main, InsertType.FirstSibling);

			// チュートリアル中の場合はチュートリアル演出を差し込む
			if (IsTutorial)
			{
				// Until the coroutine finishes, _uiMainContainer and _uiItemListContainer stay
				// null, and the BGM starts only after the first 3.5 s wait.
				StartCoroutine(TutorialProcess());
			}
			else
			{
				_uiMainContainer = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIMainContainer>(PathMap.Resource_UIMainContainer, UIDepth.Popup5, InsertType.Default);
				_uiItemListContainer = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIItemListContainer>(PathMap.Resource_UIItemListContainer, UIDepth.Popup3, InsertType.Default);
				SingletonMonoBehaviour<SoundManager>.I.Bgm.Play("MainBgm", 0.7f);
			}
		}

		/// <summary>
		/// 解放
		/// </summary>
		private void OnDestroy()
		{
			// IsAlive is checked instead of going through I, so the screen prefab cache is cleared
			// only while that manager still exists.
			if(SingletonMonoBehaviour<UIScreenManager>.IsAlive)
			{
				SingletonMonoBehaviour<UIScreenManager>.I.CacheClear();
			}

			// Caches are cleared before UnloadUnusedAssets so that assets referenced only by them
			// count as unused and can be released.
			AssetLoader.Clear();
			UIItemListContainer.CacheClear();
			Resources.UnloadUnusedAssets();

			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalPickupItem, PickupItem);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalSilentPickupItem, SilentPickupItem);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalCinemaModeOn, CinemaModeOn);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalCinemaModeOff, CinemaModeOff);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalShowItemList, ShowItemList);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalHideItemList, HideItemList);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalShowUI, ShowUI);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalHideUI, HideUI);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalShowMainMenuUI, ShowMainMenuUI);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalHideMainMenuUI, HideMainMenuUI);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalShowMask, ShowMask);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalHideMask, HideMask);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalShowTouchGuardUI, ShowTouchGuard);
			Garrotra.EasyEvent.GlobalEvent.UnRegister(MainEvent.GlobalHideTouchGuardUI, HideTouchGuard);

			// Containers created on demand may still be null here; each one that is held gets
			// closed.
			if (_uiScreenContainer != null)
			{
				_uiScreenContainer.Close();
			}

			if (_uiMainContainer != null)
			{
				_uiMainContainer.Close();
			}

			if(_uiItemListContainer != null)
			{
				_uiItemListContainer.Close();
			}

			if (_uiLeterBoxContainer != null)
			{
				_uiLeterBoxContainer.Close();
			}

			if (_uiItemPickupContainer != null)
			{
				_uiItemPickupContainer.Close();
			}
			
			if(_uiTouchGuardContainer != null)
			{
				_uiTouchGuardContainer.Close();
			}
		}

		/// <summary>
		/// チュートリアル処理
		/// </summary>
		/// <returns></returns>
		private IEnumerator TutorialProcess()
		{
			// Hides the arrows and sets the screen view to its disabled height (750) at once;
			// after 3.5 s it starts the BGM and tweens the view to 540 over 1.5 s.
			_uiScreenContainer.SetArrowVisible(false);
			SingletonMonoBehaviour<UIScreenManager>.I.EnableScreenView(false, false);
			yield return new WaitForSeconds(3.5f);
			SingletonMonoBehaviour<SoundManager>.I.Bgm.Play("MainBgm", 0.7f);
			SingletonMonoBehaviour<UIScreenManager>.I.EnableScreenView(true, true);
			// The 2 s wait outlasts the 1.5 s tween, so the tutorial popup appears 5.5 s after the
			// start, with the view at its enabled height.
			yield return new WaitForSeconds(2f);
			var uiContainer = SingletonMonoBehaviour<UIContainerManager>.I.Create<UITutorialContainer>(PathMap.Resource_UITutorialContainer, UIDepth.Popup5, InsertType.Default);
			// Waits until the tutorial container finalizes; only then are the main and item list
			// containers created.
			yield return uiContainer.WaitFinalized();
			uiContainer = null;
			
			_uiMainContainer = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIMainContainer>(PathMap.Resource_UIMainContainer, UIDepth.Popup5, InsertType.Default);
			_uiItemListContainer = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIItemListContainer>(PathMap.Resource_UIItemListContainer, UIDepth.Popup3, InsertType.Default);
			_uiScreenContainer.SetArrowVisible(true);
			// Clearing the static flag makes the next OnAwake take the normal path.
			IsTutorial = false;
		}

		/// <summary>
		/// アイテムのゲット
		/// </summary>
		private void PickupItem(object value)
		{
			// The item is recorded first, so it is saved even when no popup is created.
			SilentPickupItem(value);
			// A popup is created only while the field is empty; a second pickup still records its
			// item, but the existing popup keeps its earlier Data.
			if(_uiItemPickupContainer == null)
			{
				_uiItemPickupContainer = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIItemPickupContainer>(PathMap.Resource_UIItemPickupContainer, UIDepth.Popup5, InsertType.Default);
				_uiItemPickupContainer.Data = (GDEItemData)value;
			}
		}

		/// <summary>
		/// アイテムのゲット
		/// </summary>
		private void SilentPickupItem(object value)
		{
			SingletonMonoBehaviour<UIScreenManager>.I.HideNotification();
			// A payload that is not GDEItemData throws InvalidCastException here; a null payload
			// passes the cast and then fails on the next line.
			var data = (GDEItemData)value;
			data.IsPicked = true;
			// Count is overwritten, not added to: with FirstCount 3 and Count 0, Count becomes 3.
			data.Count = data.FirstCount;
			data.UpdateGetAt();
			GDEDataManager.Save();
			// During the tutorial the item list container may not exist yet; in that case no
			// preload request is made.
			_uiItemListContainer?.AddCacheLoadRequest(data.DetailPrefabName);
		}

		/// <summary>
		/// シネマモードの開始
		/// </summary>
		private void CinemaModeOn()
		{
			SingletonMonoBehaviour<UIScreenManager>.I.HideNotification();
			// HideUI dereferences the main and item list containers, so cinema mode must not start
			// before they exist.
			HideUI();
			// The letterbox and touch guard are created only when absent, so repeated CinemaModeOn
			// events do not stack them.
			if (_uiLeterBoxContainer == null)
			{
				_uiLeterBoxContainer = SingletonMonoBehaviour<UIContainerManager>.I.Create<UILeterBoxContainer>(PathMap.Resource_UILeterBoxContainer, UIDepth.Popup4, InsertType.Default);
			}
			
			if(_uiTouchGuardContainer == null)
			{
				// ShowTouchGuard and HideTouchGuard use the same field, so a guard opened on
				// either path is reused here and closed by CinemaModeOff or HideTouchGuard alike.
				_uiTouchGuardContainer = SingletonMonoBehaviour<UIContainerManager>.I.Create(PathMap.Resource_UITouchGuardContainer, UIDepth.Popup5, InsertType.Default);
			}
		}

		/// <summary>
		/// シネマモードの終了
		/// </summary>
		private void CinemaModeOff()
		{
			ShowUI();
			if(_uiLeterBoxContainer != null)
			{
				// The fields are nulled after Close so the next CinemaModeOn or ShowTouchGuard
				// creates fresh containers.
				_uiLeterBoxContainer.Close();
				_uiLeterBoxContainer = null;
			}
			
			if(_uiTouchGuardContainer != null)
			{
				_uiTouchGuardContainer.Close();
				_uiTouchGuardContainer = null;
			}
		}

		/// <summary>
		/// アイテムリストの表示
		/// </summary>
		private void ShowItemList()
		{
			// Throws if the item list container has not been created yet, as during the tutorial.
			_uiItemListContainer.SetVisible(true);
		}

		/// <summary>
		/// アイテムリストの非表示
		/// </summary>
		private void HideItemList()
		{
			_uiItemListContainer.SetVisible(false);
		}

		/// <summary>
		/// メインUIの表示
		/// </summary>
		private void ShowUI()
		{
			// Restores the screen arrows too; ShowMainMenuUI is the variant that leaves the arrows
			// as they are.
			_uiMainContainer.SetVisible(true);
			_uiItemListContainer.SetVisible(true);
			_uiScreenContainer.SetArrowVisible(true);
		}

		/// <summary>
		/// メインUIの非表示
		/// </summary>
		private void HideUI()
		{
			_uiMainContainer.SetVisible(false);
			_uiItemListContainer.SetVisible(false);
			_uiScreenContainer.SetArrowVisible(false);
		}
		
		/// <summary>
		/// メインUI、アイテムリストUIの表示
		/// </summary>
		private void ShowMainMenuUI()
		{
			_uiMainContainer.SetVisible(true);
			_uiItemListContainer.SetVisible(true);
		}
		
		/// <summary>
		/// メインUI、アイテムリストUIの非表示
		/// </summary>
		private void HideMainMenuUI()
		{
			_uiMainContainer.SetVisible(false);
			_uiItemListContainer.SetVisible(false);
		}

		/// <summary>
		/// 画面 Mask を表示
		/// </summary>
		private void ShowMask()
		{
			// Enables the screen manager's RectMask2D, which clips screen content to its
			// rectangle.
			SingletonMonoBehaviour<UIScreenManager>.I.ShowMask();
		}
		
		/// <summary>
		/// 画面 Mask を非表示
		/// </summary>
		private void HideMask()
		{
			SingletonMonoBehaviour<UIScreenManager>.I.HideMask();
		}
		
		/// <summary>
		/// TouchGuardUI表示
		/// </summary>
		private void ShowTouchGuard()
		{
			// Does nothing if a guard already exists, including one opened by cinema mode.
			if(_uiTouchGuardContainer == null)
			{
				_uiTouchGuardContainer = SingletonMonoBehaviour<UIContainerManager>.I.Create(PathMap.Resource_UITouchGuardContainer, UIDepth.Popup5, InsertType.Default);
			}
		}
		
		/// <summary>
		/// TouchGuardUI非表示
		/// </summary>
		private void HideTouchGuard()
		{
			// Also removes a guard that cinema mode opened, because both use the same field.
			if(_uiTouchGuardContainer != null)
			{
				_uiTouchGuardContainer.Close();
				_uiTouchGuardContainer = null;
			}
		}
	}
}
