// Stand-in for part of the Unity 4 engine API (UnityEngine), not Unity itself: objects, game objects,
// components, behaviours and transforms, as the game's scripts and the example host call them.
using System;
using System.Collections.Generic;
using SN = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool alive { get { return !destroyed; } }

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || !a.alive, bNull = (object)b == null || !b.alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object o) { return base.Equals(o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Copies the object with its children and components into the running scene; the copy starts next frame.</summary>
		public static Object Instantiate(Object original)
		{
			Component component = original as Component;
			GameObject source = component ? component.gameObject : (GameObject)original;
			GameObject copy = source.Clone();
			copy.name = source.name + "(Clone)";
			return component ? copy.components[source.components.IndexOf(component)] : (Object)copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is Component ? ((Component)copy).transform : ((GameObject)copy).transform;
			t.position = position;
			t.eulerAngles = Quaternion.ToEuler(rotation.q);
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		/// <summary>Removes the object at the end of the frame in which t seconds have passed.</summary>
		public static void Destroy(Object obj, float t) { Engine.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		internal readonly List<Component> components = new List<Component>();

		/// <summary>Makes an object with a Transform in the running scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf = value; }

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity calls Awake on a component as soon as it is added. This stub calls nothing
			// here, and its frame loop only sends Start, Update, OnGUI and OnTriggerEnter.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>The first active object with this tag.</summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy); }

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.components.Clear();
			foreach (Component c in components) copy.components.Add(c.Copy(copy));
			copy.transform.parentTransform = null;
			copy.transform.children = new List<Transform>();
			foreach (Transform child in transform.children)
			{
				Transform t = child.gameObject.Clone().transform;
				t.parentTransform = copy.transform;
				copy.transform.children.Add(t);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		internal override bool alive { get { return !destroyed && gameObject.alive; } }

		public Transform transform { get { return gameObject.transform; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public ParticleSystem particleSystem { get { return (ParticleSystem)GetComponent(typeof(ParticleSystem)); } }
		public ParticleEmitter particleEmitter { get { return (ParticleEmitter)GetComponent(typeof(ParticleEmitter)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }
		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }

		internal Component Copy(GameObject owner)
		{
			// MemberwiseClone copies each field as it is, so a field that points at an object
			// inside the copied hierarchy still points at the original. Unity's Instantiate points
			// such references at the copies.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Console.WriteLine(message); }
	}

	/// <summary>Position, rotation and scale; a child's local values are relative to its parent (scale aside).</summary>
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				if (parentTransform) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value) value.children.Add(this);
				// Only the world position is kept; localEulerAngles is left as it was, so the
				// world rotation changes under a turned parent, whereas Unity keeps the world
				// rotation too.
				position = p;
			}
		}

		SN.Quaternion rotation { get { return parentTransform ? parentTransform.rotation * Quaternion.Euler(localEulerAngles) : Quaternion.Euler(localEulerAngles); } }

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.position + Vector3.From(SN.Vector3.Transform(localPosition.sn, parentTransform.rotation)) : localPosition; }
			set { localPosition = parentTransform ? Vector3.From(SN.Vector3.Transform((value - parentTransform.position).sn, SN.Quaternion.Inverse(parentTransform.rotation))) : value; }
		}

		public Vector3 eulerAngles
		{
			get { return parentTransform ? Quaternion.ToEuler(rotation) : localEulerAngles; }
			set { localEulerAngles = parentTransform ? Quaternion.ToEuler(SN.Quaternion.Inverse(parentTransform.rotation) * Quaternion.Euler(value)) : value; }
		}

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			// relativeTo is ignored: this always turns about the object's own axes, unlike Unity,
			// which turns about world axes for Space.World.
			localEulerAngles = Quaternion.ToEuler(Quaternion.Euler(localEulerAngles) * Quaternion.Euler(eulerAngles));
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		/// <summary>Turns the object's forward (z) axis to the point, with no roll.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude == 0) return;
			eulerAngles = new Vector3((float)-Math.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		/// <summary>The child with this name, active or not.</summary>
		public Transform Find(string name) { return children.Find(c => c.gameObject.name == name); }
	}
}
