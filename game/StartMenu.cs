using UnityEngine;
using UnityScript.Lang;

public class StartMenu : MonoBehaviour
{
	public GUISkin              GUIskin; 

	public Vector2              DefaultResolution;
	private Vector2             ResolutionRatio;

	public Texture2D            TitleTexture;
	private float               TitlePosX;
	public Rect                 TitleRect;

	public string[]             MenuText;
	private Array               MenuTextPosX                = new Array();

	public Transform[]          MenuActions;
	private object              MenuCopy; 
	private int                 MenuIndex;

	public int                  _firstItemX                 = 0;
	public int                  _firstItemY                 = 0;
	public int                  _cascadeX                   = 20;
	public int                  _cascadeY                   = 20;
	
	public Transform            MenuLevel;
	public double               _menuSpeed                   = 100;

	void Start ()
	{
		// The title starts fully off-screen to the left, one texture width out.
		if(TitleTexture) TitlePosX = -TitleTexture.width;

		for (MenuIndex = 0; MenuIndex < MenuText.Length; MenuIndex++)
		{
			// Each item starts off-screen to the left by 40 px per character.
			MenuTextPosX.Push(-(MenuText[MenuIndex].Length * 40));
		}

		MenuLevel = transform;

		// Scales design-resolution rects to the screen: 1920 wide on a 960 default gives 2.
		ResolutionRatio.x = Screen.width / DefaultResolution.x;
		ResolutionRatio.y = Screen.height / DefaultResolution.y;
	}

	void OnGUI ()
	{
		GUI.skin = GUIskin;

		if (MenuLevel == transform)
		{
			// Each call closes _menuSpeed × deltaTime of the remaining gap, at most all of it, so the
			// title and items never overshoot; OnGUI runs once per GUI event, often several times a frame.
			float step = Mathf.Clamp((float)(_menuSpeed * Time.deltaTime), 0, 1);

			// The title holds still for 0.3 s after load.
			if (Time.timeSinceLevelLoad > 0.3)
			{
				if(TitleTexture) TitlePosX = TitlePosX - (TitlePosX - TitleRect.x * ResolutionRatio.x) * step;
			}
			
			if(TitleTexture) GUI.DrawTexture (new Rect(TitlePosX, TitleRect.y * ResolutionRatio.y, TitleRect.width * ResolutionRatio.x, TitleRect.height * ResolutionRatio.y), TitleTexture);

			// Each item slides in as the title does, to its cascade place; a click starts its action
			// and hides the menu until that action hands MenuLevel back.
			for (MenuIndex = 0; MenuIndex < MenuText.Length; MenuIndex++)
			{
				if (Time.timeSinceLevelLoad > 0.3) MenuTextPosX[MenuIndex] = System.Convert.ToSingle(MenuTextPosX[MenuIndex]) - (System.Convert.ToSingle(MenuTextPosX[MenuIndex]) - (_firstItemX + MenuIndex * _cascadeX) * ResolutionRatio.x) * step;
				if (GUI.Button (new Rect(System.Convert.ToSingle(MenuTextPosX[MenuIndex]), (_firstItemY + MenuIndex * _cascadeY) * ResolutionRatio.y, MenuText[MenuIndex].Length * 40 * ResolutionRatio.x, 40 * ResolutionRatio.y), MenuText[MenuIndex]))
				{
					MenuCopy = Instantiate(MenuActions[MenuIndex]);
					MenuLevel = (Transform)MenuCopy;
				}
			}
		}
	}
}
