/*
 * Draws three buttons in the left third of the screen. PLAY AGAIN and MENU reset the static
 * Player._score before loading scene 1 or 0, and MORE GAMES opens a web page.
 */
using System;
using UnityEngine;

[Serializable]
public class menu2 : MonoBehaviour {
	public string PlayerNAME = string.Empty;
	public string SavedNAME;
	public virtual void Start() {
	}
	
	public virtual void Update() {
	}
	
	public virtual void OnGUI() {
		int width_space = Screen.width / 3;
		int height_space = Screen.height / 8;
		Rect menu_rect = new Rect(0, Screen.height / 2, width_space, height_space);
		// The rows use the same 1.05-height offsets around the midpoint as a half-width layout.
		Rect gooary_rect = new Rect(0, (Screen.height + height_space * 2.1f) / 2, width_space, height_space);
		Rect play_rect = new Rect(0, (Screen.height - height_space * 2.1f) / 2, width_space, height_space);
		GUIStyle button_style = new GUIStyle(GUI.skin.button);
		button_style.fontSize = 24;
		if (GUI.Button(play_rect, "PLAY AGAIN", button_style)) {
			// The score is cleared before the load, so the next scene starts from zero rather than
			// from the previous total.
			Player._score = 0;
			Application.LoadLevel(1);
		}
		if (GUI.Button(menu_rect, "MENU", button_style)) {
			Player._score = 0;
			Application.LoadLevel(0);
		}
		if (GUI.Button(gooary_rect, "MORE GAMES", button_style)) {
			Application.OpenURL("http://www.gamestudio.example/ads/appwall.html");
		}
	}
	
}
