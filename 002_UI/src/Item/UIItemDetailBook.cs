/*
 * Drives the detail view of a book item through a locked cover, a combination lock made of
 * alphabet groups, an unlocked cover with a clasp, and open pages. A single status field records
 * the current view, and UpdateUI turns it into the set of active objects. Progress is stored as
 * attributes on the item data, so OnSetup can restore the cover state when the view reopens. The
 * lock's values are written back only after they change. Events from the alphabet groups and page
 * objects feed the same status, and the picture slot on the pages ends the scene through one of
 * two coroutines, chosen by the equipped item.
 */
using System;
using Main;
using ScreenGame;
using DG.Tweening;
using GameDataEditor;
using TMPro;
using UI;
using UI.Main;
using UnityEngine;
using UnityEngine.UI;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using Random = UnityEngine.Random;

namespace Item
{
    public class UIItemDetailBook : UIItemDetail
    {
        public const int ItemId = 12501;
        /// <summary>
        /// Id of the key item offered by the pickup button. The button is shown only while this
        /// item is not yet picked.
        /// </summary>
        public const int KeyItemId = 13201;
        public const int DeleteLastPaperItemId = 13101;
        public const int Page1ItemId = 13601;
        public const int Page2ItemId = 13701;
        /// <summary>
        /// Target value for each alphabet group, matched by index: group i must show Answer[i] for
        /// the lock to open, so the array needs at least as many entries as there are groups.
        /// </summary>
        private static readonly int[] Answer = new[] {18, 13, 14, 22};

        /// <summary>
        /// Which view is on screen. Each value selects the active objects in UpdateUI, and the four
        /// BookOpen values follow _page 0 to 3.
        /// </summary>
        public enum UIStatus
        {
            BookCloseLock,
            LockUp,
            BookCloseUnlock,
            BookCloseUnlockClasp,
            BookOpen0,
            BookOpen1,
            BookOpen2,
            BookOpen3,
        }

        /// <summary>
        /// Attribute keys stored on the item data. Key_Unlock and Key_UnlockClasp record the two
        /// cover steps, the picture keys record filled slots, and Key_AlphabetNumber holds the lock
        /// values as an int array.
        /// </summary>
        public const string Key_Unlock = "Key_Unlock";
        private const string Key_UnlockClasp = "Key_UnlockClasp";
        public const string Key_SetPicture1 = "Key_SetPicture1";
        private const string Key_SetPicture2 = "Key_SetPicture2";
        private const string Key_AlphabetNumber = "Key_AlphabetNumber";

        [SerializeField]
        private TextMeshProUGUI _name = null;
        [SerializeField]
        private GameObject _bookCloseLock = null;
        [SerializeField]
        private Button _moveLockupButton = null;
        [SerializeField]
        private GameObject _lockUp = null;
        [SerializeField]
        private Button _moveBookCloseButton = null;
        [SerializeField]
        private AlphabetGroup[] _alphabetGroups = null;
        [SerializeField]
        private Image _unlockImage = null;
        [SerializeField]
        private GameObject _bookCloseUnlock = null;
        [SerializeField]
        private Button _unlockBookClaspButton = null;
        [SerializeField]
        private Button _moveBookOpenButton = null;
        [SerializeField]
        private UIItemDetailBookPage[] _bookOpenPages = null;
        [SerializeField]
        private GameObject _touchGuard = null;
        [SerializeField]
        private Button _pictureButton = null;
        [SerializeField]
        private GameObject _picture1 = null;
        [SerializeField]
        private GameObject _picture2 = null;
        [SerializeField]
        private float _zoomDuration = 0.0f;
        [SerializeField]
        private Vector3 _zoomEndValue = default;
        [SerializeField]
        private float _clearZoomDuration = 0.0f;
        [SerializeField]
        private Vector3 _clearZoomEndValue = default;
        [SerializeField]
        private Button _keyPickupButton = null;
        /// <summary>
        /// Current view. Every assignment to it, in OnSetup, the handlers, OnChangePage and
        /// UnlockProcess, is followed by UpdateUI.
        /// </summary>
        private UIStatus _uiStatus = UIStatus.BookCloseLock;
        /// <summary>
        /// Index of the open page, kept by OnChangePage between 0 and the page count minus one.
        /// </summary>
        private int _page = 0;

