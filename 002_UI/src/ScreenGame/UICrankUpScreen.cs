/*
 * Handles a crank. Equipping the crank item fits it, and the crank button then plays a cinema-mode
 * sequence that turns the crank and raises a door. Two flags on Data record the fitted and
 * finished stages, and OnStart turns them back into states 1 and 3.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using UnityEngine;
using UnityEngine.UI;
using Garrotra.Logics.Sounds;


namespace ScreenGame
{
    public class UICrankUpScreen : UIScreen
    {
        public const int ScreenId = 10413;
        public const string Key_SetCrank = "Key_SetCrank";
        public const string Key_CrankExecuted = "Key_CrankExecuted";

        public const int NeedCrankItemId = 12401;

        [SerializeField] private Button _setCrankButton;
        [SerializeField] private Button _crankExecuteButton;
        [SerializeField] private GameObject _crank;
        [SerializeField] private GameObject _door;

        private Coroutine _CrankExecuteProcess;

        protected override void OnStart()
        {
	        // The finished flag is checked first, so it wins over the fitted flag.
	        if (Data.HasFlag(Key_CrankExecuted))
	        {
		        StateChangeRequest(3, true);
	        }
	        else if (Data.HasFlag(Key_SetCrank))
	        {
		        StateChangeRequest(1, true);
	        }

	        _setCrankButton.onClick.AddListener(OnSetCrankButton);
	        _crankExecuteButton.onClick.AddListener(OnCrankExecuteButton);
        }

        private void OnSetCrankButton()
        {
	        // Other equipped items are ignored without a message.
	        if (Main.MainController.EquipItemId == NeedCrankItemId)
	        {
		        SingletonMonoBehaviour<SoundManager>.I.Se.Play("ate-latch", 0.4f);
		        Data.SetFlag(Key_SetCrank);
		        var item = new GDEItemData(NeedCrankItemId.ToString());
		        GlobalEvent.Invoke(Main.MainEvent.GlobalConsumeItem, item);
		        GlobalEvent.Invoke(Main.MainEvent.GlobalCloseItemList);
		        StateChangeRequest(1, true);
	        }
        }

        private void OnCrankExecuteButton()
        {
	        // Never cleared, so the sequence runs at most once per screen instance.
	        if (_CrankExecuteProcess != null) return;
	        
	        _CrankExecuteProcess = StartCoroutine(CrankExecuteProcess());
        }

        private IEnumerator CrankExecuteProcess()
        {
	        // State 2 is applied at once, before the one-second wait.
	        StateChangeRequest(2, true);
	        
	        GlobalEvent.Invoke(Main.MainEvent.GlobalCinemaModeOn);
	        yield return new WaitForSeconds(1.0f);
	        
	        SingletonMonoBehaviour<SoundManager>.I.Se.Play("lift", 0.4f);
	        SingletonMonoBehaviour<SoundManager>.I.Se.Play("sewing_machine4", 0.4f);
	        // The door tween is not awaited. It runs its 5 seconds alongside the crank, which
	        // takes 3 loops of 1.6 seconds, 4.8 seconds in all, so the door finishes about 0.2
	        // seconds after the crank and within the following one-second wait.
	        _door.transform.DOLocalMoveY(605, 5.0f);
	        // SetRelative makes each loop add -360 to the current angle, so the crank turns three
	        // full times.
	        yield return _crank.transform.DOLocalRotate(new Vector3(0, 0.0f, -360), 1.6f).SetRelative(true).SetLoops(3).WaitForCompletion();
	        yield return new WaitForSeconds(1.0f);
	        
	        GlobalEvent.Invoke(Main.MainEvent.GlobalCinemaModeOff);
	        // Set only after the animation. UIElevator1FPanelScreen reads this flag from this
	        // screen's saved data.
	        Data.SetFlag(Key_CrankExecuted);
	        
	        StateChangeRequest(3, true);
        }
    }
}
