/*
 * Places an obstacle at spawn at the bottom of the vertical limit read from ControlsMouse on the
 * player. It gets a random yaw, a random x offset within ±_offset and, when _flip is set, a 50%
 * chance of mirroring on x. Each frame it then moves along negative z at the Player's fly speed
 * per second.
 */
using UnityEngine;

[System.Serializable]
public class Obstacle : MonoBehaviour
{
		Transform _thisTransform;
		Transform _player;
		public float _minRotation;
		public float _maxRotation;
		public float _offset;
		public bool _flip;
		public float _slowDown = 5;
	
		// Use this for initialization
		public virtual void Start ()
		{
				_thisTransform = transform;
			_player = GameObject.FindGameObjectWithTag ("Player").transform;
				Vector3 startPos = _thisTransform.position;
				startPos.y = ((ControlsMouse)_player.GetComponent (typeof(ControlsMouse))) ._limitVertical * -1;
				_thisTransform.position = startPos;
				Vector3 euler = _thisTransform.localEulerAngles;
				euler.y = Random.Range (_minRotation, _maxRotation);
				_thisTransform.localEulerAngles = euler;
				Vector3 posX = _thisTransform.position;
				posX.x += Random.Range (-_offset, _offset);
				_thisTransform.position = posX;
		if(_flip){
		if (Random.value > 0.5f) {
				Vector3 scale = _thisTransform.localScale;
				scale.x *= -1;
				_thisTransform.localScale = scale;
			}
		}
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
				Vector3 pos = _thisTransform.position;
				// The speed is read every frame, so level-ups also speed up obstacles already in
				// flight.
				pos.z -= ((Player)_player.GetComponent (typeof(Player))) ._flySpeed * Time.deltaTime;
				_thisTransform.position = pos;
		}
}
