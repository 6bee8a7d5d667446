/*
 * Draws the how-to-play image and a BACK button, with rects authored for DefaultResolution and
 * scaled to the screen. Pressing BACK points the main camera's StartMenu.MenuLevel at the camera's
 * own transform and destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class HowToPlay : MonoBehaviour
{
		public GUISkin GUIskin;
		public Vector2 DefaultResolution;
		private Vector2 ResolutionRatio;
		public Texture2D HowToPlayTexture;
		public Rect HowToPlayRect;
		public Rect BackButtonRect;

		// Use this for initialization
		public virtual void Start ()
		{
				// Ratios are taken once, so later resizes are ignored; at default 800×480 on a
				// 1600×960 screen every rect doubles.
				ResolutionRatio.x = Screen.width / DefaultResolution.x;
				ResolutionRatio.y = Screen.height / DefaultResolution.y;
		}

		public virtual void OnGUI ()
		{
				GUI.skin = GUIskin;
				GUI.depth = 0;
		GUI.DrawTexture(new Rect(HowToPlayRect.x * ResolutionRatio.x, HowToPlayRect.y * ResolutionRatio.y, HowToPlayRect.width * ResolutionRatio.x, HowToPlayRect.height * ResolutionRatio.y), HowToPlayTexture);
		if(GUI.Button(new Rect(BackButtonRect.x * ResolutionRatio.x, BackButtonRect.y * ResolutionRatio.y, BackButtonRect.width * ResolutionRatio.x, BackButtonRect.height * ResolutionRatio.y), "BACK")) 
		{
			((StartMenu)Camera.main.GetComponent(typeof(StartMenu))).MenuLevel = Camera.main.transform;
			Destroy(gameObject);
		}
		}
}
