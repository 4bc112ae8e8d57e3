/*
 * Checks the rules the game keeps, one at a time: how the plane's angle changes, the star bands
 * for finish time, unlocking levels, the saved defaults, the trig tables, how far movers travel
 * and how the pool reuses objects. Most tests start the game with Play.Start; the table tests call
 * SPConstants directly.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches the game rests on.</summary>
public class RuleTests {
	static float Pitch () { return Play.Find("Plane").transform.rotation.eulerAngles.x; }

	[Fact]
	public void PlaneAngleWaitsForGoWrapsEasesSnapsAndDives () {
		Play.Start();
		Play.Do("click btn_play", "frames 1", "click btn_level1", "frames 1");
		// Before GO, setAngle leaves the angle at 0. After the countdown the test expects 350 and
		// then 20 to give 10, so angles wrap at 360.
		Play.Plane.setAngle(30);
		Assert.Equal(0, Play.Plane.angle);
		Play.Do("frames 100");
		Play.Plane.setAngle(350);
		Play.Plane.setAngle(20);
		Assert.Equal(10, Play.Plane.angle);
		Play.Plane.setAngle(348);
		Play.Do("frames 1");
		Assert.Equal(2, Pitch(), 2);
		// At a CURRENT_FPS of 45 the pitch settles in one frame; the test expects 0 after an angle
		// of 2 and 358 after an angle of 10.
		Constants.CURRENT_FPS = 45;
		Play.Plane.setAngle(2);
		Play.Do("frames 1");
		Assert.Equal(0, Pitch(), 2);
		Play.Plane.setAngle(10);
		Play.Do("frames 1");
		Assert.Equal(358, Pitch(), 2);
		// Placing the plane at height 24 must force a straight dive at -90.
		Play.Find("Plane").transform.position = new Vector3(0, 24, 0);
		Play.Do("frames 1");
		Assert.Equal(-90, Play.Plane.angle);
	}

	/// <summary>
	/// Levels 1 to 9 score against 30 seconds and levels 10 and up against 120. Under the limit
	/// earns 3 yellow stars, exactly on it 2, and over it 1; for example, level 9 at 30.1 seconds
	/// gets 1.
	/// </summary>
	[Theory]
	[InlineData(1, 29.9f, 3)]
	[InlineData(9, 30f, 2)]
	[InlineData(9, 30.1f, 1)]
	[InlineData(10, 119.9f, 3)]
	[InlineData(10, 120f, 2)]
	[InlineData(27, 120.1f, 1)]
	public void LevelCompleteStarsForTheTimeInEachLevelBand (int level, float time, int yellow) {
		Play.Start();
		Constants.CURRENT_LEVEL = level;
		Constants.LEVEL_TOTAL_TIME = time;
		Constants.SwitchMenu(MenuManager.LEVEL_COMPLETE);
		string[] sprites = { Play.Sprite("StarImage1"), Play.Sprite("StarImage2"), Play.Sprite("StarImage3") };
		Assert.Equal(yellow, Array.FindAll(sprites, s => s == "Yellow_Star").Length);
	}

	[Fact]
	public void CompletingUnlocksOnlyFromTheHighestUnlockedLevel () {
		Play.Start();
		PlayerPrefManager.SetMaxLevelNumber(3);
		Play.Fly(1);
		Play.TakeStars();
		// Completing level 1 while the maximum is 3 leaves it at 3. Only completing level 3 raises
		// it to 4.
		Play.Do("trigger Plane Exit");
		Assert.Equal(3, PlayerPrefManager.GetMaxLevelNumber());
		Play.Do("click btn_levels", "click btn_level3", "frames 101");
		Play.TakeStars();
		Play.Do("trigger Plane Exit");
		Assert.Equal(4, PlayerPrefManager.GetMaxLevelNumber());
	}

	[Fact]
	public void PreferencesDefaultToSoundOnAndLevelOneAndNeverLowerTheMaximum () {
		Play.Start();
		Assert.True(PlayerPrefManager.GetSoundState());
		Assert.Equal(1, PlayerPrefManager.GetMaxLevelNumber());
		PlayerPrefManager.SetMaxLevelNumber(5);
		// The maximum only rises: saving 2 after 5 keeps 5.
		PlayerPrefManager.SetMaxLevelNumber(2);
		Assert.Equal(5, PlayerPrefManager.GetMaxLevelNumber());
	}

	[Fact]
	public void NextOnTheLastLevelGoesToLevelSelection () {
		Play.Start();
		PlayerPrefManager.SetMaxLevelNumber(Constants.TOTAL_LEVELS);
		// Two right clicks reach the page holding level 27. Next on that last level returns to
		// level selection and leaves CURRENT_LEVEL at 27.
		Play.Do("click btn_play", "frames 1", "click btn_right", "click btn_right", "click btn_level27", "frames 101");
		Play.TakeStars();
		Play.Do("trigger Plane Exit", "click btn_next");
		Assert.NotNull(Play.Find("LevelSelection"));
		Assert.Equal(27, Constants.CURRENT_LEVEL);
	}

	[Fact]
	public void AWallPushesThePlaneBack () {
		Play.Start();
		Play.Fly(1);
		Play.Do("collide Plane Wall");
		// The wall sets the plane's horizontal velocity to -100.
		Assert.Equal(-100, Play.Get<Rigidbody>("Plane").velocity.x);
	}

	[Fact]
	public void TablesShiftANegativeAngleOnceAndGiveZeroOffTheTable () {
		// A negative angle is shifted by 360 only once. So -30 reads as 330 and -90 as 270, but
		// -390 becomes -30, which the table doesn't hold, so it gives 0, just as 7 does.
		Assert.Equal(SPConstants.getCosValue(330), SPConstants.getCosValue(-30));
		Assert.Equal(-1, SPConstants.getSinValue(-90));
		Assert.Equal(0, SPConstants.getCosValue(-390));
		Assert.Equal(0, SPConstants.getSinValue(7));
	}

	[Fact]
	public void MoversTurnAtTheirLimits () {
		Play.Start();
		Play.Fly(1);
		string[] movers = { "Balloon", "Ring", "MovingWall" };
		float[] low = { 99, 99, 99 }, high = { -99, -99, -99 };
		// Over 200 frames the lowest and highest heights are recorded. The balloon must turn near
		// 3 and 7, the ring near 2 and 6, and the wall near 16 and 22, with a little overshoot
		// allowed.
		for (int frame = 0; frame < 200; frame++) {
			Play.Do("frames 1");
			for (int i = 0; i < movers.Length; i++) {
				float y = Play.Find(movers[i]).transform.position.y;
				low[i] = Math.Min(low[i], y);
				high[i] = Math.Max(high[i], y);
			}
		}
		Assert.InRange(low[0], 2.7f, 3.01f);
		Assert.InRange(high[0], 6.99f, 7.3f);
		Assert.InRange(low[1], 1.7f, 2.01f);
		Assert.InRange(high[1], 5.99f, 6.3f);
		Assert.InRange(low[2], 15.7f, 16.01f);
		Assert.InRange(high[2], 21.99f, 22.3f);
	}

	[Fact]
	public void AFireZoneStartsOnceAndThePoolReusesItsCopies () {
		Play.Start();
		Play.Fly(1);
		// A second trigger within 20 frames must not restart the zone. The second ball, due at 25
		// frames, still has no gravity.
		Play.Do("trigger Plane FireZone", "frames 20", "trigger Plane FireZone", "frames 1");
		Assert.False(Play.Get<Rigidbody>("FireBall2").useGravity);

		ObjectPool pool = ObjectPool.instance;
		// With true the pool hands out only its idle copies, three here, and after that returns
		// null. With false it still returns an object. A copy given back is deactivated and is the
		// next one handed out, active again.
		GameObject first = pool.GetObjectForType("fireBall", true);
		pool.GetObjectForType("fireBall", true);
		pool.GetObjectForType("fireBall", true);
		Assert.Null(pool.GetObjectForType("fireBall", true));
		Assert.NotNull(pool.GetObjectForType("fireBall", false));
		pool.PoolObject(first);
		Assert.False(first.activeSelf);
		Assert.Same(first, pool.GetObjectForType("fireBall", true));
		Assert.True(first.activeSelf);
	}
}
