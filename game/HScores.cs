using UnityEngine;

[System.Serializable]
public class HScores : MonoBehaviour
{
		public string PlayerNAME = string.Empty;
		public string SavedNAME;
		public Player playe;
		/// <summary>
		/// The submit link is built as primeraparte + score + segundaparte + name, so segundaparte
		/// must end with the name parameter key.
		/// </summary>
		public string primeraparte = "http://highscores.example/highscore.php?action=submit&c=00000&b=YOUR_KEY_PART_1";
		public string segundaparte = "YOUR_KEY_PART_2&a=";
	
		// Use this for initialization
		public virtual void Start ()
		{
				// Falls back to the current PlayerNAME when nothing is stored, so SavedNAME is not
				// null afterwards.
				SavedNAME = PlayerPrefs.GetString ("Stored Name", PlayerNAME);
				if (SavedNAME != null) {
						print (SavedNAME);
						PlayerNAME = SavedNAME;
				}
		} 
	
		public virtual void OnGUI ()
		{
				// Sizes are fractions of the screen, so the form scales with resolution; the
				// controls start at the horizontal centre.
				int width = Screen.width / 3;
				int height = Screen.height / 8;
				var Enter1Rect = new Rect (Screen.width / 2, (Screen.height + (height * 1.1f)) / 2, width, height / 2);
				var Enter2Rect = new Rect (Screen.width / 2, (Screen.height + (height * 2.2f)) / 2, width, height / 2);
				var Input1Rect = new Rect (Screen.width / 2, Screen.height / 2, width, height / 2);
				var Input2Rect = new Rect (Screen.width / 2, Input1Rect.y - height / 2, width * 2, height);
				var textFieldStyleLabel = new GUIStyle (GUI.skin.label);
				textFieldStyleLabel.fontSize = 18;
				var textFieldStyle = new GUIStyle (GUI.skin.textField);
				textFieldStyle.fontSize = 18;
				var textLabel = new GUIStyle (GUI.skin.button);
				textLabel.fontSize = 18;
				GUI.Label (Input2Rect, "SAVE SCORE:", textFieldStyleLabel);
				PlayerNAME = GUI.TextArea (Input1Rect, PlayerNAME, textFieldStyle);
				if (GUI.Button (Enter1Rect, "Save Score", textLabel)) {
						SaveName (PlayerNAME);
						// The score in the URL is offset by 13980, so whatever reads it must
						// subtract the same amount; the name is URL-escaped.
						Application.OpenURL (primeraparte + (Player._score + 13980) + segundaparte + WWW.EscapeURL (PlayerNAME ?? string.Empty));
				}
				if (GUI.Button (Enter2Rect, "Close", textLabel)) {
						// The score is static, so it has to be reset before reloading scene 0 or
						// it would carry into the next run.
						Player._score = 0;
						Application.LoadLevel (0);
				}
	
		}
	
		/// <summary>
		/// The parameter hides the PlayerNAME field; it stores the argument both in PlayerPrefs and
		/// in SavedNAME.
		/// </summary>
		public virtual void SaveName (string PlayerNAME)
		{
				PlayerPrefs.SetString ("Stored Name", PlayerNAME);
				SavedNAME = PlayerNAME;
		}
}
