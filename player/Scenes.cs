using UnityEngine;

/// <summary>
/// Builds scene 0 (splash), 1 (menu), 2 and 3 (the game) as Unity loads them from the scene files:
/// every public field the scripts read set, blank sprites, colliders on what is tapped, panels and
/// boards off-screen with their text anchors and buttons as children.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Any scene number other than 0 and 1 builds the game, so scenes 2 and 3 get the same objects.
	/// Every scene makes the camera first, at z -10, so that everything from z -3 to 10 lies in
	/// front of it.
	/// </summary>
	public static void Build (int scene) {
		Make("Main Camera", 0, 0, -10, null).AddComponent<Camera>();
		if (scene == 0)
			Splash();
		else if (scene == 1)
			Menu();
		else
			Game();
	}

	static GameObject Make (string name, float x, float y, float z, Transform parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Sprite (string name, float width, float height, float x, float y, float z, Transform parent) {
		GameObject go = Make(name, x, y, z, parent);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name, width, height);
		return go;
	}

	/// <summary>A tappable sprite whose script has the named flag set.</summary>
	static T Button<T> (string name, string flag, float width, float height, float x, float y, float z, Transform parent) where T : Component {
		GameObject go = Sprite(name, width, height, x, y, z, parent);
		// The collider matches the sprite, so the tap area is exactly the drawn size.
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		T script = go.AddComponent<T>();
		Set(script, flag, true);
		return script;
	}

	/// <summary>
	/// Type.GetField finds public fields only and gives null for an unknown name. A misspelt or
	/// non-public field name therefore throws here while the scene is being built.
	/// </summary>
	static void Set (object target, string field, object value) {
		target.GetType().GetField(field).SetValue(target, value);
	}

	static void Splash () {
		SplashScreenManager splash = Make("SplashScreenManager", 0, 0, 0, null).AddComponent<SplashScreenManager>();
		foreach (string letter in new[] { "SYellow", "TRed", "AYellow1", "RRed", "BYellow", "LRed", "AYellow2", "SRed", "TYellow" })
			Set(splash, letter, Sprite(letter, .6f, .6f, 0, 0, 0, null));
		splash.LOGO = Sprite("LOGO", 4, 2, 0, 0, 0, null);
	}

	static void Background () {
		for (int i = 1; i <= 4; i++) {
			CloudMovement cloud = Sprite("Cloud" + i, 2, 1, 0, 0, 0, null).AddComponent<CloudMovement>();
			cloud.CloudNo = i;
			// Odd clouds move left to right, while for planets the even ones do.
			cloud.IsMovingLeftToRight = i % 2 == 1;
			cloud.Speed = .4f;
		}
		for (int i = 1; i <= 5; i++) {
			PlanetMovement planet = Sprite("Planet" + i, 1, 1, 0, 0, 0, null).AddComponent<PlanetMovement>();
			planet.PlanetNo = i;
			planet.IsMovingLeftToRight = i % 2 == 0;
			planet.Speed = .25f;
		}
		Sprite("Galaxy", 4, 4, 0, 0, 10, null).AddComponent<GalexyRotation>().rotationSpeed = .1f;
		Make("CircleManager", 0, 0, 0, null).AddComponent<CircleManager>().Circle = new Sprite("Circle", .3f, .3f);
		Sprite("UpperCloud", 4, 1.5f, 0, 0, 5, null).AddComponent<GameUpperCloudSetUP>();
	}

	static void Menu () {
		Background();
		MenuManager menu = Make("MenuManager", 0, 0, 0, null).AddComponent<MenuManager>();
		// The object and field names here and the flags set on each MenuButton are spelt
		// differently and must stay paired by index. The first six buttons are 2.5 by .8 and the
		// rest are .9 square.
		string[] buttons = { "PlayButton", "ResetButton", "HighScoreButton", "MoregamesButton", "HelpButton", "StatsButton", "FaceBookButton", "TwitterButton", "SoundButton" };
		string[] flags = { "PlayButton", "ResetButton", "HighscoreButton", "MoreGamesButton", "HelpButton", "StatsButton", "FacebookButton", "TwitterButton", "SoundButton" };
		for (int i = 0; i < buttons.Length; i++)
			Set(menu, buttons[i], Button<MenuButton>(buttons[i], flags[i], i < 6 ? 2.5f : .9f, i < 6 ? .8f : .9f, 0, 0, 0, null).gameObject);
		menu.SoundButton.AddComponent<AudioSource>();
		MenuButton sound = menu.SoundButton.GetComponent<MenuButton>();
		sound.SoundOn = new Sprite("SoundOn", .9f, .9f);
		sound.SoundOff = new Sprite("SoundOff", .9f, .9f);

		Panel(menu, "HighScoreTable", new[] { "HighScoreTableOneWhite", "HighScoreTableOneBlack", "HighScoreTableTwoRed", "HighScoreTableTwoBlack" }, "HighScoreOKButton");
		Panel(menu, "StatsTable", new[] { "CurrentTotalTapsWhite", "CurrentTotalTapsBlack", "CurrentCombosMadeWhite", "CurrentCombosMadeBlack", "LifeTimeTotalTapsWhite", "LifeTimeTotalTapsBlack", "LifeTimeCombosMadeWhite", "LifeTimeCombosMadeBlack", "LevelReachedWhite", "LevelReachedBlack", "HighestScoreWhite", "HighestScoreBlack" }, "StatsOKButton");
		Panel(menu, "ResetTable", new[] { "ResetTextWhite", "ResetTextBlack" }, "ResetOKButton", "ResetNotNowButton");
		menu.HelpScreen = Button<MenuButton>("HelpScreen", "HelpScreen", 6.25f, 10, -8, 0, 0, null).gameObject;
	}

	/// <summary>A menu panel at the menu's out position; each pair of text anchors shares a row.</summary>
	static void Panel (MenuManager menu, string name, string[] anchors, params string[] buttons) {
		GameObject panel = Sprite(name, 5.5f, 8, -8, 0, 0, null);
		for (int i = 0; i < anchors.Length; i++)
			Set(menu, anchors[i], Make(anchors[i], 0, 2.8f - .8f * (i / 2), 0, panel.transform).transform);
		for (int i = 0; i < buttons.Length; i++)
			Button<MenuButton>(buttons[i], buttons[i], 1.8f, .7f, (i - (buttons.Length - 1) / 2f) * 2.4f, -3, -1, panel.transform);
		Set(menu, name, panel);
	}

	static void Game () {
		Background();
		Make("ObjectPool", 0, 0, 0, null).AddComponent<ObjectPool>();
		LevelManager level = Make("LevelManager", 0, 0, 0, null).AddComponent<LevelManager>();
		level.BlastSound = Make("BlastSound", 0, 0, 0, null).AddComponent<AudioSource>();
		level.ComboSound = Make("ComboSound", 0, 0, 0, null).AddComponent<AudioSource>();
		level.LevelText = Make("LevelText", -1.8f, 4.4f, 0, null).transform;
		level.TapsText = Make("TapsText", 1.6f, 4.4f, 0, null).transform;
		level.ScoreText = Make("ScoreText", 0, 3.6f, 0, null).transform;

		GameObject star = Make("Star", 0, 0, 0, null);
		star.AddComponent<Animator>();
		star.AddComponent<BoxCollider2D>().size = new Vector2(.7f, .7f);
		Star prefab = star.AddComponent<Star>();
		prefab.StarExplosion = Make("StarExplosion", 0, 0, 1, null);
		Animator clip = prefab.StarExplosion.AddComponent<Animator>();
		// The Explode clip runs from its start and calls DiactivateIt half a second in.
		clip.Play("Explode", 0, 0);
		clip.eventFunction = "DiactivateIt";
		clip.eventTime = .5f;
		prefab.StarExplosion.AddComponent<StarExplosion>();
		prefab.StarExplosion.SetActive(false);
		string[] directions = { "UP", "RIGHT", "DOWN", "LEFT" };
		string[] shots = { "UPExplosion", "RightExplosion", "DownExplosion", "LeftExplosion" };
		for (int i = 0; i < 4; i++) {
			// directions and shots stay paired by index, so the shot flagged UP fills UPExplosion.
			GameObject shot = Button<StarBullet>("Shot" + directions[i], directions[i], .2f, .2f, 0, 0, 0, null).gameObject;
			shot.tag = "ExplodeStar";
			shot.AddComponent<Rigidbody2D>();
			shot.SetActive(false);
			Set(prefab, shots[i], shot);
		}
		// The template is left inactive so that it never wakes or takes a tap itself.
		star.SetActive(false);
		level.StarPrefab = star;

		// Walls just outside the view send shots back to the pool.
		Wall(0, 5.5f, 8, 1);
		Wall(0, -5.5f, 8, 1);
		Wall(-3.625f, 0, 1, 12);
		Wall(3.625f, 0, 1, 12);

		string[] hud = { "RESTART1", "FB", "TW", "QUIT" };
		for (int i = 0; i < hud.Length; i++)
			Button<GameButtons>(hud[i], hud[i], .9f, .9f, -2.3f + i * 1.53f, -4.2f, -1, null);
		Board(level, "LevelCompleteBoard", "NEXTLEVEL", "MENU", -1);
		Board(level, "RateUsBoard", "RATEUSOK", "RATEUSNOTNOW", -1);
		Board(level, "LevelSkipBoard", "LevelSkipOK", "LevelSkipNotNow", -1);
		Board(level, "LevelFailedBoard", "RESTART2", "MENU", -1);
		// z -3 puts the quit dialog and its buttons nearer the camera than the other boards, which
		// sit at -1.
		Board(level, "QuitDialog", "QUITOK", "QUITNOTNOW", -3);
	}

	static void Wall (float x, float y, float width, float height) {
		GameObject wall = Make("Destroyer", x, y, 0, null);
		wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		wall.AddComponent<Destroyer>();
	}

	static void Board (LevelManager level, string name, string left, string right, float z) {
		GameObject board = Sprite(name, 5, 4, -8, 0, z, null);
		// Once the board is at x 0, the buttons at ±1.2 and -1.2 land at screen 246 486 and 554
		// 486.
		Button<GameButtons>(left, left, 1.8f, .8f, -1.2f, -1.2f, -1, board.transform);
		Button<GameButtons>(right, right, 1.8f, .8f, 1.2f, -1.2f, -1, board.transform);
		// The board name must match a LevelManager field, because Set looks the field up by name.
		Set(level, name, board);
	}
}
