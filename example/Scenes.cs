// The example host's scenes: builds scenes 0 (title menu), 1 (race) and 2 (game over) from the game's
// classes with their inspector values, as Unity would from the saved scene files. Art is blank.
using UnityEngine;

/// <summary>
/// Each builder below runs inside Engine.Load after the previous scene's objects are cleared, so
/// every new GameObject made here joins the running scene. Objects handed to Engine.Prefab are
/// taken back out and serve only as templates for Instantiate.
/// </summary>
public static class Scenes
{
	/// <summary>Steer with ControlsMobile; ControlsMouse stays on the player, disabled.</summary>
	public static bool mobile;

	/// <summary>
	/// Must run before the first Engine.Load, which looks the builder up in Engine.scenes by index.
	/// The mouse starts at (480, 320), the centre of the 960 by 640 screen.
	/// </summary>
	public static void Register()
	{
		Screen.width = 960;
		Screen.height = 640;
		Input.mousePosition = new Vector3(480, 320, 0);
		Engine.scenes[0] = Title;
		Engine.scenes[1] = Race;
		Engine.scenes[2] = GameOver;
	}

	static GameObject Make(string name, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Built anew in each scene because Load clears the old one; the MainCamera tag is what
	/// Camera.main searches for.
	/// </summary>
	static GameObject Camera()
	{
		GameObject camera = Make("Main Camera", 0, 2, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>
	/// The name is what GUI.DrawTexture records, so it appears in the show command's output.
	/// </summary>
	static Texture2D Art(string name, int width, int height) { return new Texture2D(width, height) { name = name }; }

	static void Title()
	{
		GameObject camera = Camera();
		StartMenu menu = camera.AddComponent<StartMenu>();
		menu.DefaultResolution = new Vector2(960, 640);
		menu.TitleTexture = Art("Title", 400, 100);
		menu.TitleRect = new Rect(520, 40, 400, 100);
		menu.MenuText = new string[] { "PLAY", "HOW TO PLAY", "MORE GAMES" };
		menu._firstItemX = 500;
		menu._firstItemY = 200;
		menu._cascadeX = 10;
		menu._cascadeY = 80;
		menu._menuSpeed = 6;
		GameObject play = new GameObject("Play");
		// Level 1 is the race, as registered in Register.
		play.AddComponent<LoadLevel>()._level = 1;
		HowToPlay help = new GameObject("How To Play").AddComponent<HowToPlay>();
		help.DefaultResolution = new Vector2(960, 640);
		help.HowToPlayTexture = Art("Instructions", 440, 360);
		help.HowToPlayRect = new Rect(500, 60, 440, 360);
		help.BackButtonRect = new Rect(600, 460, 240, 60);
		GameObject more = new GameObject("More Games");
		more.AddComponent<LoadURL>().URLLink = "http://www.gamestudio.example/games/";
		// Prefab takes these three objects out of the scene, so none of them runs in the title
		// scene and only copies made by Instantiate ever run. The array has one prefab per entry
		// of MenuText, in the same order.
		menu.MenuActions = new Transform[] { Engine.Prefab(play), Engine.Prefab(help.gameObject), Engine.Prefab(more) };
		camera.AddComponent<menu1>();
		camera.AddComponent<MenuScript>();
		AdmobBanner banner = camera.AddComponent<AdmobBanner>();
		banner.publisherId = "ca-app-pub-0000000000000000/1111111111";
		banner.testDevice = "TEST-DEVICE-1";
		banner.refreshRate = 30;
		Make("Gull", 6, 3, 10).AddComponent<Float>();
		// The target (0, 2, -10) is the camera's position as set in Camera.
		Make("Lighthouse", -6, 0, 20).AddComponent<LookAtTarget>()._targetPosition = new Vector3(0, 2, -10);
	}

	static void Race()
	{
		GameObject camera = Camera();
		camera.AddComponent<Shake>();
		camera.AddComponent<TiltOrientation>();

		GameObject body = Make("Player", 0, 0, 0);
		body.tag = "Player";
		Player player = body.AddComponent<Player>();
		ControlsMouse mouse = body.AddComponent<ControlsMouse>();
		mouse._limitHorizontal = 5;
		mouse._limitVertical = 3;
		// The disabled ControlsMouse is skipped by the frame loop, which runs only enabled
		// behaviours; ControlsMobile gets the same 5 by 3 limits.
		if (mobile)
		{
			mouse.enabled = false;
			ControlsMobile touch = body.AddComponent<ControlsMobile>();
			touch._limitHorizontal = 5;
			touch._limitVertical = 3;
		}
		body.AddComponent<Animation>();
		// Engine.Triggers treats each collider as a box built from the object's position and
		// localScale, so the player's box is 1 unit on each side.
		body.AddComponent<Collider>();
		player._controlDelay = 1;
		player._flySpeed = 20;
		player._highSpeed = 24;
		player._levelUpSpeed = 2;
		player._scoreToLevel = 500;
		player._scoreIncrement = 500;
		player._scoreText = Make("Score", -4, 5, 0).AddComponent<TextMesh>();
		player._speedText = Make("Speed", 4, 5, 0).AddComponent<TextMesh>();
		player._streakText = Make("Streak", 0, 5, 0).AddComponent<TextMesh>();
		player._streakText.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		player._crashEffect = Make("Crash", 0, 0, 0).AddComponent<ParticleSystem>();
		player._crashEffect.gameObject.AddComponent<AudioSource>();
		player._splashEffect = Make("Splash", 0, -1.5f, 0).AddComponent<ParticleSystem>();
		// The boosts sit at x -0.5 and 0.5 beside the player; see Child for why these work as
		// local offsets.
		player._boost = new Transform[] { Child(body, "Boost L", -0.5f), Child(body, "Boost R", 0.5f) };
		foreach (Transform boost in player._boost) boost.gameObject.AddComponent<ParticleSystem>();

		GameObject go = new GameObject("Go");
		go.AddComponent<GUIText>();
		go.AddComponent<FadeOut>()._fadeoutSpeed = 0.5;
		go.AddComponent<Destroy>()._destroyAfter = 2;
		GameObject hint = new GameObject("Hint");
		hint.AddComponent<GUITexture>();
		hint.AddComponent<FadeOut>()._fadeoutSpeed = 0.5;
		hint.AddComponent<Destroy>()._destroyAfter = 2;
		player._controlEffects = new Transform[] { Engine.Prefab(go), Engine.Prefab(hint) };
		GameObject levelUp = Make("Level Up", 0, 10, 5);
		levelUp.AddComponent<TextMesh>().text = "LEVEL UP";
		levelUp.AddComponent<Renderer>();
		MoveObject move = levelUp.AddComponent<MoveObject>();
		move._enterPos = new Vector3(0, 3, 5);
		move._enterDelay = 0.2f;
		move._enterSpeed = 3;
		move._disableAfter = 1.5f;
		levelUp.AddComponent<FadeOut>()._fadeoutSpeed = 0.5;
		levelUp.AddComponent<Destroy>()._destroyAfter = 2;
		player._levelUpEffects = new Transform[] { Engine.Prefab(levelUp) };

		// The dispenser is placed at z = 60, ahead of the player at z = 0.
		Dispenser dispenser = Make("Dispenser", 0, 0, 60).AddComponent<Dispenser>();
		dispenser._obstaclesRate = 10;
		dispenser._changeSection = 40;
		dispenser._LimitHorizontal = 5;
		dispenser._LimitVertical = 3;
		GameObject ring = new GameObject("Ring");
		Ring r = ring.AddComponent<Ring>();
		r._openRange = 20;
		r._minRotation = -30;
		r._maxRotation = 30;
		r._offsetX = 4;
		r._offsetY = 3;
		ring.AddComponent<AudioSource>().pitch = 0;
		ring.AddComponent<Destroy>()._destroyAfter = 5;
		// These children leave the scene with the ring when it is made a prefab below, since
		// Engine.Prefab recurses into children.
		Child(ring, "Yellow", 0);
		Child(ring, "Green", 0);
		dispenser._rings = new Transform[] { Engine.Prefab(ring) };
		dispenser._obstacles = new Transform[] { Obstacle("Rock", 1.5f, false), Obstacle("Reef", 3, true) };

		GameObject water = Make("Water", 0, -2, 30);
		water.AddComponent<Renderer>();
		water.AddComponent<AnimateUVW>();
		GameObject sky = Make("Sky", 0, 10, 100);
		sky.AddComponent<Renderer>();
		sky.AddComponent<Offset>();
		Make("Buoy", -6, -1.5f, 15).AddComponent<Float>();
		GameObject lines = Make("Speed Lines", 0, 0, 5);
		lines.AddComponent<ParticleEmitter>();
		lines.AddComponent<SpeedEffect>();
		LookAtTarget sign = Make("Sign", 6, 2, 20).AddComponent<LookAtTarget>();
		sign._targetTransform = camera.transform;
		sign.flipLook = true;
		Make("Level", 0, 0, 0).AddComponent<LevelController>();
		Item star = Make("Star", 5, 0, 0).AddComponent<Item>();
		star._offsetX = 0;
		star._offsetY = 0;
	}

	/// <summary>
	/// Make sets a world position and the parent setter keeps it, so x becomes the local offset
	/// only while the parent is at the origin and unturned, as both callers' parents are. Under a
	/// moved parent, for example one at x = 2, passing 0.5 would give a local x of -1.5.
	/// </summary>
	static Transform Child(GameObject parent, string name, float x)
	{
		GameObject child = Make(name, x, 0, 0);
		child.transform.parent = parent.transform;
		return child.transform;
	}

	/// <summary>
	/// localScale doubles as the collider box. Against the player's 1-unit box, the x extents
	/// overlap when twice the x distance is under width + 1, so a Rock (1.5 wide) touches when the
	/// centres are less than 1.25 apart.
	/// </summary>
	static Transform Obstacle(string name, float width, bool flip)
	{
		GameObject g = new GameObject(name);
		g.transform.localScale = new Vector3(width, 8, 1);
		Obstacle o = g.AddComponent<Obstacle>();
		o._maxRotation = 360;
		o._offset = 4;
		o._flip = flip;
		g.AddComponent<Collider>();
		g.AddComponent<Destroy>()._destroyAfter = 5;
		return Engine.Prefab(g);
	}

	/// <summary>
	/// The game-over scene holds only a camera carrying the two menu behaviours.
	/// </summary>
	static void GameOver()
	{
		GameObject camera = Camera();
		camera.AddComponent<menu2>();
		camera.AddComponent<HScores>();
	}
}
