/*
 * Draws three stacked buttons on every GUI pass: PLAY loads scene index 1, while HIGHSCORES and
 * MORE GAMES open web pages.
 */
using System;
using UnityEngine;

[Serializable]
public class menu1 : MonoBehaviour {
	public string PlayerNAME = string.Empty;
	public string SavedNAME;
	public virtual void Start() {
	}
	
	public virtual void Update() {
	}
	
	public virtual void OnGUI() {
		int width_space = Screen.width / 2;
		int height_space = Screen.height / 8;
		// Integer division makes the x offset 0; for example, width 1281 gives width_space 640 and
		// (1281 - 1280) / 2 = 0, so the buttons span the left half.
		Rect highscores_rect = new Rect((Screen.width - 2 * width_space) / 2, Screen.height / 2, width_space, height_space);
		Rect gooary_rect = new Rect((Screen.width - 2 * width_space) / 2, (Screen.height + height_space * 2.1f) / 2, width_space, height_space);
		// For height 800 the button tops are 295, 400 and 505, which leaves 5-pixel gaps.
		Rect play_rect = new Rect((Screen.width - 2 * width_space) / 2, (Screen.height - height_space * 2.1f) / 2, width_space, height_space);
		GUIStyle button_style = new GUIStyle(GUI.skin.button);
		button_style.fontSize = 24;
		if (GUI.Button(play_rect, "PLAY", button_style)) {
			Application.LoadLevel(1);
		}
		if (GUI.Button(highscores_rect, "HIGHSCORES", button_style)) {
			Application.OpenURL("http://highscores.gamestudio.example/HIGHSCORES_BOARD_ID");
		}
		if (GUI.Button(gooary_rect, "MORE GAMES", button_style)) {
			Application.OpenURL("http://www.gamestudio.example/ads/appwall.html");
		}
	}
	
}
