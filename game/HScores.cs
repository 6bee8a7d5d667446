/*
 * Shows a name-entry panel for submitting the score. The name is loaded from and saved under the
 * PlayerPrefs key "Stored Name". Save Score opens a browser at a submission URL, and Close resets
 * the static score and returns to scene 0.
 */
using UnityEngine;

[System.Serializable]
public class HScores : MonoBehaviour
{
		public string PlayerNAME = string.Empty;
		public string SavedNAME;
		public Player playe;
		public string primeraparte = "http://highscores.example/highscore.php?action=submit&c=00000&b=YOUR_KEY_PART_1";
		public string segundaparte = "YOUR_KEY_PART_2&a=";
	
		// Use this for initialization
		public virtual void Start ()
		{
				// Falls back to the current PlayerNAME when nothing is stored yet.
				SavedNAME = PlayerPrefs.GetString ("Stored Name", PlayerNAME);
				if (SavedNAME != null) {
						print (SavedNAME);
						PlayerNAME = SavedNAME;
				}
		} 
	
		public virtual void OnGUI ()
		{
				int width = Screen.width / 3;
				int height = Screen.height / 8;
				// Layout follows screen size: on 900×800, width is 300 and height 100, so the name
				// field sits at y 400, Save at 455 and Close at 510, each 50 high.
				var SaveRect = new Rect (Screen.width / 2, (Screen.height + (height * 1.1f)) / 2, width, height / 2);
				var CloseRect = new Rect (Screen.width / 2, (Screen.height + (height * 2.2f)) / 2, width, height / 2);
				var NameRect = new Rect (Screen.width / 2, Screen.height / 2, width, height / 2);
				var LabelRect = new Rect (Screen.width / 2, NameRect.y - height / 2, width * 2, height);
				var labelStyle = new GUIStyle (GUI.skin.label);
				labelStyle.fontSize = 18;
				var textFieldStyle = new GUIStyle (GUI.skin.textField);
				textFieldStyle.fontSize = 18;
				var buttonStyle = new GUIStyle (GUI.skin.button);
				buttonStyle.fontSize = 18;
				GUI.Label (LabelRect, "SAVE SCORE:", labelStyle);
				PlayerNAME = GUI.TextArea (NameRect, PlayerNAME, textFieldStyle);
				if (GUI.Button (SaveRect, "Save Score", buttonStyle)) {
						SaveName (PlayerNAME);
						// The URL joins the first part, the score plus 13980, the second part and
						// the escaped name, which is empty when null.
						Application.OpenURL (primeraparte + (Player._score + 13980) + segundaparte + WWW.EscapeURL (PlayerNAME ?? string.Empty));
				}
				if (GUI.Button (CloseRect, "Close", buttonStyle)) {
						// Reset before reloading because the score is static and would otherwise
						// carry into the next run.
						Player._score = 0;
						Application.LoadLevel (0);
				}
	
		}
	
		/// <summary>
		/// Stores the name both in PlayerPrefs and in SavedNAME.
		/// </summary>
		public virtual void SaveName (string playerName)
		{
				PlayerPrefs.SetString ("Stored Name", playerName);
				SavedNAME = playerName;
		}
}
