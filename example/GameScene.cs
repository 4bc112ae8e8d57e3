// Does Unity's part: builds the scene "GamePlaySceneplane" in code, in place of the scene file,
// with the inspector values a level designer would give.
using UnityEngine;

/// <summary>
/// Holds only the scene's builder. Program registers Build under Name, and the engine runs it while
/// loading; in that state new behaviours are not woken at once, so Awake and OnEnable for
/// everything built here run after Build returns.
/// </summary>
public static class GameScene {
	public const string Name = "GamePlaySceneplane";

	/// <summary>
	/// The parent is set before the position, so x and y are local to the parent and only world
	/// coordinates when there is none; z is always 0.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x = 0, float y = 0, string tag = "Untagged") {
		var go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Button (string name, GameObject parent) {
		GameObject button = Make(name, parent);
		button.AddComponent<MenuListener>();
		return button;
	}

	/// <summary>
	/// Returns its argument, so a call can wrap Make. An object hidden here before its components
	/// are added gets no Awake for them until it is first shown, because the engine wakes only
	/// active objects once loading ends.
	/// </summary>
	static GameObject Hidden (GameObject go) {
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Makes an asset with a name and no data. AudioSource prints that name when it plays the clip,
	/// so a name is all a clip carries here.
	/// </summary>
	static T Named<T> (string name) where T : Object, new() {
		return new T { name = name };
	}

	public static void Build () {
		GameObject soundObject = Make("SoundManager", null);
		soundObject.AddComponent<AudioSource>();
		SoundManager sound = soundObject.AddComponent<SoundManager>();
		sound.starCollectionSound = Named<AudioClip>("star");
		sound.colisionSound = Named<AudioClip>("crash");
		sound.levelCompleteSound = Named<AudioClip>("level_complete");
		sound.levelFailSound = Named<AudioClip>("level_fail");
		sound.goSound = Named<AudioClip>("go");
		Make("AdsManager", null).AddComponent<AdsManager>();

		// As a prefab, the root counts as inactive, so the ball is neither updated nor found by
		// name or tag. ObjectPool copies it with Instantiate, and PoolObject matches the copies,
		// named fireBall(Clone), back to this prefab by name.
		GameObject fireBall = Engine.Prefab(Make("fireBall", null));
		fireBall.AddComponent<Rigidbody>();
		fireBall.AddComponent<Collider>();
		fireBall.AddComponent<FireBallController>();
		// The pool makes its bufferAmount copies in Awake, which runs after Build returns, when
		// the prefab already has all its components.
		Make("ObjectPool", null).AddComponent<ObjectPool>().objectPrefabs = new[] { fireBall };

		// The plane waits at its start until play.
		GameObject plane = Hidden(Make("Plane", null, -13.66f, -3, "Player"));
		plane.AddComponent<AudioSource>();
		// Without this, the rigidbody step would lower the plane's velocity by 9.81 per second of
		// scaled time once it is shown.
		plane.AddComponent<Rigidbody>().useGravity = false;
		plane.AddComponent<Collider>();
		PlaneController planeController = plane.AddComponent<PlaneController>();
		planeController.flame = Hidden(Make("Flame", plane));
		planeController.bodyRender = Make("Body", plane).AddComponent<Renderer>();
		planeController.textureList = new[] { Named<Texture>("skin_red"), Named<Texture>("skin_blue"), Named<Texture>("skin_green"), Named<Texture>("skin_yellow") };

		// CamraMovement moves the rig and CameraShake shakes the camera inside it, so the two
		// don't overwrite each other's position. The UI viewport's markers ride with the camera.
		GameObject rig = Make("CameraRig", null);
		rig.AddComponent<CamraMovement>().target = plane;
		// Camera.main finds this camera by its tag. At local (0, 0) it sits at the rig's origin
		// when built.
		GameObject mainCamera = Make("Main Camera", rig, 0, 0, "MainCamera");
		// On the 800 by 480 screen, WorldToScreenPoint gives 480 / 12 = 40 pixels a unit. Through
		// this unrotated camera, TopLeft at offset (-5, 3) lands at screen (200, 360) and
		// BottomRight at (600, 120).
		mainCamera.AddComponent<Camera>().orthographicSize = 6;
		mainCamera.AddComponent<CameraShake>();

		GameObject ui = Make("UI Root", null);
		GameObject uiCamera = Make("UICamera", ui);
		uiCamera.AddComponent<Camera>();
		UIViewport viewport = uiCamera.AddComponent<UIViewport>();
		// As children of the main camera, the markers keep their offsets from it as the rig moves.
		viewport.topLeft = Make("TopLeft", mainCamera, -5, 3).transform;
		viewport.bottomRight = Make("BottomRight", mainCamera, 5, -3).transform;

		GameObject mainMenu = Make("MainMenu", ui);
		Button("btn_play", mainMenu);
		GameObject soundButton = Button("btnSound", mainMenu);
		// The sprite goes on the same object as the button's MenuListener and is handed to that
		// listener.
		soundButton.GetComponent<MenuListener>().soundDprite = soundButton.AddComponent<UISprite>();
		Button("btn_fb", mainMenu);
		Button("btn_more_games", mainMenu);
		Button("btn_rate", mainMenu);

		GameObject selection = Hidden(Make("LevelSelection", ui));
		LevelDrawController pages = selection.AddComponent<LevelDrawController>();
		// There are three pages of nine buttons: page p (0 to 2) holds levelIds 9p + 1 to 9p + 9,
		// so the second page ends with btn_level18. Only Page1 starts active, and none of them
		// runs while LevelSelection is hidden.
		pages.drawArray = new GameObject[3];
		for (int page = 0; page < 3; page++) {
			pages.drawArray[page] = Make("Page" + (page + 1), selection);
			pages.drawArray[page].SetActive(page == 0);
			for (int i = 1; i <= 9; i++) {
				GameObject button = Make("btn_level" + (page * 9 + i), pages.drawArray[page]);
				LevelSelfController level = button.AddComponent<LevelSelfController>();
				level.levelId = page * 9 + i;
				button.AddComponent<UIImageButton>();
				Make("Label", button).AddComponent<UILabel>();
				level.lockSprite = Make("Lock", button);
			}
		}
		// btn_left and btn_home also exist under other menus. Find returns the first active object
		// of a name in creation order, so a command by name reaches the copy under whichever menu
		// is active.
		pages.leftBtn = Button("btn_left", selection);
		pages.rightBtn = Button("btn_right", selection);
		Button("btn_home", selection);

		GameObject play = Hidden(Make("GamePlay", ui));
		// These arrows get InputManager, not MenuListener, unlike LevelSelection's arrows of the
		// same names.
		Make("btn_left", play).AddComponent<InputManager>();
		Make("btn_right", play).AddComponent<InputManager>();
		// Each arrow is tagged as written and gets the plane's controller directly.
		Make("btn_up", play, 0, 0, "UP").AddComponent<EditorInputManager>().planeController = planeController;
		Make("btn_down", play, 0, 0, "Down").AddComponent<EditorInputManager>().planeController = planeController;
		Button("btn_pause", play);
		Make("StarCount", play, 0, 0, "StarCount").AddComponent<UILabel>();
		GameObject tutorial = Hidden(Make("TutorialText", play));
		tutorial.AddComponent<UILabel>().text = "Hold the right button to climb and the left one to dive";
		planeController.goText = Make("Countdown", play).AddComponent<GUIText>();
		// The pause menu is nested in GamePlay, so it stays inactive in the hierarchy while
		// GamePlay is hidden, even if set active.
		GameObject pauseMenu = Hidden(Make("PauseMenu", play));
		Button("btn_resume", pauseMenu);
		Button("btn_home", pauseMenu);

		GameObject complete = Hidden(Make("LevelComplete", ui));
		LevelCompleteController stars = complete.AddComponent<LevelCompleteController>();
		// StarImage1 to StarImage3 fill slots 0 to 2 in order.
		stars.starsSprite = new UISprite[3];
		for (int i = 0; i < 3; i++) stars.starsSprite[i] = Make("StarImage" + (i + 1), complete).AddComponent<UISprite>();
		Button("btn_next", complete);
		Button("btn_restart", complete);
		Button("btn_levels", complete);
		Button("btn_home", complete);

		GameObject fail = Hidden(Make("LevelFail", ui));
		Button("btn_restart", fail);
		Button("btn_levels", fail);
		Button("btn_home", fail);
		GameOver gameOver = fail.AddComponent<GameOver>();
		// The rectangles are in screen pixels: Retry spans x 250 to 370 and y 100 to 160, and Next
		// spans x 430 to 550. HitTest includes the left and bottom edges but not the right and
		// top, so (250, 100) hits Retry and (370, 100) hits neither.
		gameOver.Retry = Make("Retry", fail).AddComponent<GUITexture>();
		gameOver.Retry.pixelInset = new Rect(250, 100, 120, 60);
		gameOver.Next = Make("Next", fail).AddComponent<GUITexture>();
		gameOver.Next.pixelInset = new Rect(430, 100, 120, 60);

		// Hidden, so GameManager's Awake waits until it is shown; its fields are all set below
		// before then.
		GameObject gameManagerObject = Hidden(Make("GameManager", null));
		GameManager gameManager = gameManagerObject.AddComponent<GameManager>();
		gameManager.levelNo = Make("LevelNo", play).AddComponent<UILabel>();
		gameManager.tutorialText = tutorial;
		gameManager.Levels = new GameObject[Constants.TOTAL_LEVELS];
		// Levels[i] holds the prefab for level i + 1, so Levels[0] is Level1.
		for (int i = 0; i < gameManager.Levels.Length; i++) gameManager.Levels[i] = Level(i + 1);

		MenuManager menus = Make("MenuManager", null, 0, 0, "MenuManager").AddComponent<MenuManager>();
		// This order fixes each menu's index: 0 main menu, 1 level selection, 2 game play, 3 level
		// complete, 4 level fail.
		menus.MenusList = new[] { mainMenu, selection, play, complete, fail };
		menus.player = plane;
		menus.gameManager = gameManagerObject;
		menus.pauseMenu = pauseMenu;
	}

	/// <summary>A level prefab: three stars ahead of the plane on its line, the exit beyond them, and the obstacles.</summary>
	static GameObject Level (int number) {
		// A prefab root keeps the whole level, children included, inactive until Instantiate
		// copies it. The copy is named Level<number>(Clone) and woken.
		GameObject level = Engine.Prefab(Make("Level" + number, null, 0, 0, "LevelManager"));
		level.AddComponent<LevelManager>().totalStars = 3;
		for (int i = 1; i <= 4; i++) {
			// Stars i = 1 to 3 sit at x = 10i - 5, so at 5, 15 and 25, with the exit at 35. All
			// are at y = -3, the plane's starting height.
			GameObject prize = i < 4 ? Make("Star" + i, level, 10 * i - 5, -3, "Star") : Make("Exit", level, 35, -3, "Exit");
			LevelStars stars = prize.AddComponent<LevelStars>();
			stars.isExitPoint = i == 4;
			// SpriteRenderer derives from Renderer, so GetComponent<Renderer> finds one on the
			// stars and on the exit alike.
			if (i < 4) prize.AddComponent<SpriteRenderer>();
			else prize.AddComponent<Renderer>();
			// As triggers they are reported by the trigger command, which sends OnTriggerEnter to
			// both objects.
			prize.AddComponent<Collider>().isTrigger = true;
			stars.firework = Hidden(Make("Firework", prize));
		}
		Make("Floor", level, 0, -10, "Floor").AddComponent<Collider>();
		Make("Wall", level, 80, 0, "Wall").AddComponent<Collider>();
		GameObject hurdle = Make("Hurdle", level, 20, 8, "Hurdle");
		hurdle.AddComponent<Collider>();
		// Kinematic, so the rigidbody step leaves the hurdle in place instead of applying gravity.
		hurdle.AddComponent<Rigidbody>().isKinematic = true;
		Make("StaticHurdle", level, 40, 10, "Static_Hurdel").AddComponent<Collider>();
		Make("FinishLine", level, 90, 0, "FinishLine").AddComponent<Collider>().isTrigger = true;
		// This line is at x = -20, behind the plane's start at -13.66, while FinishLine is at 90,
		// ahead of it.
		Make("FinishLineLeft", level, -20, 0, "FinishLineLeft").AddComponent<Collider>().isTrigger = true;
		Make("Balloon", level, 15, 5).AddComponent<BalloonMovement>();
		RingMovement ring = Make("Ring", level, 25, 4).AddComponent<RingMovement>();
		ring.upperY = 6;
		ring.lowerY = 2;
		// It shares the Wall tag with the fixed Wall above, and FindGameObjectWithTag returns the
		// first active match in creation order, which is that earlier Wall.
		GameObject movingWall = Make("MovingWall", level, 50, 18, "Wall");
		movingWall.AddComponent<Collider>();
		movingWall.AddComponent<MovingWall>();
		Make("Pendulum", level, 45, 12).AddComponent<PendulumNew>().activateR = true;
		Rotate rotor = Make("Rotor", level, 55, 5).AddComponent<Rotate>();
		rotor.axis = Rotate.ConstraintAxis.Z;
		rotor.Speed = 90;

		GameObject fireZone = Make("FireZone", level, 30, 0);
		fireZone.AddComponent<Collider>().isTrigger = true;
		FireBallManager fire = fireZone.AddComponent<FireBallManager>();
		fire.isRandom = true;
		fire.radius = 10;
		fire.timeToThrow = 3;
		fire.timeDelay = 0.5f;
		// Both balls hang 15 above the zone, at local x 0 and 2. With gravity off and no kinematic
		// flag they stay still until given velocity, and then the rigidbody step moves them.
		fire.fireBallContainer = new Rigidbody[2];
		for (int i = 0; i < 2; i++) {
			GameObject ball = Make("FireBall" + (i + 1), fireZone, 2 * i, 15);
			ball.AddComponent<Collider>();
			fire.fireBallContainer[i] = ball.AddComponent<Rigidbody>();
			fire.fireBallContainer[i].useGravity = false;
		}

		GameObject sfx = Make("Sfx", level);
		sfx.AddComponent<AudioSource>();
		SoundScript sounds = sfx.AddComponent<SoundScript>();
		// A copy of the level shares these clip objects, since Instantiate remaps only references
		// that point inside the copied hierarchy.
		sounds.Explosion = Named<AudioClip>("explosion");
		sounds.BalloonHit = Named<AudioClip>("balloon_hit");
		sounds.BombDefuse = Named<AudioClip>("bomb_defuse");
		sounds.Jet = Named<AudioClip>("jet");
		sounds.GameOver = Named<AudioClip>("game_over");
		sounds.Bg = Named<AudioClip>("background");
		return level;
	}
}
