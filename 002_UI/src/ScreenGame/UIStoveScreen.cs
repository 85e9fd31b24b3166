/*
 * Runs a stove puzzle tracked by five saved flags. The player places newspaper and then lights it
 * with a match, which fires FireProcess. A snow cup placed on the stove is boiled by HotProcess,
 * either when placed onto a lit stove or when the fire starts with the cup already there. Clicking
 * the boiled cup gives the hot cup item. During both cinematics ResetCallback removes every button
 * listener and SetupCallback adds them back at the end. Each removal is paired with exactly one
 * re-add, so listeners never pile up. OnStart rebuilds all visuals from the flags, with the door
 * always shown closed.
 */
using DG.Tweening;
using GameDataEditor;
using Main;
using System.Collections;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using Garrotra.EasyEvent;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIStoveScreen : UIScreen
    {
        public const int ScreenId = 10310;

        /// <summary>
        /// Flags: snow cup sitting on the stove, newspaper placed, fire lit, hot cup taken, and
        /// water boiled.
        /// </summary>
        const string Key_SetSnowCup = nameof(Key_SetSnowCup);
        const string Key_SetNewspaper = nameof(Key_SetNewspaper);
        public const string Key_Fire = nameof(Key_Fire);
        const string Key_GetHotCup = nameof(Key_GetHotCup);
        const string Key_Boiled = nameof(Key_Boiled);

        public const int NewspaperItemId = 10209;
        const int MatchItemId = 11601;
        const int SnowCupItemId = 10802;
        const int HotCupItemId = 10803;

        [SerializeField] Button _openButton;
        [SerializeField] Button _closeButton;
        [SerializeField] GameObject _open;
        [SerializeField] GameObject _close;
        [SerializeField] Button _setCupButton;
        [SerializeField] GameObject _cupImage;
        [SerializeField] Button _setNewspaperButton;
        [SerializeField] Image _newsPaperImage;
        [SerializeField] Button _setFireButton;
        [SerializeField] Image _fireLight;
        [SerializeField] ParticleSystem _effectFire;
        [SerializeField] ParticleSystem _effectSteam;

        protected override void OnStart()
        {
            SetupCallback();

            var isFire = Data.HasFlag(Key_Fire);
            var isSetNews = Data.HasFlag(Key_SetNewspaper);
            var isSetCup = Data.HasFlag(Key_SetSnowCup);
            var isGotHotCup = Data.HasFlag(Key_GetHotCup);
            var isBoiled = Data.HasFlag(Key_Boiled);

            _open.SetActive(false);
            _close.SetActive(true);
            // The cup stays visible until the hot cup is taken; the newspaper is hidden once
            // burnt; steam shows only for a boiled cup still on the stove.
            _cupImage.SetActive(isSetCup && !isGotHotCup);
            _newsPaperImage.gameObject.SetActive(isSetNews && !isFire);
            _fireLight.gameObject.SetActive(isFire);
            if(isFire)
            {
                PlayFireSound();
            }
            _effectSteam.gameObject.SetActive(_cupImage.activeSelf && isBoiled);
        }

        void SetupCallback()
        {
            _openButton.onClick.AddListener(OnOpenButton);
            _closeButton.onClick.AddListener(OnCloseButton);
            _setCupButton.onClick.AddListener(OnSetCupButton);
            _setNewspaperButton.onClick.AddListener(OnSetNewspaperButton);
            _setFireButton.onClick.AddListener(OnSetFireButton);
        }

        void ResetCallback()
        {
            _openButton.onClick.RemoveListener(OnOpenButton);
            _closeButton.onClick.RemoveListener(OnCloseButton);
            _setCupButton.onClick.RemoveListener(OnSetCupButton);
            _setNewspaperButton.onClick.RemoveListener(OnSetNewspaperButton);
            _setFireButton.onClick.RemoveListener(OnSetFireButton);
        }

        protected override void InActivate()
        {
            base.InActivate();
            // Stops the sound-effect player, passing 0.5f, so the fire sounds started in
            // PlayFireSound are stopped when the screen is deactivated.
            SoundManager.I.Se.Stop(0.5f);
        }

        /// <summary>
        /// The fire particle effect plays only while the door is open; OnCloseButton stops it
        /// again.
        /// </summary>
        void OnOpenButton()
        {
            SoundManager.I.Se.Play("metal_door_close_2", 0.4f);
            _open.SetActive(true);
            _close.SetActive(false);
            if(Data.HasFlag(Key_Fire))
            {
                _effectFire.Play();
                _fireLight.gameObject.SetActive(true);
            }
        }

        void OnCloseButton()
        {
            SoundManager.I.Se.Play("doornobu_k", 0.4f);
            _open.SetActive(false);
            _close.SetActive(true);
            if(_effectFire.isPlaying)
            {
                _effectFire.Stop();
            }
        }

        /// <summary>
        /// Three cases are tried in order. A boiled cup is handed over as the hot cup. An unboiled
        /// cup on the stove is silently given back and its flag cleared. Otherwise an equipped snow
        /// cup is placed, and it boils at once if the fire is already lit.
        /// </summary>
        void OnSetCupButton()
        {
            // After the hot cup is taken, the cup slot is inert for good.
            if (Data.HasFlag(Key_GetHotCup))
                return;

            if (Data.HasFlag(Key_Boiled))
            {
                Data.SetFlag(Key_GetHotCup);
                var item = new GDEItemData(HotCupItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalPickupItem, item);
                _cupImage.SetActive(false);
                _effectSteam.gameObject.SetActive(false);
            }
            else if(Data.HasFlag(Key_SetSnowCup))
            {
                _cupImage.SetActive(false);
                SoundManager.I.Se.Play("pot", 0.4f);
                Data.RemoveAttribute(Key_SetSnowCup);
                var item = new GDEItemData(SnowCupItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalSilentPickupItem, item);
            }
            else
            {
                if(MainController.EquipItemId == SnowCupItemId)
                {
                    _cupImage.SetActive(true);
                    Data.SetFlag(Key_SetSnowCup);
                    var item = new GDEItemData(SnowCupItemId.ToString());
                    GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, item);
                    SoundManager.I.Se.Play("pot", 0.4f);
                    if(Data.HasFlag(Key_Fire))
                    {
                        StartCoroutine(HotProcess(true));
                    }
                }
            }
        }

        void OnSetNewspaperButton()
        {
            if(MainController.EquipItemId == NewspaperItemId && !Data.HasFlag(Key_SetNewspaper))
            {
                _newsPaperImage.gameObject.SetActive(true);
                Data.SetFlag(Key_SetNewspaper);
                var item = new GDEItemData(NewspaperItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, item);
                SoundManager.I.Se.Play("newspaper", 0.4f);
            }
        }

        void OnSetFireButton()
        {
            // Lighting needs the match equipped, newspaper already placed and no fire yet, so the
            // match is consumed only once.
            if(MainController.EquipItemId == MatchItemId && !Data.HasFlag(Key_Fire) && Data.HasFlag(Key_SetNewspaper))
            {
                var item = new GDEItemData(MatchItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, item);
                Data.SetFlag(Key_Fire);
                SoundManager.I.Se.Play("fire03_a", 0.4f);
                StartCoroutine(FireProcess());
            }
        }

        /// <summary>
        /// Blocks input and enters cinema mode. It starts the fire sound after 1 second and the
        /// flames after 1.5 seconds, fading the light in from 0 to 1 over 1 second. It waits for
        /// the 2-second newspaper fade and a further second. If the cup was already placed it hands
        /// over to HotProcess without asking it to reopen cinema mode or remove listeners again.
        /// Otherwise it closes cinema mode and restores the listeners itself.
        /// </summary>
        IEnumerator FireProcess()
        {
            ResetCallback();
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOn);
            yield return new WaitForSeconds(1);
            PlayFireSound();
            yield return new WaitForSeconds(0.5f);
            _effectFire.Play();
            _fireLight.gameObject.SetActive(true);
            _fireLight.DOFade(1, 1).From(0);
            yield return _newsPaperImage.DOFade(0, 2).WaitForCompletion();
            yield return new WaitForSeconds(1);
            if (Data.HasFlag(Key_SetSnowCup))
            {
                yield return HotProcess(false);
            }
            else
            {
                GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOff);
                SetupCallback();
            }
        }

        IEnumerator HotProcess(bool needCinemaModeOn)
        {
            // The snow cup was consumed when it was placed.
            Data.SetFlag(Key_Boiled);
            // True only when boiling starts from a cup placed on a lit stove; FireProcess has
            // already done both of these steps.
            if (needCinemaModeOn)
            {
                ResetCallback();
                GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOn);
            }
            // Steam appears 2 seconds in, and cinema mode ends 4 seconds in. Buttons return one
            // second after that.
            yield return new WaitForSeconds(2);
            _effectSteam.gameObject.SetActive(true);
            yield return new WaitForSeconds(2);
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOff);
            yield return new WaitForSeconds(1);
            SetupCallback();
        }

        void PlayFireSound()
        {
            SoundManager.I.Se.Play("danro_fire", 0.05f, true);
            SoundManager.I.Se.Play("danro_fire2", 0.05f, true);
        }
    }
}
