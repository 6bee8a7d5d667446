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
				bool flipEnabled = true;
				_thisTransform = transform;
			_player = GameObject.FindGameObjectWithTag ("Player").transform;
				// Requires a ControlsMouse on the Player; obstacles sit at the bottom edge of the
				// steering range.
				float ylerp = ((ControlsMouse)_player.GetComponent (typeof(ControlsMouse))) ._limitVertical * -1;
				Vector3 startPos = _thisTransform.position;
				startPos.y = ylerp;
				_thisTransform.position = startPos;
				float zrot = Random.Range (_minRotation, _maxRotation);
				Vector3 euler = _thisTransform.localEulerAngles;
				euler.y = zrot;
				_thisTransform.localEulerAngles = euler;
				float posx = _thisTransform.position.x + Random.Range (-_offset, _offset);
				Vector3 posX = _thisTransform.position;
				posX.x = posx;
				_thisTransform.position = posX;
		// With _flip set, half of the spawns are mirrored along x.
		if(_flip == flipEnabled){
		if (Random.value > 0.5f) {
				float flip = _thisTransform.localScale.x * -1;
				Vector3 scale = _thisTransform.localScale;
				scale.x = flip;
				_thisTransform.localScale = scale;
			}
		}
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
				// Obstacles move toward the player at fly speed, so level speed-ups bring them in
				// faster.
				float posz = _thisTransform.position.z - ((Player)_player.GetComponent (typeof(Player))) ._flySpeed * Time.deltaTime;
				Vector3 pos = _thisTransform.position;
				pos.z = posz;
				_thisTransform.position = pos;
		}
}
