/*
 * Turns the legacy particle emitter on while the tagged Player's _flySpeed is at least _highSpeed,
 * and off otherwise; emission starts off.
 */
using UnityEngine;

public class SpeedEffect : MonoBehaviour {

	private Transform _player;

	void Start () {
		_player = GameObject.FindGameObjectWithTag("Player").transform;
		particleEmitter.emit = false;
	}

	void Update () {
		if(_player.GetComponent(typeof(Player)) != null)
		{
			if(((Player)_player.GetComponent(typeof(Player)))._flySpeed >= ((Player)_player.GetComponent(typeof(Player)))._highSpeed)
			{
				particleEmitter.emit = true;
			}
			else
			{
				particleEmitter.emit = false;
			}
		}
	}
}
