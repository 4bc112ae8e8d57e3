/*
 * Plays the game through its menus and levels, one scenario per test, by sending the input loop's
 * commands and then checking scene objects, saved preferences and the captured console output.
 * Each test starts with Play.Start, which wipes the saved preferences and resets the shared static
 * game state, so no test sees another's progress. The tests run one at a time because that state
 * is shared. Sounds, ads and opened links are checked by counting the lines they print, and
 * Play.Fly and Play.TakeStars bundle the clicks and pickups that many tests repeat.
 */
using UnityEngine;
using Xunit;

/// <summary>Each part of the game, played as a player would.</summary>
public class GameplayTests {
	[Fact]
	public void StartShowsTheMainMenuWithTheSavedSoundIcon () {
		Play.Start();
		// The saved setting is flipped from its default of on before the first frame, so the icon
		// the menu shows must come from the saved value.
		PlayerPrefManager.SetSoundOnOff();
		Play.Do("frames 1");
		Assert.NotNull(Play.Find("MainMenu"));
		Assert.Null(Play.Find("LevelSelection"));
		Assert.Equal("Sound_off", Play.Sprite("btnSound"));
	}

	[Fact]
	public void SoundButtonFlipsTheSettingTheSourceAndTheIcon () {
		Play.Start();
		// One click changes three things together: the saved setting, the SoundManager source's
		// mute flag and the button's sprite. The second click checks that each of them flips back.
		Play.Do("frames 1", "click btnSound");
		Assert.False(PlayerPrefManager.GetSoundState());
		Assert.True(Play.Get<AudioSource>("SoundManager").mute);
		Assert.Equal("Sound_off", Play.Sprite("btnSound"));
		Play.Do("click btnSound");
		Assert.False(Play.Get<AudioSource>("SoundManager").mute);
		Assert.Equal("Sound_on", Play.Sprite("btnSound"));
	}

	[Fact]
	public void LinkButtonsOpenTheirUrls () {
		Play.Start();
		// No frames are needed between clicks; Application.OpenURL prints "open: " and the URL,
		// and that printed text is what the assertions search for.
		Play.Do("click btn_fb", "click btn_more_games", "click btn_rate");
		string output = Play.Output.ToString();
		Assert.Contains("open: " + Constants.FACEBOOK_URL, output);
		Assert.Contains("open: " + Constants.OTHER_GAMES_MARKET_URL, output);
		Assert.Contains("open: " + Constants.GAME_MARKET_URL, output);
	}

	[Fact]
	public void LevelSelectionLocksLevelsAboveTheSavedMaximumAndPages () {
		Play.Start();
		// With the saved maximum at 3, levels 1 to 3 are open and level 4 shows its lock. The
		// pages start at levels 1, 10 and 19, nine apart. The first page has no left arrow and the
		// last page has no right arrow.
		PlayerPrefManager.SetMaxLevelNumber(3);
		Play.Do("frames 1", "click btn_play", "frames 1");
		// Opening level selection requests one interstitial ad. The crash test later expects a
		// total of two.
		Assert.Equal(1, Play.Count("ads: interstitial requested"));
		Assert.False(Play.Get<LevelSelfController>("btn_level3").lockSprite.activeSelf);
		Assert.True(Play.Get<LevelSelfController>("btn_level4").lockSprite.activeSelf);
		Assert.Null(Play.Find("btn_left"));
		Play.Do("click btn_right");
		Assert.NotNull(Play.Find("btn_level10"));
		Assert.Null(Play.Find("btn_level1"));
		Play.Do("click btn_right");
		Assert.NotNull(Play.Find("btn_level19"));
		Assert.Null(Play.Find("btn_right"));
		Play.Do("click btn_left");
		Assert.NotNull(Play.Find("btn_level10"));
	}

	[Fact]
	public void PickingALevelPlaysItAndALockedOneDoesNothing () {
		Play.Start();
		// Level 2 is still locked under the default maximum of 1, so clicking it leaves the
		// selection screen in place.
		Play.Do("frames 1", "click btn_play", "frames 1", "click btn_level2", "frames 1");
		Assert.NotNull(Play.Find("LevelSelection"));
		Play.Do("click btn_level1", "frames 1");
		Assert.NotNull(Play.Find("Level1(Clone)"));
		Assert.Equal("Level 1", Play.Label("LevelNo"));
		Assert.NotNull(Play.Find("TutorialText"));
		// The tutorial text must be gone within 250 frames of the level starting.
		Play.Do("frames 250");
		Assert.Null(Play.Find("TutorialText"));
	}

