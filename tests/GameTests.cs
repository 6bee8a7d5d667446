/*
 * Drives the game's scenes through the engine's frame loop and checks what each one shows, prints,
 * scores and loads. Every test builds a fresh instance, so the constructor resets the shared
 * static state before each run. The helpers find objects and GUI controls by name or text, click
 * buttons, aim the mouse and drop prefab copies onto the player. Tests then advance a set number
 * of frames and assert on positions, fields and captured console output.
 */
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the game does, through the example's scenes and the engine's frame loop, then the rules it rests on.</summary>
public class GameTests
{
	/// <summary>
	/// Holds everything the game prints, since opened links, ad calls and stored names are checked
	/// only as text in this buffer.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Resets static score and the mobile flag, and registers the scenes, before any Engine.Load.
	/// Without this, one test's score or platform would leak into the next.
	/// </summary>
	public GameTests()
	{
		// Console output is redirected per test, so each buffer sees only its own test's lines.
		System.Console.SetOut(output);
		Player._score = 0;
		Scenes.mobile = false;
		Scenes.Register();
	}

	/// <summary>
	/// Each call to Engine.Frame is one frame. Frames(0) or a negative count runs none.
	/// </summary>
	static void Frames(int n) { for (; n > 0; n--) Engine.Frame(); }

	/// <summary>
	/// List.Find gives the first match, or null when no object has this name.
	/// </summary>
	static GameObject Find(string name) { return Engine.objects.Find(g => g.name == name); }

	/// <summary>
	/// Counts every live object with the name, so clones that should have been destroyed or not
	/// respawned can be caught.
	/// </summary>
	static int Count(string name) { return Engine.objects.FindAll(g => g.name == name).Count; }

	/// <summary>
	/// Throws if no object is named "Player", since Find then returns null.
	/// </summary>
	static Player Pilot() { return (Player)Find("Player").GetComponent(typeof(Player)); }

	static Dispenser Dispenser() { return (Dispenser)Find("Dispenser").GetComponent(typeof(Dispenser)); }

	static bool Shows(string kind, string text) { return Engine.gui.Exists(c => c.kind == kind && c.text == text); }

	static Rect Drawn(string kind, string text) { return Engine.gui.Find(c => c.kind == kind && c.text == text).rect; }

	/// <summary>Clicks the first button drawn with this text and runs the frame.</summary>
	static void Press(string button)
	{
		// Takes the first drawn control matching kind and text.
		Rect r = Drawn("button", button);
		// One pixel inside the top-left corner, so the click falls within the rectangle rather
		// than on its edge.
		Engine.Click(r.x + 1, r.y + 1);
		Engine.Frame();
	}

	/// <summary>Points the mouse so that ControlsMouse aims the player at x, y (limits 5 and 3 on 960 x 640).</summary>
	static void Steer(float x, float y) { Input.mousePosition = new Vector3((x / 5 + 1) * 480, (y / 3 + 1) * 320, 0); }

	/// <summary>Copies a prefab far ahead, lets it start, then sets it at the player for the next frame.</summary>
	static Transform AtPlayer(Transform prefab)
	{
		// z 50 keeps the copy clear of the player while it runs its first frame.
		Transform copy = (Transform)Object.Instantiate(prefab, new Vector3(0, 0, 50), Quaternion.identity);
		Frames(1);
		copy.position = Pilot().transform.position;
		Frames(1);
		return copy;
	}