        /// <summary>
        /// Set once an ending coroutine starts, so a second picture tap cannot start another.
        /// </summary>
        private Coroutine _escapeProcess = null;

        /// <summary>
        /// Set when any group value changes. TrySaveAlphabetKey writes and saves only while it is
        /// set.
        /// </summary>
        private bool _isDirtyAlphabetKey = false;

        protected override void OnSetup()
        {
            // The touch guard starts hidden. UnlockProcess shows it while the unlock plays.
            this._touchGuard.SetActive(false);
            
            this._name.text = TextStringHelper.Get(this.Data.Name);

            var keyItemData = new GDEItemData(KeyItemId.ToString());
            this._keyPickupButton.gameObject.SetActive(!keyItemData.IsPicked);
            // Clasp takes priority over Unlock, so reopening restores the furthest cover step
            // reached. LockUp and the open pages are never restored here.
            if (this.Data.HasAttributeKey(Key_UnlockClasp))
            {
                _uiStatus = UIStatus.BookCloseUnlockClasp;
            }
            else if (this.Data.HasAttributeKey(Key_Unlock))
            {
                _uiStatus = UIStatus.BookCloseUnlock;
            }
            else
            {
                _uiStatus = UIStatus.BookCloseLock;
            }
            this._picture1.SetActive(this.Data.HasAttributeKey(Key_SetPicture1));
            this._picture2.SetActive(this.Data.HasAttributeKey(Key_SetPicture2));
            // The unlock image starts hidden on each setup and is shown only by UnlockProcess.
            this._unlockImage.gameObject.SetActive(false);
            this.UpdateUI();

            // Listeners are added after the first UpdateUI. ResetCallback removes the same set
            // when an ending starts.
            this.SetupCallback();
        }

        private void SetupCallback()
        {
            this._keyPickupButton.onClick.AddListener(OnKeyPickupButton);
            this._moveLockupButton.onClick.AddListener(OnMoveLockupButton);
            this._moveBookCloseButton.onClick.AddListener(OnMoveBookCloseButton);
            this._moveBookOpenButton.onClick.AddListener(OnMoveBookOpenButton);
            this._unlockBookClaspButton.onClick.AddListener(OnUnlockBookClaspButton);
            this._pictureButton.onClick.AddListener(OnPictureButton);

            foreach (var alphabetGroup in this._alphabetGroups)
            {
                alphabetGroup.OnChange += OnChangeLockNumber;
            }

            foreach (var bookOpenPage in this._bookOpenPages)
            {
                bookOpenPage.OnChange += OnChangePage;
            }
        }

        private void ResetCallback()
        {
            this._keyPickupButton.onClick.RemoveListener(OnKeyPickupButton);
            this._moveLockupButton.onClick.RemoveListener(OnMoveLockupButton);
            this._moveBookCloseButton.onClick.RemoveListener(OnMoveBookCloseButton);
            this._moveBookOpenButton.onClick.RemoveListener(OnMoveBookOpenButton);
            this._unlockBookClaspButton.onClick.RemoveListener(OnUnlockBookClaspButton);
            this._pictureButton.onClick.RemoveListener(OnPictureButton);

            foreach (var alphabetGroup in this._alphabetGroups)
            {
                alphabetGroup.OnChange -= OnChangeLockNumber;
            }

            foreach (var bookOpenPage in this._bookOpenPages)
            {
                bookOpenPage.OnChange -= OnChangePage;
            }
        }

        private void OnDestroy()
        {
            // Values changed but not yet saved are written when the view is destroyed, including
            // when an ending or the key pickup destroys it.
            TrySaveAlphabetKey();
        }

