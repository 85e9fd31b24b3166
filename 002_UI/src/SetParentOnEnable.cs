/*
 * On every enable, moves _target under this object and puts it at the local origin.
 */
using UnityEngine;

public class SetParentOnEnable : MonoBehaviour {

	[SerializeField] private GameObject _target;

	private void OnEnable() {
		if(_target != null)
		{
			// Passing false keeps the target's local transform values instead of its world
			// position.
			_target.transform.SetParent(this.transform, false);
			_target.transform.localPosition = Vector3.zero;
		}	
	}
}
