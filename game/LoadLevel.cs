using UnityEngine;

[System.Serializable]
public class LoadLevel : MonoBehaviour
{
		public int _level = 1;
	
		// Use this for initialization
		public virtual void Start ()
		{
				// Loads the scene with this build index as soon as the object starts.
				Application.LoadLevel (_level);
		}
}
