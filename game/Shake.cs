/*
 * Jitters x and y around the position saved in Start while _shake is positive, by up to 0.1 ×
 * _shake. _shake decays by one per second; Player sets it to 1 on a hit.
 */
using UnityEngine;

public class Shake : MonoBehaviour {

	public Transform	_thisTransform;
	internal Vector3	_initPos;
	public float		_shake;

	void Start () {
		_thisTransform = transform;
		_initPos = _thisTransform.position;
	}

	void Update () {
		if(_shake > 0)
		{
			float aux = _initPos.x + Random.Range(-_shake, _shake) * 0.1f;
			Vector3 pos = _thisTransform.position;
			pos.x = aux;
			_thisTransform.position = pos;

			aux = _initPos.y + Random.Range(-_shake, _shake) * 0.1f;
			pos = _thisTransform.position;
			pos.y = aux;
			_thisTransform.position = pos;

			_shake-= Time.deltaTime;
		}
		else if(_shake != 0)
		{
			_shake = 0;
			_thisTransform.position = _initPos;
		}
	}
}
