/*
 * Opens URLLink in the system browser once, as soon as the component starts.
 */
using UnityEngine;

[System.Serializable]
public class LoadURL : MonoBehaviour
{
		public string URLLink = "http://activeden.net/category/unity-3d";
	
		// Use this for initialization
		public virtual void Start ()
		{
				Application.OpenURL (URLLink);
		}
}