        private void OnMoveLockupButton()
        {
            this._uiStatus = UIStatus.LockUp;
            // Restores the saved values into the groups by index, so the stored array must hold at
            // least one value per group.
            if (this.Data.HasAttributeKey(Key_AlphabetNumber))
            {
                var numbers = this.Data.GetIntArrayAttributeValue(Key_AlphabetNumber);
                for (var i = 0; i < this._alphabetGroups.Length; i++)
                {
                    this._alphabetGroups[i].SetNumber(numbers[i]);
                }
            }
            this.UpdateUI();
        }

        private void OnMoveBookCloseButton()
        {
            this._uiStatus = UIStatus.BookCloseLock;

            this.UpdateUI();

            // Leaving the lock view is one of the two points where changed values are saved;
            // OnDestroy is the other.
            TrySaveAlphabetKey();
        }

        private void OnMoveBookOpenButton()
        {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("book_open");
            // Opening the book always starts on the first page.
            this._page = 0;
            this._uiStatus = UIStatus.BookOpen0;
            this.UpdateUI();
        }
        
        private void OnUnlockBookClaspButton()
        {
            // Once the clasp attribute is stored, repeated taps do nothing, so the sound plays
            // only once.
            if (this.Data.HasAttributeKey(Key_UnlockClasp)) return;
            this.Data.AddAttribute(Key_UnlockClasp);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("book_himo");
            this._uiStatus = UIStatus.BookCloseUnlockClasp;
            this.UpdateUI();
        }

        private void OnChangeLockNumber()
        {
            // Any change marks the values dirty, including the change that produces the answer.
            this._isDirtyAlphabetKey = true;

            var isMatch = true;
            // Compares each group with Answer at the same index and stops at the first mismatch.
            // The lock opens only when every group matches.
            for (var i = 0; i < this._alphabetGroups.Length; i++)
            {
                var alphabetGroup = this._alphabetGroups[i];
                if (alphabetGroup.Number != Answer[i])
                {
                    isMatch = false;
                    break;
                }
            }

            if (isMatch)
            {
                this.StartCoroutine(this.UnlockProcess());
            }
        }

        private System.Collections.IEnumerator UnlockProcess()
        {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("kachi18");
            // The unlock attribute is stored at once, before the delays, so the state is kept even
            // if the view closes while the coroutine runs.
            this.Data.AddAttribute(Key_Unlock);

            // Unlocking consumes the item with id DeleteLastPaperItemId through the global consume
            // event.
            GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, new GDEItemData(DeleteLastPaperItemId.ToString()));

            foreach (var alphabetGroup in this._alphabetGroups)
            {
                // Every group is marked locked once the answer is reached.
                alphabetGroup.IsLock = true;
            }

            // The touch guard covers the view for two seconds in total: the cover switches to the
            // unlocked view after one second, and input returns one second later.
            this._touchGuard.SetActive(true);
            this._unlockImage.gameObject.SetActive(true);

            yield return new WaitForSeconds(1.0f);
            
            this._uiStatus = UIStatus.BookCloseUnlock;
            UpdateUI();
            
            yield return new WaitForSeconds(1.0f);
            this._touchGuard.SetActive(false);
        }

        private void OnChangePage(PageMoveType type)
        {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("paper_flip");
            // Back steps the page down by one, and any other move type steps it up by one.
            this._page += type == PageMoveType.Back ? -1 : 1;
            // Mathf.Repeat wraps the page into the page range. With four pages, going back from
            // page 0 gives -1, which wraps to 3, and going forward from 3 gives 4, which wraps to
            // 0.
            this._page = (int)Mathf.Repeat(this._page, this._bookOpenPages.Length);
            switch (this._page)
            {
                case 0:
                    this._uiStatus = UIStatus.BookOpen0;
                    break;
                case 1:
                    this._uiStatus = UIStatus.BookOpen1;
                    break;
                case 2:
                    this._uiStatus = UIStatus.BookOpen2;
                    break;
                case 3:
                    this._uiStatus = UIStatus.BookOpen3;
                    break;
            }
            this.UpdateUI();
        }

