/*
 * On click, picks a screen state from whether a flag key is present in a screen's attributes. With
 * the flag present, it switches to _flagOnState, plays the flag-on sounds, raises the global
 * close-item-list event and sets _relationFlagOn. Without the flag, it switches to _flagOffState
 * and plays the flag-off sounds. The screen is the enclosing UIScreen when _screenId is 0, and
 * otherwise the screen data with that id.
 */
using System;
using App;
using DG.Tweening;
using GameDataEditor;
using ScreenGame;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace Trigger
{
    public class UIFlagBaseStateChangeTrigger : UIButtonTrigger
    {
        [Serializable]
        class SeInfo
        {
            public string SeAsseName;
            public float Delay;
        }

        [SerializeField]
        private int _screenId;
        [SerializeField]
        private string _flag = "";

        [SerializeField]
        private int _flagOnState;
        [SerializeField]
        private SeInfo[] _flagOnSeInfos;
        [Header("FlagOn時に連動して立てる別Flag")]
        [SerializeField]
        private string _relationFlagOn;
        [SerializeField]
        private int _flagOffState;
        [SerializeField]
        private SeInfo[] _flagOffSeInfos;

        protected override void Trigger()
        {
            GDEScreenData screenData;
            // 0 stands for the screen this object is on, which needs a UIScreen on this object or
            // one of its parents.
            if (_screenId == 0)
            {
                screenData = GetComponentInParent<UIScreen>().Data;
            }
            else
            {
                screenData = new GDEScreenData(_screenId.ToString());
            }
            
            var attribute = DataHelper.GetAttribute(screenData);
            var param = new ParamScreenStateId();
            // Only the key's presence counts; its stored value is ignored.
            if (attribute.ContainsKey(_flag))
            {
                param.ScreenStateId = _flagOnState;

                foreach (var seInfo in _flagOnSeInfos)
                {
                    PlaySeImpl(seInfo);
                }

                GlobalEvent.Invoke(Main.MainEvent.GlobalCloseItemList);

                if (!string.IsNullOrEmpty(_relationFlagOn))
                {
                    // Skipped when the related flag already exists, so its current value is kept.
                    if (!screenData.HasAttributeKey(_relationFlagOn))
                    {
                        screenData.SetFlag(_relationFlagOn);
                    }
                }
            }
            else
            {
                param.ScreenStateId = _flagOffState;
                
                foreach (var seInfo in _flagOffSeInfos)
                {
                    PlaySeImpl(seInfo);
                }
            }
            // The state change is sent right after the immediate sounds start; delayed sounds play
            // later.
            Receiver.Trigger(param);
        }

        /// <summary>
        /// A delay of exactly 0 plays the sound now. Any other value schedules it with
        /// DOVirtual.DelayedCall after that many seconds.
        /// </summary>
        private void PlaySeImpl(SeInfo seInfo)
        {
            if (seInfo.Delay == 0)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(seInfo.SeAsseName);
            }
            else
            {
                DOVirtual.DelayedCall(seInfo.Delay, () =>
                {
                    SingletonMonoBehaviour<SoundManager>.I.Se.Play(seInfo.SeAsseName);
                });
            }
        }
    }
}
