/*
 * Holds the flying player's state: lives, speed, streak and level counters, and a static score.
 * Ring reads these counters and raises them on pickup. Each frame Update picks an animation,
 * refreshes the three text meshes and shrinks the streak text. Once _controlDelay has run out,
 * Update steers toward _targetPos, or spins while hurt. A trigger hit makes the player hurt for
 * one second, resets the streak, shakes the main camera and costs a life. Scene 2 loads when lives
 * are at zero while hurt.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	[System.NonSerialized]
	public static int				_score = 0;
	private Transform 				_thisTransform;
	/// <summary>
	/// Seconds before steering begins, counted down in Update.
	/// </summary>
	public double 					_controlDelay = 2;
	public Transform[]				_controlEffects;
	private bool					_control = false;

	public float 					_highSpeed = 25;

	public int						_vidas = 3;

	/// <summary>
	/// Start seeds it with the starting position, so the player holds still until it is changed.
	/// </summary>
	public Vector3					_targetPos;
	public float					_sideSpeed = 20;

	public float					_flySpeed = 1;
	public TextMesh					_speedText;

	public float					_pickupRange = 1;
	/// <summary>
	/// Seconds of hurt left; while positive, further hits are ignored and steering is replaced by a
	/// spin.
	/// </summary>
	public float					_hurt;
	public Transform[]				_boost;
	/// <summary>
	/// Ring sets this to 1 when it starts the boost particles; after it runs out, Update stops
	/// them.
	/// </summary>
	internal float					_boostTime;

	public int						_streak = 1;
	public TextMesh					_streakText;
	internal float					_streakPitch = 0.05f;
	internal float					_streakPitchMax = 1;
	internal float					_streakBonus = 200;

	public ParticleSystem			_crashEffect;
	public ParticleSystem			_splashEffect;
	public TextMesh					_scoreText;

	public int						_level = 1;
	public int						_scoreToLevel = 5000;
	public int						_scoreIncrement = 2000;
	public float					_levelUpSpeed = 1;
	public Transform[]				_levelUpEffects;

	void Start () {
		_thisTransform = transform;
		_targetPos = _thisTransform.position;
		foreach(Transform b in _boost)
		{
			b.particleSystem.Stop();
		}
	}

	void Update () {
		if(_hurt > 0)
		{
			animation.Play("hurt");
			if(_vidas <= 0)
			{
				Application.LoadLevel(2);
			}
		}
		else
		{
			if(_flySpeed >= _highSpeed)
			{
				animation.Play("fast");
			}
			else
			{
				animation.Play("idle");
			}
		}

		_scoreText.text = _score.ToString();
		_speedText.text = _flySpeed.ToString();
		_streakText.text = _streak + "X";

		// Shrinks by 0.005 per frame until x is at most 0.1, so a scale of 0.2 takes 20 frames; x
		// is copied from y to keep both equal.
		if(_streakText.transform.localScale.x > 0.1f)
		{
			Vector3 streakScale = _streakText.transform.localScale;
			float scaleAux = streakScale.y - 0.005f;
			streakScale.y = scaleAux;
			streakScale.x = scaleAux;
			_streakText.transform.localScale = streakScale;
		}

		// When the delay ends, one frame enables control and spawns _controlEffects once; steering
		// starts the frame after.
		if(_controlDelay > 0)
		{
			_controlDelay -= Time.deltaTime;
		}
		else if(!_control)
		{
			_control = true;
			foreach(Transform t in _controlEffects)
			{
				Instantiate(t);
			}
		}
		else
		{
			if(_hurt > 0)
			{
				_hurt -= Time.deltaTime;
				// Spins at 600 × _hurt degrees per second, so the spin slows as _hurt decays.
				_thisTransform.Rotate(Vector3.right * 600 * _hurt * Time.deltaTime);
			}
			else
			{
				// Closes deltaTime × _sideSpeed of the gap each frame: at 60 fps and 20, one third
				// per frame.
				_thisTransform.position = Vector3.Lerp(_thisTransform.position,	_targetPos, Time.deltaTime * _sideSpeed);

				// Below y = -1 the splash emits, following the player's x.
				if(_thisTransform.position.y < -1)
				{
					_splashEffect.enableEmission = true;
					Vector3 splashPos = _splashEffect.transform.position;
					splashPos.x = _thisTransform.position.x;
					_splashEffect.transform.position = splashPos;
				}
				else
				{
					_splashEffect.enableEmission = false;
				}
				
				// Pitch and roll are 10 degrees per unit of offset from the target, so 0.5 above
				// it gives 5 degrees; yaw is forced to 0.
				Vector3 angles = _thisTransform.localEulerAngles;
				angles.x = (_thisTransform.position.y - _targetPos.y) * 10;
				_thisTransform.localEulerAngles = angles;
				angles = _thisTransform.localEulerAngles;
				angles.y = 0;
				_thisTransform.localEulerAngles = angles;
				angles = _thisTransform.localEulerAngles;
				angles.z = (_thisTransform.position.x - _targetPos.x) * 10;
				_thisTransform.localEulerAngles = angles;
			}

			if(_boostTime > 0)
			{
				_boostTime -= Time.deltaTime;
			}
			else if(_boostTime != 0)
			{
				foreach(Transform b in _boost)
				{
					b.particleSystem.Stop();
				}
			}
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		// Only one hit counts per hurt period.
		if(_hurt <= 0)
		{
			_hurt = 1;
			_streak = 1;
			((Shake)Camera.main.GetComponent(typeof(Shake)))._shake = 1;
			_crashEffect.transform.position = _thisTransform.position;
			_crashEffect.Play();
			_crashEffect.audio.Play();
			_vidas--;
		}
	}
}
