/*
 * Runs a key-turning puzzle: Left and Right step the key through four orientations, tween it
 * there, and compare each result with the next entry of a fixed answer sequence. A wrong turn
 * resets progress. Finishing the sequence flags the back screen as unlocked, consumes the scope
 * item when its count is above zero, fades the arrows and returns to the back screen.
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
	public class UIBoxKeyScreen : UIScreen
	{
		public const int ScreenId = 10531;
		
		public const string Key_Unlock = "Unlock";
		public const int BackScreenId = 10530;
		
		[SerializeField] private Button _left;
		[SerializeField] private Button _right;
		[SerializeField] private RectTransform _key;
		[SerializeField] float _duration;
		[SerializeField] private CanvasGroup _arrowCanvas;

		/// <summary>
		/// Expected rotation type after each successful turn; values 0 to 3 map to angles in
		/// RotationImpl.
		/// </summary>
		private int[] _answerRotationTypes = new[]{0, 1, 0, 3, 0, 1, 2, 1, 0};
		/// <summary>
		/// Index of the answer the next turn must match. It starts at 1, so the first turn is
		/// checked against element 1; after a wrong turn it drops to 0. Example: from type 0, Right
		/// gives type 1, which equals element 1, so the index moves to 2.
		/// </summary>
		private int _challengeIndex = 1;
		private int _rotationType;

		/// <summary>
		/// Non-null while a turn is running; Left and Right ignore clicks until it is cleared.
		/// </summary>
		private Coroutine _rotationImpl;

		protected override void OnAwake()
		{
			_left.onClick.AddListener(Left);
			_right.onClick.AddListener(Right);
		}

		protected override void InActivate()
		{
			base.InActivate();
			if (_rotationImpl != null)
			{
				// Stops a running turn so its tween wait and answer check do not go on while the
				// screen is inactive.
				StopCoroutine(_rotationImpl);
			}
		}

		private void Left()
		{
			if (_rotationImpl != null) return;

			// Wraps 0 to 3, so four Left presses bring the key back to its starting orientation.
			if (_rotationType == 0)
			{
				_rotationType = 3;
			}
			else
			{
				_rotationType--;
			}

			_rotationImpl = StartCoroutine(RotationImpl());
		}

		private void Right()
		{
			if (_rotationImpl != null) return;

			// Wraps 3 to 0, the mirror of Left.
			if (_rotationType == 3)
			{
				_rotationType = 0;
			}
			else
			{
				_rotationType++;
			}
			_rotationImpl = StartCoroutine(RotationImpl());
		}

		private IEnumerator RotationImpl()
		{
			SingletonMonoBehaviour<SoundManager>.I.Se.Play("130222_134428_pipe", 0.4f);
			var rotation = Vector3.zero;
			// Type 0 keeps z at 0; each higher type is 90 degrees less, modulo 360. For example,
			// type 1 is 270 and type 3 is 90.
			switch (_rotationType)
			{
				case 1 :
				    rotation.z = 270;
					break;
				case 2 :
					rotation.z = 180;
					break;
				case 3 :
					rotation.z = 90;
					break;
			}
			// The answer is checked only after the tween has finished.
			yield return _key.DOLocalRotate(rotation, _duration).WaitForCompletion();
			if (_answerRotationTypes[_challengeIndex] == _rotationType)
			{
			    _challengeIndex++;
				// With nine answers, completion needs eight correct turns in a row from the start,
				// or nine after any miss.
				if (_answerRotationTypes.Length == _challengeIndex)
				{
					// The flag is written to the back screen's saved data, not to this screen's
					// Data.
					new GDEScreenData(BackScreenId.ToString()).SetFlag(Key_Unlock);
					
					var scope = new GDEItemData(UIKnifeScreen.ScopeWithoutStringItemId.ToString());
					if (scope.Count > 0)
					{
						GlobalEvent.Invoke(Main.MainEvent.GlobalConsumeItem, scope);
					}

					SingletonMonoBehaviour<SoundManager>.I.Se.Play("lever", 0.4f);
					
					yield return _arrowCanvas.DOFade(0.0f, 0.3f).WaitForCompletion();
					yield return new WaitForSeconds(1f);
					
					SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
					SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(BackScreenId, false);
					// Ends without clearing _rotationImpl, so button presses stay ignored during
					// the fade and the screen change.
					yield break;
				}
			}
			else
			{
				_challengeIndex = 0;
			}
			// Cleared so the next click can start another turn.
			_rotationImpl = null;
		}
	}
}