	[Fact]
	public void CountdownThenFlightWithANewSkinEachRun () {
		Play.Start();
		Play.Do("click btn_play", "frames 1", "click btn_level1");
		Texture first = Play.Plane.bodyRender.material.mainTexture;
		// Each countdown text lasts 25 frames. That is why Play.Fly waits 101 frames: four steps
		// of 25, plus one.
		foreach (string text in new[] { "3", "2", "1", "GO!" }) {
			Assert.Equal(text, Play.Get<GUIText>("Countdown").text);
			Play.Do("frames 25");
		}
		float x = Play.Find("Plane").transform.position.x;
		Play.Do("frames 10");
		Assert.Equal("", Play.Get<GUIText>("Countdown").text);
		Assert.True(Play.Find("Plane").transform.position.x > x);
		// Leaving the level and starting it again must give the plane's body a different texture.
		Play.Do("click btn_pause", "click btn_home", "click btn_play", "click btn_level1");
		Assert.NotSame(first, Play.Plane.bodyRender.material.mainTexture);
	}

	[Fact]
	public void SteeringByButtonsAxisMouseAndFinishLines () {
		Play.Start();
		Play.Fly(1);
		// Holding the right button for five frames gives an angle of 10. Two frames on the left
		// button bring it to 6, and one frame of the Horizontal axis at -1 brings it to 2.
		Play.Do("press btn_right", "frames 5", "release btn_right");
		Assert.Equal(10, Play.Plane.angle);
		Play.Do("press btn_left", "frames 2", "release btn_left");
		Assert.Equal(6, Play.Plane.angle);
		Play.Do("axis Horizontal -1", "frames 1", "axis Horizontal 0");
		Assert.Equal(2, Play.Plane.angle);
		// The two finish lines set the angle outright, to 180 and then back to 0.
		Play.Do("trigger Plane FinishLine");
		Assert.Equal(180, Play.Plane.angle);
		Play.Do("trigger Plane FinishLineLeft");
		Assert.Equal(0, Play.Plane.angle);

		// Start again clears all state and restarts in desktop mode. There the same five frames
		// give 15, and releasing goes through btn_up's OnMouseUp.
		Play.Start(desktop: true);
		Play.Fly(1);
		Play.Do("press btn_right", "frames 5", "send btn_up OnMouseUp");
		Assert.Equal(15, Play.Plane.angle);
	}

	[Fact]
	public void AStarIsCountedOnceWithItsFireworkAndSound () {
		Play.Start();
		Play.Fly(1);
		// The second trigger on the same star must change nothing: the label stays at 2 and the
		// star sound plays once.
		Play.Do("trigger Plane Star1", "trigger Plane Star1");
		Assert.Equal("2", Play.Label("StarCount"));
		Assert.Equal(1, Play.Count("sound: star"));
		Assert.True(Play.Get<LevelStars>("Star1").firework.activeSelf);
		Assert.False(Play.Get<SpriteRenderer>("Star1").enabled);
		// The firework switches off again within 50 frames.
		Play.Do("frames 50");
		Assert.False(Play.Get<LevelStars>("Star1").firework.activeSelf);
	}

	[Fact]
	public void TheExitCompletesTheLevelOnlyWithEveryStarAndScoresEachRun () {
		Play.Start();
		Play.Fly(1);
		// Reaching the exit with only two of the three stars neither completes the level nor
		// raises the saved maximum.
		Play.Do("trigger Plane Star1", "trigger Plane Star2", "trigger Plane Exit");
		Assert.Null(Play.Find("LevelComplete"));
		Assert.Equal(1, PlayerPrefManager.GetMaxLevelNumber());

		Play.Do("trigger Plane Star3", "trigger Plane Exit");
		Assert.NotNull(Play.Find("LevelComplete"));
		Assert.Equal(2, PlayerPrefManager.GetMaxLevelNumber());
		Assert.Equal(1, Play.Count("sound: level_complete"));
		Assert.Equal("Yellow_Star", Play.Sprite("StarImage3"));

		// The 2000 frames make level 2's run long enough to earn just one yellow star. This shows
		// the stars are scored again for each run and not carried over.
		Play.Do("click btn_next", "frames 2000");
		Play.TakeStars();
		Play.Do("trigger Plane Exit");
		Assert.Equal("Yellow_Star", Play.Sprite("StarImage1"));
		Assert.Equal("Gray_Star", Play.Sprite("StarImage2"));
	}

