// Stand-in for part of the Unity 4 engine API (UnityEngine), not Unity itself: the components that the
// game's scripts drive. Nothing is drawn or played; what a renderer, particle system, audio source or
// animation would use is kept as state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>The camera on the first active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g ? (Camera)g.GetComponent(typeof(Camera)) : null;
			}
		}
	}

	public class Collider : Component
	{
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset;
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

		public void SetVector(string propertyName, Vector4 vector) { vectors[propertyName] = vector; }

		public Vector4 GetVector(string propertyName) { return vectors[propertyName]; }
	}

	public class Renderer : Component
	{
		Material own;

		/// <summary>Made on first use, so each copy of a prefab has its own.</summary>
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class GUIText : Behaviour
	{
		Material own;

		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip now playing (kept by this stand-in only).</summary>
		public string playing { get; private set; }

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	/// <summary>Art is a blank placeholder: a size and nothing in it.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
