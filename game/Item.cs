/*
 * A collectible that spawns at zero scale at the bottom of the play area, randomly yawed and
 * offset, then checks its distance to the Player each frame. Within pickup range it adds its value
 * times the streak to the static score and updates the score text. It then raises the streak, may
 * level the player up, starts boost effects and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Item : MonoBehaviour
{
		Transform _thisTransform;
		Transform _player;
		private bool _passed;
		public float _minRotation;
		public float _maxRotation;
		public float _offsetX;
		public float _offsetY;
		public float _speedUp = 5;
		public float _scoreValue = 100;
	
		// Use this for initialization
		public virtual void Start ()
		{
				_thisTransform = transform;
				_player = GameObject.FindGameObjectWithTag ("Player").transform;

				_thisTransform.localScale = Vector3.zero;
				Vector3 startPos = _thisTransform.position;
				// Starts at the bottom edge of the vertical limit read from ControlsMouse on the
				// player.
				startPos.y = ((ControlsMouse)_player.GetComponent (typeof(ControlsMouse))) ._limitVertical * -1;
				_thisTransform.position = startPos;
				Vector3 euler = _thisTransform.localEulerAngles;
				euler.y = Random.Range (_minRotation, _maxRotation);
				_thisTransform.localEulerAngles = euler;
				Vector3 posX = _thisTransform.position;
				posX.x += Random.Range (-_offsetX, _offsetX);
				_thisTransform.position = posX;
				// _offsetY is a float, so the float overload of Random.Range gives any rise from 0
				// to _offsetY.
				Vector3 posY = _thisTransform.position;
				posY.y += Random.Range (0, _offsetY);
				_thisTransform.position = posY;
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
				if (Vector3.Distance (_thisTransform.position, _player.position) < ((Player)_player.GetComponent (typeof(Player))) ._pickupRange) {
						if (!_passed) {
								// The flag stops a second award, because Destroy only takes effect
								// after this frame.
								_passed = true;
								// At value 100 and streak 3 this adds 300, truncated to int.
								Player._score = (int)(Player._score + _scoreValue * ((Player)_player.GetComponent (typeof(Player))) ._streak);
								((Player)_player.GetComponent (typeof(Player))) ._scoreText.text = Player._score.ToString ();
								((Player)_player.GetComponent (typeof(Player))) ._streak = ((Player)_player.GetComponent (typeof(Player))) ._streak + 1;
								// Level-up example: threshold 1000, increment 500 and level 2 give
								// a new threshold of 2000, level 3, and _levelUpSpeed more fly
								// speed.
								if (Player._score > ((Player)_player.GetComponent (typeof(Player))) ._scoreToLevel) {
										((Player)_player.GetComponent (typeof(Player))) ._scoreToLevel = ((Player)_player.GetComponent (typeof(Player))) ._scoreToLevel + ((Player)_player.GetComponent (typeof(Player))) ._scoreIncrement * ((Player)_player.GetComponent (typeof(Player))) ._level;
										((Player)_player.GetComponent (typeof(Player))) ._level = ((Player)_player.GetComponent (typeof(Player))) ._level + 1;
										((Player)_player.GetComponent (typeof(Player))) ._flySpeed = ((Player)_player.GetComponent (typeof(Player))) ._flySpeed + ((Player)_player.GetComponent (typeof(Player))) ._levelUpSpeed;
										foreach (Transform effect in ((Player)_player.GetComponent (typeof(Player))) ._levelUpEffects) {
												Instantiate (effect);
										}
								}
								Destroy (gameObject);
								// This still runs after the Destroy call; only when no boost is
								// running does every boost effect play, with _boostTime set to 1.
								if (!(((Player)_player.GetComponent (typeof(Player))) ._boostTime > 0)) {
										foreach (Transform boost in ((Player)_player.GetComponent (typeof(Player))) ._boost) {
												((Player)_player.GetComponent (typeof(Player))) ._boostTime = 1;
												boost.particleSystem.Play ();
										}
								}
						}
				}
		}
}