        /// <summary>
        /// Shows only the objects for the current status. Both unlocked cover states share one
        /// object, and indexes 0 to 3 of _bookOpenPages are read directly, so at least four pages
        /// must be assigned.
        /// </summary>
        private void UpdateUI()
        {
            this._bookCloseLock.SetActive(_uiStatus == UIStatus.BookCloseLock);
            this._lockUp.SetActive(_uiStatus == UIStatus.LockUp);
            this._bookCloseUnlock.SetActive(_uiStatus == UIStatus.BookCloseUnlock || this._uiStatus == UIStatus.BookCloseUnlockClasp);
            this._bookOpenPages[0].gameObject.SetActive(_uiStatus == UIStatus.BookOpen0);
            this._bookOpenPages[1].gameObject.SetActive(_uiStatus == UIStatus.BookOpen1);
            this._bookOpenPages[2].gameObject.SetActive(_uiStatus == UIStatus.BookOpen2);
            this._bookOpenPages[3].gameObject.SetActive(_uiStatus == UIStatus.BookOpen3);
            // The clasp button shows only in BookCloseUnlock, and the open button is hidden only
            // in that state. From the unlocked cover, the clasp must be undone before the book can
            // be opened.
            this._unlockBookClaspButton.gameObject.SetActive(this._uiStatus == UIStatus.BookCloseUnlock);
            this._moveBookOpenButton.gameObject.SetActive(this._uiStatus != UIStatus.BookCloseUnlock);
        }

