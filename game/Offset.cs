using UnityEngine;

[System.Serializable]
public class Offset : MonoBehaviour
{
		Transform _player;
		float _distance;
	
		// Use this for initialization
		public virtual void Start ()
		{
				_player = GameObject.FindGameObjectWithTag ("Player").transform;
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
				// Scrolls at a constant 0.1 UV per second; _player is found but does not affect
				// the speed.
				_distance += 0.1f * Time.deltaTime;
				renderer.material.mainTextureOffset = new Vector2 (_distance, 0);
		}
}
