/*
 * Animates this object's material from the Player's fly speed each frame, driving the shader's
 * WaveSpeed vector and scrolling the main texture sideways, so faster flight gives faster motion.
 */
using UnityEngine;

[System.Serializable]
public class AnimateUVW : MonoBehaviour
{
		Transform _thisTransform;
		Transform _player;
	
		// Use this for initialization
		public virtual void Start ()
		{
				_thisTransform = transform;
				_player = GameObject.FindGameObjectWithTag ("Player").transform;
		}

		// Update is called once per frame
		public virtual void Update ()
		{
				renderer.material.SetVector ("WaveSpeed", new Vector4 (0, ((Player)_player.GetComponent (typeof(Player))) ._flySpeed * 20, 0, ((Player)_player.GetComponent (typeof(Player))) ._flySpeed * 20));
				Vector2 offset = renderer.material.mainTextureOffset;
				// Not scaled by deltaTime, so the shift is per frame: at _flySpeed 10 the offset
				// drops by 0.001 every frame.
				offset.x = offset.x - 0.0001f * ((Player)_player.GetComponent (typeof(Player))) ._flySpeed;
				renderer.material.mainTextureOffset = offset;
		}
}