        /// <summary>
        /// The picture slot works in two steps. With the first page equipped, a tap fills the first
        /// picture. Once that picture is set, a tap starts the clear ending if the second page is
        /// equipped, and the other ending for anything else.
        /// </summary>
        private void OnPictureButton()
        {
            if (!this.Data.HasAttributeKey(Key_SetPicture1))
            {
                if (MainController.EquipItemId == Page1ItemId)
                {
                    SingletonMonoBehaviour<SoundManager>.I.Se.Play("paper_flip");
                    this.Data.AddAttribute(Key_SetPicture1);
                    var item = new GDEItemData(MainController.EquipItemId.ToString());
                    GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, item);
                    this._picture1.SetActive(true);
                }
            }
            else
            {
                if (MainController.EquipItemId == Page2ItemId)
                {
                    if (this._escapeProcess == null)
                    {
                        // Removing every listener before the ending stops buttons, groups and
                        // pages from changing state while the coroutine runs.
                        this.ResetCallback();
                        this._escapeProcess = this.StartCoroutine(this.GameClearProcess());
                    }
                }
                else
                {
                    if (this._escapeProcess == null)
                    {
                        this.ResetCallback();
                        this._escapeProcess = this.StartCoroutine(this.FakeEscapeProcess());
                    }
                }
            }
        }

        /// <summary>
        /// Hides the name and the surrounding game UI, fades out the music and zooms into the first
        /// page. It then covers the screen with a fade, closes the active screen, clears the screen
        /// stack, opens the fake title container and destroys this view.
        /// </summary>
        private System.Collections.IEnumerator FakeEscapeProcess()
        {
            this._name.gameObject.SetActive(false);
            GlobalEvent.Invoke(MainEvent.GlobalHideMainMenuUI);
            GlobalEvent.Invoke(MainEvent.GlobalHideMask);
            GlobalEvent.Invoke(MainEvent.GlobalHideItemList);
            GlobalEvent.Invoke(MainEvent.GlobalHideItemDetailUI);
            SingletonMonoBehaviour<SoundManager>.I.Bgm.Stop(0.5f, 0.0f);
            // The ambience sound starts after the 0.5 second music fade. The final true argument
            // makes the delay ignore time scale.
            DOVirtual.DelayedCall(0.5f, () =>
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("33796__sounduser__ambience03_test1");
            }, true);
            var rectTransform = this._bookOpenPages[0].transform as RectTransform;
            // The pivot and position are moved before scaling, so the 5.5x zoom over 3.5 seconds
            // grows around that point of the page.
            rectTransform.pivot = new Vector2(0.3671534f, 0.6210827f);
            rectTransform.anchoredPosition = new Vector2(-127.532707f, -132.621002f);
            rectTransform.DOScale(new Vector3(5.5f, 5.5f, 1.0f), 3.5f);
            // The fade is created 2.5 seconds in, before the zoom has finished.
            yield return new WaitForSeconds(2.5f);
            var fade = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIFadeContainer>(PathMap.Resource_UIFadeContainer, UIDepth.Popup5, InsertType.Default);
            SingletonMonoBehaviour<UIScreenManager>.I.CloseActiveScreen();
            SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
            // Screens are closed under the fade. The fake title container is created only after
            // the fade has fully opened and a further second has passed.
            yield return fade.WaitOpened();
            yield return new WaitForSeconds(1.0f);
            SingletonMonoBehaviour<UIContainerManager>.I.Create(PathMap.Resource_UIFakeTitleContainer, UIDepth.Popup4, InsertType.Default);
            fade.Close();
            Destroy(this.gameObject);
        }

        /// <summary>
        /// Shows the second picture and hides the surrounding UI, then scales and raises the first
        /// page over 1.5 seconds. It waits a further second, opens the game clear container and
        /// destroys this view once that container has opened.
        /// </summary>
        private System.Collections.IEnumerator GameClearProcess()
        {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("pages");
            this._picture2.SetActive(true);
            this._name.gameObject.SetActive(false);
            GlobalEvent.Invoke(MainEvent.GlobalHideMainMenuUI);
            GlobalEvent.Invoke(MainEvent.GlobalHideMask);
            GlobalEvent.Invoke(MainEvent.GlobalHideItemList);
            GlobalEvent.Invoke(MainEvent.GlobalHideItemDetailUI);
            yield return new WaitForSeconds(1.0f);
            var rectTransform = this._bookOpenPages[0].transform as RectTransform;
            rectTransform.DOScale(new Vector3(1.5f, 1.5f, 1.0f), 1.5f);
            // Only the position tween is awaited. The scale tween has the same 1.5 second
            // duration, so both end together.
            yield return rectTransform.DOAnchorPosY(20.0f, 1.5f).WaitForCompletion();
            yield return new WaitForSeconds(1.0f);

            var gameClearUI = SingletonMonoBehaviour<UIContainerManager>.I.Create(PathMap.Resource_UIGameClearContainer, UIDepth.Popup5, InsertType.Default);
            yield return gameClearUI.WaitOpened();
            Destroy(this.gameObject);
        }

        /// <summary>
        /// Adds the key silently, opens its detail view in place of this one and destroys this
        /// view. OnDestroy then saves any dirty lock values.
        /// </summary>
        private void OnKeyPickupButton()
        {
            var keyItem = new GDEItemData(KeyItemId.ToString());
            
            this._keyPickupButton.gameObject.SetActive(false);
            
            GlobalEvent.Invoke(MainEvent.GlobalSilentPickupItem, keyItem);
            GlobalEvent.Invoke(MainEvent.GlobalForceOpenItemDetailUI, keyItem);
            
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("ItemPickup");
            Destroy(this.gameObject);
        }

        /// <summary>
        /// Rewrites Key_AlphabetNumber from scratch: the old array is removed, each group's number
        /// is appended in group order, and the data is saved once at the end. Nothing happens if no
        /// value has changed.
        /// </summary>
        private void TrySaveAlphabetKey()
        {
            if (this._isDirtyAlphabetKey)
            {
                this._isDirtyAlphabetKey = false;
                
                this.Data.RemoveAttribute(Key_AlphabetNumber, false);
                for (var i = 0; i < this._alphabetGroups.Length; i++)
                {
                    var alphabet = this._alphabetGroups[i];
                    var index = alphabet.Number;
                    this.Data.AddIntArrayAttribute(Key_AlphabetNumber, index, false);
                }
                
                GDEDataManager.Save();
            }
        }
    }
}
