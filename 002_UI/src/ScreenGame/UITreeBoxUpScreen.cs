/*
 * Runs a close-up puzzle screen with three steps recorded in its screen data. Using the equipped
 * unlock item on the lock moves the screen to state 1. Three rows of number strips must be set to
 * a fixed answer and submitted to set Key_Unlock2. Using the equipped brush fades in the
 * clean-state content. Row columns live in _lock2RowInfos: they are restored in OnStart, moved one
 * step at a time by a coroutine that blocks other input, and saved on InActivate only if a switch
 * was pressed. Once the screen is unlocked, the back button switches to another screen and clears
 * the history.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace ScreenGame
{
    public class UITreeBoxUpScreen : UIScreen
    {
        public const int ScreenId = 10241;
        
        public const int BrushItemId = 13001;
        
        public const string Key_Unlock1 = "Key_Unlock1";
        public const string Key_Unlock2 = "Key_Unlock2";
        
        public const string Key_Unlock2Position = "Key_Unlock2Position";
        //パイプが黒い状態を解除するためのキー
        public const string Key_Cleaned = "Key_Cleaned";
        
        public const int Unlock1ItemId = 12101;
        private const int ColumnCount = 6;
        
        /// <summary>
        /// Set by any switch press. InActivate writes the row positions back to the data only when
        /// this is true.
        /// </summary>
        private bool _isDirtyKeyUnlock2 = false;

        /// <summary>
        /// One column per row, in the range 0 to ColumnCount. These defaults are used when the data
        /// holds no saved positions. The array's length must cover both _lock2Contents and
        /// AnswerLock2.
        /// </summary>
        private int[] _lock2RowInfos = { 3, 3, 3 };

        private static readonly int[] AnswerLock2 = { 0, 6, 5 };

        #region Helper
        /// <summary>
        /// ロック解除1の処理
        /// </summary>
        [SerializeField]
        private Button _lockButton;

        /// <summary>
        /// 鍵ロック解除2の設定(送信ボタン)
        /// </summary>
        [SerializeField]
        private Button _lock2SubmitButton;
        /// <summary>
        /// 鍵ロック解除2の設定(スイッチ)
        /// </summary>
        [SerializeField]
        private Button[] _lock2Switchs;
        /// <summary>
        /// 鍵ロック解除2の設定(数値表示)
        /// </summary>
        [SerializeField]
        private RectTransform[] _lock2Contents;
        /// <summary>
        /// 清掃状態コンテンツ
        /// </summary>
        [SerializeField]
        private CanvasGroup _cleanContentGroup;
        /// <summary>
        /// 清掃具使用ボタン
        /// </summary>
        [SerializeField]
        private Button _useBrushButton;
        
        
        [SerializeField]
        private Button _backButton;
        #endregion
        
        
        /// <summary>
        /// Non-null while a row is animating. The switches and the submit button ignore presses
        /// until Lock2MoveProcess clears it at its end.
        /// </summary>
        private Coroutine _lock2MoveProcess;
        
        
        protected override void OnStart()
        {
            // State 1 is restored on every start once the first lock has been opened.
            if (Data.HasFlag(Key_Unlock1))
            {
                StateChangeRequest(1);
            }

            _lockButton.onClick.AddListener(OnLockButton);
            _lock2SubmitButton.onClick.AddListener(OnLock2SubmitButton);
            
            for (int i = 0; i < _lock2Switchs.Length; i++)
            {
                // Copied so that each listener keeps its own switch index instead of sharing the
                // loop variable.
                int index = i;
                _lock2Switchs[index].onClick.AddListener(() =>
                {
                    OnLock2Switch(index);
                });
            }
            
            if (Data.HasAttributeKey(Key_Unlock2Position))
            {
                _lock2RowInfos = Data.GetIntArrayAttributeValue(Key_Unlock2Position);
            }

            for (int i = 0; i < _lock2Contents.Length; i++)
            {
                var position = _lock2Contents[i].localPosition;
                // Places each row at once, without animation, at the column that was loaded or
                // defaulted above.
                position.x = CalcLock2ContentPosition(_lock2RowInfos[i]);
                _lock2Contents[i].localPosition = position;
            }
            
            _useBrushButton.onClick.AddListener(OnUseBrushButton);
            _cleanContentGroup.alpha = Data.HasFlag(Key_Cleaned) ? 1 : 0;
            _backButton.onClick.AddListener(OnBackButton);
            _backButton.gameObject.SetActive(Data.HasFlag(Key_Unlock2));
        }

        /// <summary>
        /// 鍵ロック解除1ボタン押下
        /// </summary>
        private void OnLockButton()
        {
            // Works only while the unlock item is equipped; otherwise the press is ignored without
            // feedback.
            if (MainController.EquipItemId == Unlock1ItemId)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("key_sasu", 0.4f);
                var itemData = new GDEItemData(Unlock1ItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, itemData);
                GlobalEvent.Invoke(MainEvent.GlobalCloseItemList);
                Data.SetFlag(Key_Unlock1);
                StateChangeRequest(1);
            }
        }
        
        private void OnLock2SubmitButton()
        {
            if (_lock2MoveProcess != null) return;
            
            SingletonMonoBehaviour<UIScreenManager>.I.HideNotification();

            SingletonMonoBehaviour<SoundManager>.I.Se.Play("running-gear2", 0.4f);

            // Until the lock is solved, every row must equal AnswerLock2 at the same index, and
            // the first mismatch ends the check. After it is solved, a submit only plays the
            // sound.
            if (Data.HasFlag(Key_Unlock2) == false)
            {
                var isAnswer = true;
                for (int i = 0; i < AnswerLock2.Length; i++)
                {
                    if (AnswerLock2[i] != _lock2RowInfos[i])
                    {
                        isAnswer = false;
                        break;
                    }
                }

                if (isAnswer)
                {
                    SingletonMonoBehaviour<SoundManager>.I.Se.Play("key_sasu", 0.4f);
                    Data.SetFlag(Key_Unlock2);
                    _backButton.gameObject.SetActive(true);
                }
            }
        }

        private void OnLock2Switch(int index)
        {
            if (_lock2MoveProcess != null) return;
            
            _isDirtyKeyUnlock2 = true;
            _lock2MoveProcess = StartCoroutine(Lock2MoveProcess(index));
        }
        
        IEnumerator Lock2MoveProcess(int index)
        {
            SingletonMonoBehaviour<UIScreenManager>.I.HideNotification();
            
            // Switches come in pairs per row, so index 4 gives rowIndex 2. Even indexes lower the
            // column and odd ones raise it.
            var isPlus = (index % 2) == 0;
            var rowIndex = index / 2;

            var column = _lock2RowInfos[rowIndex];
            var content = _lock2Contents[rowIndex];
            var isShake = false;

            if (isPlus)
            {
                // At either end (0 or ColumnCount) the column stays the same and the row shakes
                // instead of moving, so a row never leaves positions 0 to 6.
                if (column == 0)
                {
                    isShake = true;
                }
                else
                {
                    column--;
                }
            }
            else
            {
                if (column == ColumnCount)
                {
                    isShake = true;
                }
                else
                {
                    column++;
                }
            }

            // The value is stored before the animation runs, so the logical position changes even
            // while the tween is still playing.
            _lock2RowInfos[rowIndex] = column;
            
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("219476__jarredgibb__button-05", 0.4f);

            if (isShake)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("running-gear1", 0.4f);
                yield return content.DOShakePosition(0.1f, 1f).WaitForCompletion();
            }
            else
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("running-gear", 0.4f);
                var value = CalcLock2ContentPosition(column);
                yield return content.DOLocalMoveX(value, 0.1f).WaitForCompletion();
            }
            
            _lock2MoveProcess = null;
        }

        private float CalcLock2ContentPosition(int column)
        {
            const int width = 505;
            // width / ColumnCount is integer division (505 / 6 = 84), so column 0 sits at -80,
            // column 3 at -332 and column 6 at -584.
            return -80 - (width / ColumnCount * column);
        }
        
        private void OnUseBrushButton()
        {
            // The flag is set before the animation starts, so any press during or after the
            // animation returns here.
            if (Data.HasFlag(Key_Cleaned)) return;
            
            if (MainController.EquipItemId == BrushItemId)
            {
                var itemData = new GDEItemData(BrushItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, itemData);
                Data.SetFlag(Key_Cleaned);
                StartCoroutine(UseBrushProcess());
            }
            else
            {
                // Any other equipped item only shows a hint message, and nothing is consumed.
                SingletonMonoBehaviour<UIScreenManager>.I.ShowNotification(TextStringHelper.Get("text9"));
            }
        }

        /// <summary>
        /// Cinema mode covers a 1 s wait, the sound, a 1 s wait, the 2 s fade and a final 1 s wait,
        /// about 5 s in total. A further 0.5 s wait follows after cinema mode ends.
        /// </summary>
        private IEnumerator UseBrushProcess()
        {
            SingletonMonoBehaviour<UIScreenManager>.I.HideNotification();
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOn);
            yield return new WaitForSeconds(1f);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("brushing_nuno", 0.4f);
            yield return new WaitForSeconds(1f);
            yield return _cleanContentGroup.DOFade(1f, 2f).WaitForCompletion();
            yield return new WaitForSeconds(1f);
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOff);
            yield return new WaitForSeconds(0.5f);
        }

        private void OnBackButton()
        {
            if (Data.HasFlag(Key_Unlock2))
            {
                // Sets a static request on UITreeBoxScreen, then clears the history and switches
                // screens in the same way as ParamScreenIdAndClearHistory.
                UITreeBoxScreen.OpenRequest = true;
                SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
                SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(10240, false);
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("audiostock_104464_test", 0.4f);
            }
        }

        protected override void InActivate()
        {
            base.InActivate();
            
            if (_isDirtyKeyUnlock2)
            {
                // Positions are written once, when the screen goes inactive, rather than on each
                // move.
                Data.SetIntArrayAttribute(Key_Unlock2Position, _lock2RowInfos);
            }
        }
    }
}