	[Fact]
	public void CrashingTumblesOnceAndTheFloorFailsTheLevel () {
		Play.Start();
		Play.Fly(1);
		// A second hit after the first crash must not crash again: one crash sound, and a second
		// interstitial on top of the one from level selection.
		Play.Do("collide Plane Hurdle", "collide Plane Wall", "frames 1");
		Assert.True(Play.Plane.isGameOver);
		Assert.True(Play.Plane.flame.activeSelf);
		Assert.False(Play.Get<Rigidbody>("Hurdle").isKinematic);
		Assert.Equal(1, Play.Count("sound: crash"));
		Assert.Equal(2, Play.Count("ads: interstitial requested"));
		Assert.False(Play.Get<SpriteRenderer>("Star1").enabled);
		Quaternion before = Play.Find("Plane").transform.rotation;
		Play.Do("frames 1");
		// The plane keeps tumbling, so its rotation changes from frame to frame.
		Assert.NotEqual(before, Play.Find("Plane").transform.rotation);

		// Hitting the floor after a crash shows the fail menu, plays its sound once and removes
		// the level.
		Play.Do("collide Plane Floor", "frames 1");
		Assert.NotNull(Play.Find("LevelFail"));
		Assert.Equal(1, Play.Count("sound: level_fail"));
		Assert.Null(Play.Find("Level1(Clone)"));
	}

	[Fact]
	public void AfterALevelNextRestartLevelsAndHome () {
		Play.Start();
		Play.Fly(1);
		Play.TakeStars();
		// Next loads level 2, restart reloads that same level, and the levels and home buttons
		// lead back through the menus.
		Play.Do("trigger Plane Exit", "click btn_next", "frames 1");
		Assert.NotNull(Play.Find("Level2(Clone)"));
		Play.Do("collide Plane Floor", "click btn_restart", "frames 1");
		Assert.NotNull(Play.Find("Level2(Clone)"));
		Play.Do("collide Plane Floor", "click btn_levels");
		Assert.NotNull(Play.Find("LevelSelection"));
		Play.Do("click btn_home");
		Assert.NotNull(Play.Find("MainMenu"));
	}

	[Fact]
	public void PauseResumeEscapeAndTheBackground () {
		Play.Start();
		Play.Fly(1);
		// Pausing sets the global time scale to 0.
		Play.Do("click btn_pause");
		Assert.Equal(0, Time.timeScale);
		// Escape during flight opens the pause menu after one frame.
		Play.Do("click btn_resume", "key Escape", "frames 1");
		Assert.NotNull(Play.Find("PauseMenu"));
		// Going to the background with the right button held pauses the game as well, and the test
		// expects the button to stay pressed.
		Play.Do("click btn_resume", "press btn_right", "pause 1");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Play.Get<InputManager>("btn_right").isUp);

