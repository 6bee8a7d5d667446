/*
 * Each frame turns the object to face _targetTransform if set, otherwise the fixed world point
 * _targetPosition; flipLook then spins it 180° about its own up axis so its back faces the target.
 */
using UnityEngine;

[System.Serializable]
public class LookAtTarget : MonoBehaviour
{
		Transform _thisTransform;
	
		public Transform _targetTransform;
		public Vector3 _targetPosition = Vector3.zero;
	public bool flipLook;
	
		// Use this for initialization
		public virtual void Start ()
		{
				_thisTransform = transform;
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
				if (_targetTransform) {
						_thisTransform.LookAt (_targetTransform);
				} else {
						_thisTransform.LookAt (_targetPosition);
				}
		if (flipLook) {
				_thisTransform.Rotate(Vector3.up * 180, Space.Self);
			}	
		}
}
