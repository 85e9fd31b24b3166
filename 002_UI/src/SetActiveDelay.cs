/*
 * Waits _delay seconds after Start, then deactivates one object and activates another. Either
 * target may be left unset and is then skipped.
 */
using System.Collections;
using UnityEngine;

public class SetActiveDelay : MonoBehaviour {

	[SerializeField] private float _delay;
	[SerializeField] private GameObject _inActiveTarget;
	[SerializeField] private GameObject  activeTarget;

	IEnumerator Start () {
		yield return new WaitForSeconds(_delay);
		if(_inActiveTarget != null)
		{
			_inActiveTarget.SetActive(false);
		}
		if(activeTarget != null)
		{
			activeTarget.SetActive(true);
		}
	}
}
