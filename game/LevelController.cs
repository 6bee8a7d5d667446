using UnityEngine;

[System.Serializable]
public class LevelController : MonoBehaviour
{
		Transform _thisTransform;
		Transform _player;
	
		public int _level = 1;
		/// <summary>
		/// Not read anywhere here; Player's _scoreToLevel fields drive levelling.
		/// </summary>
		public int _coinsToLevel = 5000;
		public int _coinsIncrement = 2000;
	
		// Use this for initialization
		public virtual void Start ()
		{
				_thisTransform = transform;
				_player = GameObject.FindGameObjectWithTag ("Player").transform;
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
	
		}
}
