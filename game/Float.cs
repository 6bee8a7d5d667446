/*
 * Bobs the object up and down and sways it about z with sine waves of Time.time; each motion runs
 * only when its range is above zero.
 */
using UnityEngine;

[System.Serializable]
public class Float : MonoBehaviour
{
		Transform _thisTransform;
		public float _floatRange = 1;
		public float _floatSpeed = 1;
		public float _rotateRange = 10;
		public float _rotateSpeed = 1;
	
		// Use this for initialization
		public virtual void Start ()
		{
				_thisTransform = transform;
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
				if (_floatRange > 0) {
						Vector3 localPos = _thisTransform.localPosition;
						// Sets local y outright rather than adding, so any authored y is replaced;
						// range 1 and speed 1 swing between −1 and 1 every 6.28 seconds.
						localPos.y = Mathf.Sin (_floatSpeed * Time.time) * _floatRange;
						_thisTransform.localPosition = localPos;
				}
				if (_rotateRange > 0) {
						Vector3 localEuler = _thisTransform.localEulerAngles;
						localEuler.z = Mathf.Sin (_rotateSpeed * Time.time) * _rotateRange;
						_thisTransform.localEulerAngles = localEuler;
				}
		}
}
