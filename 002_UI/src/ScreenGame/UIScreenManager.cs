/*
 * Shows one screen prefab at a time under a parent transform and switches screens on arrow presses
 * or on direct requests. ChangeScreen starts ChangeScreenProcess, or queues the request while one
 * is running. Each run loads the prefab through a path-keyed cache, queues its neighbours for
 * background preloading, enters the new screen and waits for the old one to exit, then starts the
 * next queued change. _changeScreenProcess is the busy flag for both ChangeScreen and OnArrow, and
 * the id history stack lets the left-down arrow step back. The class also owns a single
 * notification popup and the screen mask.
 */
using App;
using DG.Tweening;
using GameDataEditor;
using Main;
using Share;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using UI;
using UI.Main;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
	/// <summary>
	/// スクリーンの処理管理
	/// </summary>
	public class UIScreenManager : SingletonMonoBehaviour<UIScreenManager>
	{
		[SerializeField]
		private RectTransform _screen = default;

		[SerializeField]
		private RectTransform _screenParent = default;

		[SerializeField]
		private UIArrowManager _arrowManager = default;

		[SerializeField]
		private RectMask2D _screenMask = default;

		/// <summary>
		/// When true, each change to a nonzero id writes that id to the user's LastScreenId and
		/// saves it, and Activate reads it back.
		/// </summary>
		public bool EnableSaveLastScreenId { get; set; } = true;

		private UIScreen _activeScreen = null;

		/// <summary>
		/// Pushed by ChangeScreen and popped by the left-down arrow; 10 is only the initial
		/// capacity.
		/// </summary>
		private Stack<int> _screenIdHistory = new Stack<int>(10);

		private Queue<GDEScreenData> _changeScreenQueue = new Queue<GDEScreenData>();

		/// <summary>
		/// Non-null while a change runs; until it clears, ChangeScreen queues requests and OnArrow
		/// ignores input.
		/// </summary>
		private Coroutine _changeScreenProcess = null;

		/// <summary>
		/// Prefabs keyed by asset path, shared by the change process and the preload loop.
		/// </summary>
		private Dictionary<string, UIScreen> _cache = new Dictionary<string, UIScreen>(32);

		private Queue<string> _cacheLoadRequest = new Queue<string>(8);

		private UINotificationContainer _notification = null;

		private Coroutine _dequeueCacheLoadRequestProcess = null;

		/// <summary>
		/// アクティブになっているスクリーンID
		/// </summary>
		public int CurrentScreenId { get; private set; }

		/// <summary>
		/// 矢印管理クラス
		/// </summary>
		public UIArrowManager UIArrowManager => _arrowManager;

		/// <summary>
		/// 初期化
		/// </summary>
		private void Start()
		{
			_arrowManager.OnArrow += OnArrow;
		}

		/// <summary>
		/// 解放
		/// </summary>
		private void OnDestroy()
		{
			HideNotification();
		}

		/// <summary>
		/// キャッシュをクリアする
		/// </summary>
		public void CacheClear()
		{
			_cache.Clear();
		}

		/// <summary>
		/// スクリーンの表示領域設定
		/// </summary>
		/// <param name="enable"></param>
		public void EnableScreenView(bool enable, bool useAnimation)
		{
			var size = _screen.sizeDelta;
			// Only the height changes: 540 when enabled and 750 when disabled; with animation it
			// tweens over 1.5 s.
			size.y = enable ? 540f : 750f;
			if(useAnimation)
			{
				_screen.DOSizeDelta(size, 1.5f);
				return;
			}

			_screen.sizeDelta = size;
		}

		/// <summary>
		/// 有効化
		/// </summary>
		public void Activate()
		{
			ChangeScreen(App.DataHelper.GetUser().LastScreenId, true);
		}

		/// <summary>
		/// スクリーン変更
		/// </summary>
		/// <param name="screenId"></param>
		public void ChangeScreen(int screenId, bool keepInScreenIdHistory = true)
		{
			// CurrentScreenId changes when a run starts, not when the change is requested, so a
			// request queued behind a running change pushes the id being loaded. An id of 0 means
			// no screen yet, so the first change pushes nothing.
			if(CurrentScreenId != 0 && keepInScreenIdHistory)
			{
				_screenIdHistory.Push(CurrentScreenId);
			}

			var data = new GDEScreenData(screenId.ToString());
			if(_changeScreenProcess == null)
			{
				_changeScreenProcess = StartCoroutine(ChangeScreenProcess(data));
				return;
			}

			_changeScreenQueue.Enqueue(data);
		}

		/// <summary>
		/// 通知メッセージの表示
		/// </summary>
		/// <param name="message"></param>
		public void ShowNotification(string message)
		{
			if(string.IsNullOrEmpty(message))
			{
				return;
			}

			// The first call creates and opens the popup; later calls only replace text that
			// differs, so a repeated message leaves the popup as it is.
			if(_notification == null)
			{
				_notification = SingletonMonoBehaviour<UIContainerManager>.I.Create<UINotificationContainer>(PathMap.Resource_UINotificationContainer, UIDepth.Popup4, InsertType.Default);
				_notification.SetMessage(message);
				_notification.Open();
				return;
			}
			
			if (_notification.CurrentMessage != message)
			{
				_notification.SetMessage(message);
			}
		}

		/// <summary>
		/// 通知メッセージの非表示
		/// </summary>
		public void HideNotification()
		{
			if(_notification != null)
			{
				_notification.Close();
				// Nulled so that the next ShowNotification creates a fresh popup.
				_notification = null;
			}
		}
		
		/// <summary>
		/// Maskを表示
		/// </summary>
		public void ShowMask()
		{
			_screenMask.enabled = true;
		}
		
		/// <summary>
		/// Maskを非表示
		/// </summary>
		public void HideMask()
		{
			_screenMask.enabled = false;
		}

		/// <summary>
		/// スクリーンID履歴のクリア
		/// </summary>
		public void ClearScreenIdStack()
		{
			_screenIdHistory.Clear();
		}

		/// <summary>
		/// アクティブなスクリーンを閉じる
		/// </summary>
		public void CloseActiveScreen()
		{
			if(_activeScreen != null)
			{
				_activeScreen.Exit(null);
				_activeScreen = null;
			}
		}

		/// <summary>
		/// スクリーンプレハブのリクエストプール
		/// </summary>
		public void AddCacheLoadRequest(int screenId)
		{
			// An id of 0 means there is no neighbour in that direction.
			if(screenId == default)
			{
				return;
			}

			var assetPath = CreateAssetPath(screenId);
			// Paths already cached or queued are skipped; a path being loaded right now can be
			// queued again, and the recheck in LoadScreenPrefab absorbs it.
			if(!_cache.ContainsKey(assetPath) && !_cacheLoadRequest.Contains(assetPath))
			{
				_cacheLoadRequest.Enqueue(assetPath);
			}

			// Only one preload loop runs at a time, and it picks up paths added while it works.
			if(_dequeueCacheLoadRequestProcess == null && _cacheLoadRequest.Any())
			{
				_dequeueCacheLoadRequestProcess = StartCoroutine(DequeueCacheLoadRequest());
			}
		}

		/// <summary>
		/// アセットパスの生成
		/// </summary>
		/// <param name="screenId"></param>
		/// <returns></returns>
		private string CreateAssetPath(int screenId)
		{
			return "Prefabs/UI/Screen/Screen" + screenId;
		}

		/// <summary>
		/// スクリーン変更処理
		/// </summary>
		/// <param name="data"></param>
		private IEnumerator ChangeScreenProcess(GDEScreenData data)
		{
			// Set before validation and loading, so after a failed run CurrentScreenId names the
			// failed screen (or 0) while _activeScreen is unchanged.
			CurrentScreenId = data.Id;
			if(CurrentScreenId == default)
			{
				Debug.LogError("Invalid ScreenId");
				yield return null;
				_changeScreenProcess = _changeScreenQueue.Any() ? StartCoroutine(ChangeScreenProcess(_changeScreenQueue.Dequeue())) : null;
				yield break;
			}

			if(EnableSaveLastScreenId)
			{
				// Saved before loading, so a failed load still records the id.
				App.DataHelper.GetUser().LastScreenId = CurrentScreenId;
				GDEDataManager.Save();
			}

			HideNotification();
			_arrowManager.SetInteractable(false);
			var assetPath = CreateAssetPath(data.Id);

			// アセットロード
			UIScreen prefab = null;
			yield return LoadScreenPrefab(assetPath, loadAsset => prefab = loadAsset);
			// Neighbours are queued only after this screen's prefab is available.
			AddCacheLoadRequest(data.MoveUp);
			AddCacheLoadRequest(data.MoveLeft);
			AddCacheLoadRequest(data.MoveRight);
			AddCacheLoadRequest(data.MoveLeftUp);
			AddCacheLoadRequest(data.MoveLeftDown);
		
			// スクリーン切り替え
			if(prefab == null)
			{
				Debug.LogError("ScreenPrefabのロードに失敗しました。" + assetPath);
				_arrowManager.SetInteractable(true);
				_changeScreenProcess = _changeScreenQueue.Any() ? StartCoroutine(ChangeScreenProcess(_changeScreenQueue.Dequeue())) : null;
				yield break;
			}

			// Enter receives the previous screen (null on the first change) and Exit receives the
			// new one, so both stay alive until the old one finalizes; _activeScreen switches only
			// after the new screen has opened.
			var newScreen = Instantiate(prefab, _screenParent);
			newScreen.Data = data;
			newScreen.Enter(_activeScreen);
			_arrowManager.SetActive(true);
			_arrowManager.SetVisible(data);

			if(_activeScreen != null)
			{
				_activeScreen.Exit(newScreen);
				yield return _activeScreen.WaitFinalized();
			}

			yield return newScreen.WaitOpened();
			_activeScreen = newScreen;
			_arrowManager.SetInteractable(true);
			_changeScreenProcess = null;
			// Raised with no payload once the new screen is active and the arrows are interactable
			// again.
			GlobalEvent.Invoke(MainEvent.GlobalChangeScreen);

			// 次のスクリーン変更処理へ移行
			if(_changeScreenQueue.Any())
			{
				_changeScreenProcess = StartCoroutine(ChangeScreenProcess(_changeScreenQueue.Dequeue()));
			}
			else
			{
				_changeScreenProcess = null;
			}
		}

		/// <summary>
		/// スクリーンプレハブのロード
		/// </summary>
		/// <param name="assetPath"></param>
		/// <param name="OnComplete"></param>
		/// <returns></returns>
		private IEnumerator LoadScreenPrefab(string assetPath, System.Action<UIScreen> OnComplete)
		{
			UIScreen screenPrefab = null;
			if (!_cache.TryGetValue(assetPath, out screenPrefab))
			{
				var request = Resources.LoadAsync<UIScreen>(assetPath);
				yield return request;
				// Checked again after the wait because the change process and the preload loop can
				// load the same path at once; the first stored prefab wins. A failed load stores
				// null, so later requests for that path fail without loading again.
				if(!_cache.TryGetValue(assetPath, out screenPrefab))
				{
					screenPrefab = _cache[assetPath] = (UIScreen)request.asset;
				}
			}

			// Preloads pass null and only fill the cache.
			OnComplete?.Invoke(screenPrefab);
		}

		/// <summary>
		/// スクリーンプレハブのリクエストプールからスクリーンをロードする
		/// </summary>
		/// <returns></returns>
		private IEnumerator DequeueCacheLoadRequest()
		{
			while(_cacheLoadRequest.Any())
			{
				var assetPath = _cacheLoadRequest.Dequeue();
				yield return LoadScreenPrefab(assetPath, null);
			}

			_dequeueCacheLoadRequestProcess = null;
		}

		/// <summary>
		/// 矢印ボタンの処理
		/// </summary>
		/// <param name="arrowType"></param>
		private void OnArrow(ArrowType arrowType)
		{
			if(_changeScreenProcess == null)
			{
				// 次のスクリーンIDの取得
				var moveScreenId = default(int);
				// Left-down with a non-empty history pops the previous id and does not push the
				// current one: after A then B, pressing it on B returns to A and leaves the
				// history empty. With an empty history it uses the screen's own left-down target.
				var isMoveBackOperation = arrowType == ArrowType.MoveLeftDown;
				if(isMoveBackOperation && _screenIdHistory.Count > 0)
				{
					// 左下の矢印を押した時は、遷移元の画面に戻る
					moveScreenId = _screenIdHistory.Pop();
				}
				else
				{
					// Requires an active screen; _activeScreen is null before the first change
					// completes and after CloseActiveScreen.
					moveScreenId = _activeScreen.Data.GetMoveScreenId(arrowType);
				}

				// 0 means there is no target in that direction, so nothing plays and nothing
				// changes.
				if(moveScreenId != default)
				{
					// The sound comes from the screen being left, since CurrentScreenId has not
					// been updated yet.
					PlayArrowSound(CurrentScreenId, arrowType);
					ChangeScreen(moveScreenId, !isMoveBackOperation);
				}
			}
		}
		
		/// <summary>
		/// 遷移した時の音を鳴らす
		/// </summary>
		/// <param name="screenId"></param>
		/// <param name="arrowType"></param>
		private void PlayArrowSound(int screenId, ArrowType arrowType)
		{
			var moveSeAssetName = new GDEScreenData(screenId.ToString()).GetMoveSeAssetName(arrowType);

			// 複数再生できるように、区切りも可能
			if (!string.IsNullOrEmpty(moveSeAssetName))
			{
				// Each comma-separated name is played in turn without trimming, so "a,b" plays a
				// and b, but "a, b" asks for " b".
				var assetNames = moveSeAssetName.Split(',');
				foreach (var assetName in assetNames)
				{
					SingletonMonoBehaviour<Garrotra.Logics.Sounds.SoundManager>.I.Se.Play(assetName, 0.4f, false);
				}
			}
		}
	}
}