		// Escape on level selection returns to the main menu; Escape on the main menu calls
		// Application.Quit, which sets Engine.quit.
		Play.Do("click btn_home", "click btn_play", "key Escape", "frames 1");
		Assert.NotNull(Play.Find("MainMenu"));
		Play.Do("key Escape", "frames 1");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CamerasParkFollowShakeAndFitTheViewport () {
		Play.Start();
		Play.Do("frames 1");
		// On the menu the rig rests at height 1.25, and the UI camera covers the centre half of
		// the screen.
		Assert.Equal(1.25f, Play.Find("CameraRig").transform.position.y);
		Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), Play.Get<Camera>("UICamera").rect);
		Play.Fly(1);
		Play.Do("frames 1");
		// In flight the rig follows 8 units ahead of the plane, checked to three decimal places.
		Assert.Equal(Play.Find("Plane").transform.position.x + 8, Play.Find("CameraRig").transform.position.x, 3);
		// A shake of 0.1 moves the camera off its local centre, and it must be back at exactly 0
		// within five more frames.
		Play.Get<CameraShake>("Main Camera").shake = 0.1f;
		Play.Do("frames 1");
		Assert.NotEqual(0, Play.Find("Main Camera").transform.localPosition.x);
		Play.Do("frames 5");
		Assert.Equal(0, Play.Find("Main Camera").transform.localPosition.x);
	}

	[Fact]
	public void ObstaclesMove () {
		Play.Start();
		Play.Fly(1);
		string[] movers = { "Balloon", "Ring", "MovingWall", "Pendulum", "Rotor" };
		var positions = new Vector3[movers.Length];
		var rotations = new Quaternion[movers.Length];
		for (int i = 0; i < movers.Length; i++) {
			positions[i] = Play.Find(movers[i]).transform.position;
			rotations[i] = Play.Find(movers[i]).transform.rotation;
		}
		Play.Do("frames 3");
		for (int i = 0; i < movers.Length; i++) {
			Transform now = Play.Find(movers[i]).transform;
			// Each mover must change either its height or its z rotation within three frames.
			Assert.True(now.position.y != positions[i].y || now.rotation.z != rotations[i].z, movers[i]);
		}
		// Once the moving wall touches the floor it stays where it is.
		Play.Do("collide MovingWall Floor");
		float y = Play.Find("MovingWall").transform.position.y;
		Play.Do("frames 3");
		Assert.Equal(y, Play.Find("MovingWall").transform.position.y);
	}

	[Fact]
	public void FireZonesDropTheirBallsAndThrowPooledOnes () {
		Play.Start();
		Play.Fly(1);
		// The fire zone drops its first ball at once and the second one 25 frames later.
		Play.Do("trigger Plane FireZone");
		Assert.True(Play.Get<Rigidbody>("FireBall1").useGravity);
		Assert.False(Play.Get<Rigidbody>("FireBall2").useGravity);
		Play.Do("frames 25");
		Assert.True(Play.Get<Rigidbody>("FireBall2").useGravity);

		// After 27 more frames a pooled ball has been thrown above height 20. When it reaches the
		// floor it is deactivated, as pooled copies are when returned.
		Play.Do("frames 27");
		GameObject thrown = Play.Find("fireBall(Clone)");
		Assert.True(thrown.transform.position.y > 20);
		Play.Do("collide fireBall(Clone) Floor");
		Assert.False(thrown.activeSelf);
	}

	[Fact]
	public void GameOverTouchesReloadTheScene () {
		Play.Start();
		Play.Fly(1);
		Play.Do("collide Plane Floor");
		GameObject menus = Play.Find("MenuManager");
		// A tap at 300,130 after game over reloads the scene on the same level, so the old
		// MenuManager no longer counts as a live object. A tap at 480,130 moves on to level 2 and
		// the main menu.
		Play.Do("tap 300 130", "frames 1");
		Assert.False(menus);
		Assert.Equal(1, Constants.CURRENT_LEVEL);
		Play.Fly(1);
		Play.Do("collide Plane Floor", "tap 480 130", "frames 1");
		Assert.Equal(2, Constants.CURRENT_LEVEL);
		Assert.NotNull(Play.Find("MainMenu"));
	}

	[Fact]
	public void SoundScriptPlaysItsEffects () {
		Play.Start();
		Play.Fly(1);
		// "send" calls each named method on Sfx. Every clip plays once, and the last one,
		// game_over, stays on the source and loops.
		foreach (string sound in new[] { "PlayExplosionSound", "PlayBalloonHitSound", "PlayJetSound", "PlayBombDefuseSound", "PlayGameOverSound" }) {
			Play.Do("send Sfx " + sound);
		}
		foreach (string clip in new[] { "explosion", "balloon_hit", "jet", "bomb_defuse", "game_over" }) {
			Assert.Equal(1, Play.Count("sound: " + clip));
		}
		AudioSource source = Play.Get<AudioSource>("Sfx");
		Assert.True(source.loop && source.isPlaying);
		Assert.Equal("game_over", source.clip.name);
	}

	[Fact]
	public void SineAndCosineTables () {
		// The tables must give exact doubles, such as 0.5 for sin 30 and minus half of the square
		// root of 2 for cos 135.
		Assert.Equal(0.5, SPConstants.getSinValue(30));
		Assert.Equal(-0.7071067811865476, SPConstants.getCosValue(135));
	}
}
