/*
 * A ring moves toward the player along -z at the player's _flySpeed and grows in once within
 * _openRange. It scores once, when it comes within the player's _pickupRange. On pickup it adds
 * _scoreValue × streak to the score and raises the streak. It also may enlarge the streak text or
 * level up, swaps its Yellow child for Green, starts the boost particles and plays a sound pitched
 * by the streak.
 */
using UnityEngine;

public class Ring : MonoBehaviour {

	private Transform	_thisTransform;
	private Transform	_player;
	private bool		_passed = false;

	public float		_openRange = 10;
	private bool		_opened = false;

	public float		_minRotation;
	public float		_maxRotation;

	public float		_offsetX;
	public float		_offsetY;

	public float		_speedUp = 5;

	public float		_scoreValue = 100;

	void Start ()
	{
		_thisTransform = transform;
		_player = GameObject.FindGameObjectWithTag("Player").transform;

		// Green is shown only after the ring is passed.
		transform.Find("Green").gameObject.SetActive(false);

		// Starts at zero scale, so it is invisible until the player is within _openRange.
		_thisTransform.localScale = Vector3.zero;

		// Sets y to the negated ControlsMouse._limitVertical; the random y offset below only
		// raises it, up to _offsetY higher.
		float aux = ((ControlsMouse)_player.GetComponent(typeof(ControlsMouse)))._limitVertical * -1;
		Vector3 pos = _thisTransform.position;
		pos.y = aux;
		_thisTransform.position = pos;

		aux = Random.Range(_minRotation, _maxRotation);
		Vector3 angles = _thisTransform.localEulerAngles;
		angles.y = aux;
		_thisTransform.localEulerAngles = angles;

		aux = _thisTransform.position.x + Random.Range(-_offsetX, _offsetX);
		pos = _thisTransform.position;
		pos.x = aux;
		_thisTransform.position = pos;

		aux = _thisTransform.position.y + Random.Range(0, _offsetY);
		pos = _thisTransform.position;
		pos.y = aux;
		_thisTransform.position = pos;
	}

	void Update () {
		// The ring moves, not the player, so _flySpeed drives how fast rings arrive.
		float aux = _thisTransform.position.z - ((Player)_player.GetComponent(typeof(Player)))._flySpeed * Time.deltaTime;
		Vector3 pos = _thisTransform.position;
		pos.z = aux;
		_thisTransform.position = pos;

		if(Vector3.Distance(_thisTransform.position, _player.position) < _openRange)
		{
			// Eases toward full scale by 5 × deltaTime each frame, about 8% of the gap at 60 fps.
			_thisTransform.localScale = Vector3.Lerp(_thisTransform.localScale, Vector3.one, Time.deltaTime * 5);
		}

		// _passed makes the ring score once; it keeps moving afterwards.
		if(Vector3.Distance(_thisTransform.position, _player.position) < ((Player)_player.GetComponent(typeof(Player)))._pickupRange && !_passed)
		{
			_passed = true;

			// Uses the streak before it is raised: 100 × streak 3 adds 300, then the streak
			// becomes 4.
			Player._score = (int)(Player._score + _scoreValue * ((Player)_player.GetComponent(typeof(Player)))._streak);
			((Player)_player.GetComponent(typeof(Player)))._scoreText.text = Player._score.ToString();

			((Player)_player.GetComponent(typeof(Player)))._streak = ((Player)_player.GetComponent(typeof(Player)))._streak + 1;

			Vector3 scale;

			// Past 10 the text grows as 0.09 + 0.01 × streak, so streak 11 gives 0.2; the next
			// block caps it at 0.4, reached at streak 31.
			if(((Player)_player.GetComponent(typeof(Player)))._streak > 10)
			{
				aux = 0.09f + ((Player)_player.GetComponent(typeof(Player)))._streak * 0.01f;

				scale = ((Player)_player.GetComponent(typeof(Player)))._streakText.transform.localScale;
				scale.y = aux;
				scale.x = aux;
				((Player)_player.GetComponent(typeof(Player)))._streakText.transform.localScale = scale;
			}

			if(((Player)_player.GetComponent(typeof(Player)))._streakText.transform.localScale.x > 0.4f)
			{
				aux = 0.4f;
				scale = ((Player)_player.GetComponent(typeof(Player)))._streakText.transform.localScale;
				scale.y = aux;
				scale.x = aux;
				((Player)_player.GetComponent(typeof(Player)))._streakText.transform.localScale = scale;
			}

			// The threshold rises by _scoreIncrement × the old level: 5000, then 7000, then 11000;
			// at most one level is gained per pickup.
			if(Player._score > ((Player)_player.GetComponent(typeof(Player)))._scoreToLevel)
			{
				((Player)_player.GetComponent(typeof(Player)))._scoreToLevel += ((Player)_player.GetComponent(typeof(Player)))._scoreIncrement * ((Player)_player.GetComponent(typeof(Player)))._level;
				((Player)_player.GetComponent(typeof(Player)))._level += 1;
				((Player)_player.GetComponent(typeof(Player)))._flySpeed += ((Player)_player.GetComponent(typeof(Player)))._levelUpSpeed;

				foreach(Transform t in ((Player)_player.GetComponent(typeof(Player)))._levelUpEffects)
				{
					Instantiate(t);
				}
			}

			transform.Find("Yellow").gameObject.SetActive(false);
			transform.Find("Green").gameObject.SetActive(true);

			// Boost restarts only when none is running; _boostTime is set inside the loop, so an
			// empty _boost array leaves it unchanged.
			if(((Player)_player.GetComponent(typeof(Player)))._boostTime <= 0)
			{
				foreach(Transform b in ((Player)_player.GetComponent(typeof(Player)))._boost)
				{
					((Player)_player.GetComponent(typeof(Player)))._boostTime = 1;
					b.particleSystem.Play();
				}
			}
			
			// Pitch is streak × _streakPitch (4 × 0.05 = 0.2), clamped between the source's
			// current pitch and _streakPitchMax.
			audio.pitch = Mathf.Clamp( ((Player)_player.GetComponent(typeof(Player)))._streak * ((Player)_player.GetComponent(typeof(Player)))._streakPitch, audio.pitch, ((Player)_player.GetComponent(typeof(Player)))._streakPitchMax);
			audio.Play();
		}
	}
}