	[Fact]
	public void TitleMenu_OpensTheBoardAndTheWallAndPlayLoadsTheRace()
	{
		Engine.Load(0);
		Frames(1);
		// Clicks at fixed screen points, so these tests depend on the title menu's layout at this
		// resolution.
		Engine.Click(240, 340);
		Frames(1);
		Engine.Click(240, 444);
		Frames(1);
		Assert.Contains("open URL http://highscores.gamestudio.example/HIGHSCORES_BOARD_ID", output.ToString());
		Assert.Contains("open URL http://www.gamestudio.example/ads/appwall.html", output.ToString());
		Engine.Click(240, 260);
		Frames(1);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void StartMenu_SlidesInAndHowToPlayHidesItUntilBack()
	{
		Engine.Load(0);
		// After 17 frames the title and items are still off screen to the left, each at its own
		// starting x.
		Frames(17);
		Assert.Equal(-400, Drawn("texture", "Title").x);
		Assert.Equal(-440, Drawn("button", "HOW TO PLAY").x);
		// After 60 more frames they have eased to within a few pixels of their resting places:
		// title 520, PLAY 500, HOW TO PLAY 510.
		Frames(60);
		Assert.InRange(Drawn("texture", "Title").x, 515, 520);
		Assert.InRange(Drawn("button", "PLAY").x, 496, 500);
		Assert.InRange(Drawn("button", "HOW TO PLAY").x, 506, 510);
		Assert.Equal(280, Drawn("button", "HOW TO PLAY").y);
		Press("HOW TO PLAY");
		Frames(1);
		Assert.True(Shows("texture", "Instructions") && Shows("button", "BACK"));
		Assert.False(Shows("texture", "Title") || Shows("button", "HOW TO PLAY"));
		Press("BACK");
		Frames(1);
		Assert.True(Shows("texture", "Title") && Shows("button", "HOW TO PLAY"));
		Assert.False(Shows("texture", "Instructions"));
		// At the default speed of 100 a step would pass the place; the title and items stop there.
		Engine.Load(0);
		((StartMenu)Camera.main.GetComponent(typeof(StartMenu)))._menuSpeed = 100;
		Frames(20);
		Assert.Equal(520, Drawn("texture", "Title").x);
		Assert.Equal(500, Drawn("button", "PLAY").x);
	}

	[Fact]
	public void StartMenu_ItemsStartTheirActions()
	{
		Engine.Load(0);
		Frames(80);
		Press("MORE GAMES");
		Frames(1);
		Assert.Contains("open URL http://www.gamestudio.example/games/", output.ToString());
		Engine.Load(0);
		Frames(80);
		Press("PLAY");
		Frames(1);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Ads_StartTheSdkAndBannerAndShowOneInterstitialAPress()
	{
		Engine.Load(0);
		Frames(1);
		Assert.Contains("AppBrain init", output.ToString());
		// The banner line must carry the unit id, the test device id and the trailing number
		// exactly as printed.
		Assert.Contains("AdMob banner ca-app-pub-0000000000000000/1111111111 TEST-DEVICE-1 30", output.ToString());
		Engine.Press(KeyCode.Escape);
		Frames(3);
		// Three frames after one Escape press, exactly one interstitial line is printed, so a held
		// key does not repeat it.
		Assert.Single(Regex.Matches(output.ToString(), "AppBrain interstitial"));
	}

	[Fact]
	public void Steering_WaitsThenEasesTiltsClampsAndSplashes()
	{
		Engine.Load(1);
		// Steer(2, 1) puts the mouse at (2/5+1)*480 = 672 and (1/3+1)*320 ≈ 426.7.
		Steer(2, 1);
		// For the first 61 frames the player stays at the origin, and the start text appears once.
		Frames(61);
		Player p = Pilot();
		Assert.Equal(Vector3.zero, p.transform.position);
		Assert.Equal(1, Count("Go(Clone)"));
		Frames(1);
		Vector3 at = p.transform.position, angles = p.transform.localEulerAngles;
		// One frame later x lies strictly between 0.1 and 1.9, so the player eases toward 2 rather
		// than jumping to it.
		Assert.InRange(at.x, 0.1f, 1.9f);
		// Pitch and roll are ten times the remaining gap to the target: y - 1 and x - 2.
		Assert.Equal((at.y - 1) * 10, angles.x, 3);
		Assert.Equal((at.x - 2) * 10, angles.z, 3);
		Assert.False(p._splashEffect.enableEmission);
		// A mouse far outside the 960 x 640 screen clamps the target to the limits (5, -3).
		Input.mousePosition = new Vector3(2000, -500, 0);
		Frames(60);
		Assert.Equal(1, Count("Go(Clone)"));
		Assert.Equal(new Vector3(5, -3, 0), p._targetPos);
		// At the lowest height the splash emits and follows the player's x.
		Assert.True(p._splashEffect.enableEmission);
		Assert.Equal(p.transform.position.x, p._splashEffect.transform.position.x);
		Vector3 look = Camera.main.transform.eulerAngles;
		Assert.Equal(5, look.x, 3);
		Assert.Equal(20, look.y, 3);
	}

	[Fact]
	public void Spawning_RingsThenObstaclesComeFromTheBottomOfTheRangeAtFlySpeed()
	{
		Engine.Load(1);
		Frames(2);
		Transform ring = Find("Ring(Clone)").transform;
		Assert.InRange(ring.position.y, -3, 0);
		Assert.InRange(ring.position.x, -4, 4);
		Assert.InRange(ring.localEulerAngles.y, -30, 30);
		Assert.Equal(Vector3.zero, ring.localScale);
		// At speed 20, 30 frames of 1/60 s would move the ring 20 × 30/60 = 10 units toward the
		// camera. The next assertion expects exactly that.
		float z = ring.position.z;
		Frames(30);
		Assert.Equal(z - 10, ring.position.z, 3);
		Assert.Equal(2, Count("Ring(Clone)"));
		Frames(150);
		// A new ring starts at scale zero and grows to nearly 1 by frame 182.
		Assert.InRange(ring.localScale.x, 0.99f, 1);
		Assert.Equal("obstacles", Dispenser()._section);
		Frames(60);
		Transform obstacle = Engine.objects.Find(g => g.GetComponent(typeof(Obstacle))).transform;
		// Obstacles sit at y -3, the bottom of the rings' -3..0 range.
		Assert.Equal(-3, obstacle.position.y);
		Assert.InRange(obstacle.position.x, -4, 4);
		z = obstacle.position.z;
		Frames(3);
		Assert.Equal(z - 1, obstacle.position.z, 3);
	}

	[Fact]
	public void Obstacles_FlipAtRandomOnlyWhereFlipIsSet()
	{
		Engine.Load(1);
		// Forty copies, twenty of each prefab, make it very likely that both signs of the flip
		// appear where flipping is random.
		for (int i = 0; i < 40; i++) Object.Instantiate(Dispenser()._obstacles[i % 2]);
		Frames(1);
		System.Predicate<string> flipped = name => Engine.objects.Exists(g => g.name == name && g.transform.localScale.x < 0);
		Assert.False(flipped("Rock(Clone)"));
		Assert.True(flipped("Reef(Clone)"));
		Assert.True(Engine.objects.Exists(g => g.name == "Reef(Clone)" && g.transform.localScale.x > 0));
	}

	[Fact]
	public void RingPickup_ScoresOnceLevelsUpOnceAndBoosts()
	{
		Engine.Load(1);
		Frames(2);
		Player p = Pilot();
		// With score 5000 and level 2, one ring adds 100 at the starting streak of 1, raising the
		// streak to 2. Crossing the level threshold gives level 3, 1500 to the next level and fly
		// speed 22.
		Player._score = 5000;
		p._level = 2;
		Transform ring = Find("Ring(Clone)").transform;
		// Aims at the ring's spawn point, so the ring reaches the player there.
		Steer(ring.position.x, ring.position.y);
		Frames(180);
		Assert.Equal(5100, Player._score);
		Assert.Equal("5100", p._scoreText.text);
		Assert.Equal(2, p._streak);
		Assert.Equal(3, p._level);
		Assert.Equal(1500, p._scoreToLevel);
		Assert.Equal(22, p._flySpeed);
		Assert.Equal(1, Count("Level Up(Clone)"));
		// A collected ring swaps its Yellow child for Green.
		Assert.False(ring.Find("Yellow").gameObject.activeSelf);
		Assert.True(ring.Find("Green").gameObject.activeSelf);
		Assert.Equal(0.1f, ring.audio.pitch, 4);
		Assert.True(ring.audio.isPlaying && p._boost[0].particleSystem.isPlaying);
		// The ring boost stops within 61 frames.
		Frames(61);
		Assert.False(p._boost[0].particleSystem.isPlaying);
	}

	[Fact]
	public void ItemPickup_ScoresLevelsUpBoostsAndIsGone()
	{
		Engine.Load(1);
		Player p = Pilot();
		GameObject star = Find("Star");
		// 450 plus 100 × streak 2 = 650, which crosses into level 2 and raises the streak to 3.
		Player._score = 450;
		p._streak = 2;
		// Steer(5, -3) is the lower-right limit, where the scene's star is reached within 100
		// frames.
		Steer(5, -3);
		Frames(100);
		Assert.Equal(650, Player._score);
		Assert.Equal("650", p._scoreText.text);
		Assert.Equal(3, p._streak);
		Assert.Equal(2, p._level);
		Assert.Equal(1000, p._scoreToLevel);
		Assert.Equal(22, p._flySpeed);
		Assert.Equal(1, Count("Level Up(Clone)"));
		Assert.True(p._boost[1].particleSystem.isPlaying);
		// A destroyed Unity object compares as false, so this shows the star is gone.
		Assert.False(star);
	}

	[Fact]
	public void Crash_CostsALifeOnceShakesTheCameraAndEndsTheGame()
	{
		Engine.Load(1);
		Frames(61);
		Player p = Pilot();
		p._streak = 5;
		Transform rock = AtPlayer(Dispenser()._obstacles[0]);
		// The rock costs one life and resets the streak to 1.
		Assert.Equal(2, p._vidas);
		Assert.Equal(1, p._streak);
		Assert.Equal("hurt", p.animation.playing);
		Assert.Equal(p.transform.position, p._crashEffect.transform.position);
		Assert.True(p._crashEffect.isPlaying && p._crashEffect.audio.isPlaying);
		Assert.True(((Shake)Camera.main.GetComponent(typeof(Shake)))._shake > 0);
		// The rock is moved away and back onto the player. The life count stays 2, so one rock
		// hits only once.
		rock.position = new Vector3(0, 0, 50);
		Frames(1);
		rock.position = p.transform.position;
		Frames(1);
		Assert.Equal(2, p._vidas);
		Frames(60);
		// After 60 frames the shake has ended and the camera is back at (0, 2, -10).
		Assert.Equal(new Vector3(0, 2, -10), Camera.main.transform.position);
		p._vidas = 1;
		// With one life left, the next crash loads scene 2.
		AtPlayer(Dispenser()._obstacles[1]);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void GameOverMenu_ZeroesTheScoreAndLoadsTheRaceOrTheTitle()
	{
		Engine.Load(2);
		Frames(1);
		Player._score = 700;
		// Press runs its own frame, so the score and level are checked straight after.
		Press("PLAY AGAIN");
		Assert.Equal(0, Player._score);
		Assert.Equal(1, Application.loadedLevel);
		Engine.Load(2);
		Frames(1);
		Player._score = 700;
		Press("MENU");
		Assert.Equal(0, Player._score);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Load(2);
		Frames(1);
		Press("MORE GAMES");
		Assert.Contains("open URL http://www.gamestudio.example/ads/appwall.html", output.ToString());
	}

	[Fact]
	public void SaveScore_StoresTheNameSubmitsTheOffsetScoreAndCloses()
	{
		const string submit = "open URL http://highscores.example/highscore.php?action=submit&c=00000&b=YOUR_KEY_PART_1";
		// Starts with an empty stored name, so the first submission carries an empty name.
		PlayerPrefs.SetString("Stored Name", "");
		Player._score = 120;
		Engine.Load(2);
		Frames(1);
		Press("Save Score");
		// Carriage returns are stripped so the line check holds with either line ending.
		Assert.Contains(submit + "14100YOUR_KEY_PART_2&a=\n", output.ToString().Replace("\r", ""));
		Engine.Type("Bo Li");
		Frames(1);
		Press("Save Score");
		// The space in the typed name is sent as '+', as in URL form encoding.
		Assert.Contains(submit + "14100YOUR_KEY_PART_2&a=Bo+Li", output.ToString());
		Assert.Equal("Bo Li", PlayerPrefs.GetString("Stored Name", null));
		Press("Close");
		Assert.Equal(0, Player._score);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Load(2);
		Frames(1);
		// Reopening scene 2 prints the stored name and fills the text area with it.
		Assert.Contains("Bo Li\n", output.ToString().Replace("\r", ""));
		Assert.True(Shows("text area", "Bo Li"));
	}

	[Fact]
	public void Hud_WritesScoreSpeedAndStreakShrinksItAndPlaysIdleOrFast()
	{
		Engine.Load(1);
		Frames(1);
		Player p = Pilot();
		Player._score = 321;
		p._streak = 7;
		// The streak text is set larger than its rest size: after 10 frames it is 0.25, and after
		// 50 more it is about 0.1.
		p._streakText.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		Frames(10);
		Assert.Equal("321", p._scoreText.text);
		Assert.Equal("20", p._speedText.text);
		Assert.Equal("7X", p._streakText.text);
		Assert.Equal(0.25f, p._streakText.transform.localScale.x, 4);
		// At fly speed 20 the idle clip plays. At 24 it switches to fast.
		Assert.Equal("idle", p.animation.playing);
		p._flySpeed = 24;
		Frames(50);
		Assert.InRange(p._streakText.transform.localScale.y, 0.095f, 0.1f);
		Assert.Equal("fast", p.animation.playing);
	}

	[Fact]
	public void Effects_WaterBackgroundFloatSpeedLinesLookAtAndLevelController()
	{
		Engine.Load(1);
		Frames(2);
		Player p = Pilot();
		Material water = Find("Water").transform.renderer.material;
		Assert.Equal(new Vector4(0, 400, 0, 400), water.GetVector("WaveSpeed"));
		Assert.Equal(-0.004f, water.mainTextureOffset.x, 5);
		// After two frames the sky has scrolled 0.2/60 on x.
		Assert.Equal(0.2f / 60, Find("Sky").transform.renderer.material.mainTextureOffset.x, 5);
		Transform buoy = Find("Buoy").transform;
		// The buoy bobs by sin(Time.time) and rolls ten times that in degrees.
		Assert.Equal(Mathf.Sin(Time.time), buoy.localPosition.y, 4);
		Assert.Equal(Mathf.Sin(Time.time) * 10, buoy.localEulerAngles.z, 3);
		GameObject lines = Find("Speed Lines");
		Assert.False(lines.transform.particleEmitter.emit);
		p._flySpeed = 24;
		Frames(1);
		// Speed lines emit at fly speed 24 but not at 20.
		Assert.True(lines.transform.particleEmitter.emit);
		Assert.Equal(11.31f, Find("Sign").transform.eulerAngles.y, 1);
		LevelController level = (LevelController)Find("Level").GetComponent(typeof(LevelController));
		// _player is private, so it is read through reflection to check that LevelController
		// points at the player's transform.
		Assert.Equal(p.transform, typeof(LevelController).GetField("_player", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(level));
		Engine.Load(0);
		Frames(1);
		Vector3 lighthouse = Find("Lighthouse").transform.eulerAngles;
		Assert.Equal(168.69f, lighthouse.y, 1);
		Assert.Equal(-3.73f, lighthouse.x, 1);
	}

	[Fact]
	public void Effects_FadeDestroyAndMoveObjectRunOnTheirCopies()
	{
		Engine.Load(1);
		Frames(61);
		Transform levelUp = (Transform)Object.Instantiate(Pilot()._levelUpEffects[0]);
		Frames(31);
		// Each fading copy loses 0.5/60 of alpha a frame: after 31 frames alpha is 1 - 15.5/60 ≈
		// 0.742.
		Assert.Equal(1 - 31 * 0.5f / 60, Find("Go(Clone)").transform.guiText.material.color.a, 3);
		Assert.Equal(1 - 31 * 0.5f / 60, Find("Hint(Clone)").transform.guiTexture.color.a, 3);
		Assert.Equal(1 - 31 * 0.5f / 60, levelUp.renderer.material.color.a, 3);
		MoveObject move = (MoveObject)levelUp.GetComponent(typeof(MoveObject));
		Assert.InRange(levelUp.position.y, 3.5f, 9);
		// The level-up copy rolls 150 degrees per unit moved from where it entered.
		Assert.Equal(Vector3.Distance(levelUp.position, move._enterPos) * 150, levelUp.localEulerAngles.z, 2);
		Frames(60);
		// Within 91 frames MoveObject turns itself off and the copy stays still, resting between y
		// 3 and 3.2.
		Assert.False(move.enabled);
		Vector3 stopped = levelUp.position;
		Frames(30);
		Assert.Equal(stopped, levelUp.position);
		Assert.InRange(levelUp.position.y, 3, 3.2f);
		Frames(1);
		// Frame 122 destroys the level-up copy along with the start text and hint.
		Assert.False(levelUp);
		Assert.Equal(0, Count("Go(Clone)") + Count("Hint(Clone)"));
	}

	[Fact]
	public void Streak_MultipliesTheScoreAndGrowsItsTextPastTenUpTo04()
	{
		Engine.Load(1);
		Frames(61);
		Player p = Pilot();
		// A large level threshold keeps level-ups out of the score checks.
		p._scoreToLevel = 100000;
		p._streak = 10;
		AtPlayer(Dispenser()._rings[0]);
		// Score adds 100 × the streak before it rises: 100 × 10 = 1000, then 1000 + 100 × 40 =
		// 5000.
		Assert.Equal(1000, Player._score);
		Assert.Equal(11, p._streak);
		// Past a streak of ten the text grows: 0.2 at 11, and 0.4 by streak 41.
		Assert.Equal(0.2f, p._streakText.transform.localScale.x, 4);
		p._streak = 40;
		AtPlayer(Dispenser()._rings[0]);
		Assert.Equal(5000, Player._score);
		Assert.Equal(0.4f, p._streakText.transform.localScale.x, 4);
	}

	[Fact]
	public void Sections_SwitchWithANewLengthOf30To49AndTheirRate()
	{
		Engine.Load(1);
		Frames(1);
		Dispenser d = Dispenser();
		// Zeroing the counter forces a section switch on the next frame.
		d._changeSection = 0;
		Frames(1);
		Assert.Equal("obstacles", d._section);
		Assert.Equal(20, d._obstaclesRate);
		Assert.InRange(d._changeSection, 30, 49);
		// The new length is a whole number between 30 and 49.
		Assert.Equal(System.Math.Floor(d._changeSection), d._changeSection);
		d._changeSection = 0;
		Frames(1);
		Assert.Equal("rings", d._section);
		Assert.Equal(10, d._obstaclesRate);
	}

	[Fact]
	public void Mobile_SteersWithoutClampingAndLeavesControlsMouseOff()
	{
		Scenes.mobile = true;
		Engine.Load(1);
		Input.mousePosition = new Vector3(2000, -500, 0);
		Frames(2);
		Player p = Pilot();
		// On mobile the mouse maps straight to the target with no clamp: 2000/960 × 2 - 1 ≈ 3.17,
		// times 5 ≈ 15.8. For y, -500/640 × 2 - 1 = -2.5625, times 3 ≈ -7.69.
		Assert.Equal(2000 / 960f * 2 - 1, p._targetPos.x / 5, 4);
		Assert.Equal(-500 / 640f * 2 - 1, p._targetPos.y / 3, 4);
		Assert.False(((ControlsMouse)p.GetComponent(typeof(ControlsMouse))).enabled);
	}
}
