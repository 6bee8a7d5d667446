/*
 * Spawns rings or obstacles at this object's position, measuring progress in distance flown (fly
 * speed × deltaTime) rather than seconds. A countdown switches between a rings section and an
 * obstacles section, each with its own spawn spacing. An accumulator fires one random prefab from
 * the current section's array whenever enough distance has passed.
 */
using UnityEngine;

[System.Serializable]
public class Dispenser : MonoBehaviour
{
		Transform _thisTransform;
		Transform _player;
	
		public int _level = 1;
		public int _pointsToLevel = 5000;
		public int _pointsIncrement = 2000;
	
		public Transform[] _obstacles;
		public float _obstaclesRate;
		private float _obstaclesRateCount;
	
		public float _LimitHorizontal;
		public float _LimitVertical;
	
		public Transform[] _rings;
	
	
		public float _changeSection = 5;
		public string _section = "rings";
	
		// Use this for initialization
		public virtual void Start ()
		{
				_thisTransform = transform;
				_player = GameObject.FindGameObjectWithTag ("Player").transform;
				// Starting the accumulator full makes the first Update spawn straight away.
				_obstaclesRateCount = _obstaclesRate;
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
				if (_changeSection > 0) {
						_changeSection -= ((Player)_player.GetComponent (typeof(Player))) ._flySpeed * Time.deltaTime;
				} else {
						// Int overload, so the next section lasts 30 to 49 units of distance.
						_changeSection = Random.Range (30, 50);
						if (_section == "rings") { 
								_section = "obstacles";
								// Obstacles are spaced 20 units apart and rings 10, so rings come
								// twice as densely.
								_obstaclesRate = 20;
						} else {
								_section = "rings";
								_obstaclesRate = 10;
						}
				}
				_obstaclesRateCount += ((Player)_player.GetComponent (typeof(Player))) ._flySpeed * Time.deltaTime;
				if (_obstaclesRateCount >= _obstaclesRate) {
						// Reset to zero, not reduced by the rate, so any overshoot is dropped: at
						// 0.3 per frame and rate 10, a spawn comes every 34 frames.
						_obstaclesRateCount = 0;
						if (_section == "obstacles") {
								// An empty _obstacles array fails here.
								Instantiate (_obstacles [Random.Range (0, _obstacles.Length)], _thisTransform.position, Quaternion.identity);
						} else if (_section == "rings") {
								Instantiate (_rings [Random.Range (0, _rings.Length)], _thisTransform.position, Quaternion.identity);
						}
				}
		}
	
		public virtual void OnDrawGizmos ()
		{
				// Draws the limit rectangle at this object's own depth.
				Gizmos.DrawLine (new Vector3 (-_LimitHorizontal, _LimitVertical, transform.position.z), new Vector3 (_LimitHorizontal, _LimitVertical, transform.position.z));
				Gizmos.DrawLine (new Vector3 (_LimitHorizontal, _LimitVertical, transform.position.z), new Vector3 (_LimitHorizontal, -_LimitVertical, transform.position.z));
				Gizmos.DrawLine (new Vector3 (_LimitHorizontal, -_LimitVertical, transform.position.z), new Vector3 (-_LimitHorizontal, -_LimitVertical, transform.position.z));
				Gizmos.DrawLine (new Vector3 (-_LimitHorizontal, -_LimitVertical, transform.position.z), new Vector3 (-_LimitHorizontal, _LimitVertical, transform.position.z));
		}
}
