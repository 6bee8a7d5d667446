/*
 * After _enterDelay seconds, eases the object toward _enterPos while spinning it about z, then
 * switches itself off once _disableAfter runs out.
 */
using UnityEngine;

[System.Serializable]
public class MoveObject : MonoBehaviour
{
		Transform _thisTransform;
		public Vector3 _enterPos;
		public float _enterDelay = 1;
		public float _enterSpeed = 1;
		public float _enterSpin = 150;
		public float _disableAfter = 2;
	
		// Use this for initialization
		public virtual void Start ()
		{
				_thisTransform = transform;	
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
				if (_enterDelay > 0) {
						_enterDelay -= Time.deltaTime;
				} else {
						// Moving a fixed fraction of the remaining gap each frame slows the
						// approach; spin is distance times _enterSpin, so 0.5 away at 150 gives
						// 75°.
						_thisTransform.position = Vector3.Lerp (_thisTransform.position, _enterPos, _enterSpeed * Time.deltaTime);
						float zrot = Vector3.Distance (_thisTransform.position, _enterPos) * _enterSpin;
						Vector3 euler = _thisTransform.localEulerAngles;
						euler.z = zrot;
						_thisTransform.localEulerAngles = euler;
				}
				// Counts from the start, delay included.
				_disableAfter -= Time.deltaTime;
				if (_disableAfter <= 0) {
						enabled = false;
				}
		}
}
