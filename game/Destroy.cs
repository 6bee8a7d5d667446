using UnityEngine;

[System.Serializable]
public class Destroy : MonoBehaviour
{
		/// <summary>
		/// Seconds until this object is destroyed, counted from Start.
		/// </summary>
		public double _destroyAfter = 3;
	
		// Use this for initialization
		public virtual void Start ()
		{
				// The Destroy component's own name is shadowed here, so this resolves to
				// Object.Destroy and schedules removal of the whole GameObject.
				Destroy (gameObject, (float)_destroyAfter);
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
	
		}
}
