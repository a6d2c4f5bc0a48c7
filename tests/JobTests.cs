/*
 * Plays the example's scenes frame by frame and checks what the game's scripts leave behind:
 * object positions, velocities, texture alphas and public fields, each found by object name.
 * Engine, Input, Time and the AdminScript statics are shared by every test. For that reason the
 * assembly attribute runs the tests one at a time, and each test starts through Launch, which
 * resets those statics, re-registers the scenes and destroys all objects. Commands go through
 * Host.Run exactly as the example reads them, and Place moves objects straight to where a test
 * needs them.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/JOBS.md, and tests of the rules they rest on, each played through the
/// example's scenes and the engine's frames with the mouse given as the example's commands.
/// </summary>
public class JobTests {
	// A new launch of the game at the scene, with the shared state that a new process starts with.
	static void Launch(string scene) {
		// Both fields are static, so without this reset a checkpoint or a skipped opening from an
		// earlier test would carry over into the next one.
		AdminScript.SkipOpening = false;
		AdminScript.RetryPoint = new Vector3(0, 0, 0);
		Host.RegisterScenes();
		Engine.Launch(scene);
	}

	// The example's commands, separated here by ';'.
	static void Play(string commands) { Host.Run(new StringReader(commands.Replace(";", "\n")), TextWriter.Null); }

	/// <summary>
	/// Find gives null for a name that is no longer present, so Get on a removed object throws
	/// NullReferenceException.
	/// </summary>
	static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	static float Alpha(string name) { return GameObject.Find(name).guiTexture.color.a; }

	// Puts an object where the level's geometry would have carried it; there is none.
	static void Place(string name, float x, float y, float z) { GameObject.Find(name).transform.position = new Vector3(x, y, z); }

	static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f) {
		Assert.True((expected - actual).magnitude < tolerance, expected + " expected, was " + actual);
	}

	/// <summary>
	/// The logo is half in after 100 frames and full after 290, with Title still loaded. By frame
	/// 310 Game is loaded, which is why other tests wait 310 frames from Title.
	/// </summary>
	[Fact]
	public void TitleFadesTheLogoInByFrameCountThenFadesToBlackAndLoadsGame() {
		Launch("Title");
		Play("wait 100");
		Assert.Equal(0.5f, Alpha("BrinonorLogo"), 3);
		Play("wait 190");
		Assert.Equal(1f, Alpha("BrinonorLogo"));
		Assert.Equal("Title", Application.loadedLevelName);
		Play("wait 20");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	/// <summary>
	/// 360 frames from Title land in Game's opening. The TapAndStart alpha captured there is higher
	/// than it is 50 frames later, so it is fading. The down and up pair is the click that ends the
	/// opening.
	/// </summary>
	[Fact]
	public void OpeningBlinksUntilAClickIsPassedOnARetryAndPlaysAgainAfterAGoal() {
		Launch("Title");
		Play("wait 360");
		StartScript start = Get<StartScript>("Main Camera");
		float rising = Alpha("TapAndStart");
		Play("wait 50");
		Assert.True(start.IsEnable);
		Assert.Equal(1f, Alpha("TitleLogo"));
		Assert.InRange(Alpha("TapAndStart"), 0.01f, rising - 0.01f);
		Play("down 400 300;up 400 300;wait 100");
		Assert.False(start.IsEnable);
		Assert.Equal(0f, Alpha("TitleLogo"));
		Assert.Equal(0f, Alpha("TapAndStart"));

		// The ball has no ground under it and falls out; the retry passes the opening with no click.
		Play("wait 300;down 400 300");
		// The retrying down loads Game at the end of its own frame. One more frame runs Start on
		// the reloaded scripts before IsEnable is read.
		Play("wait 1");
		Assert.False(Get<StartScript>("Main Camera").IsEnable);

		// Game's goal stands at (-250, 0, 0), so this puts the ball on it. After the clear screen,
		// a click loads Stage2, where the opening shows again.
		Place("Player", -250, 0, 0);
		Play("wait 300;down 400 300;wait 100");
		Assert.Equal("Stage2", Application.loadedLevelName);
		Assert.True(Get<StartScript>("Main Camera").IsEnable);
	}

	[Fact]
	public void StageOpensBlackAndFadesIn() {
		// 50 frames at 0.02 s each make one second, by which half the cover is gone. The fade has
		// ended within 110 frames.
		Launch("Game");
		Play("wait 50");
		Assert.Equal(0.5f, Get<GameScript>("Main Camera").ScreenAlpha, 3);
		Play("wait 60");
		Assert.True(Get<GameScript>("Main Camera").ScreenAlpha <= 0);
	}

	[Fact]
	public void DragLaunchesAlongTheCameraViewAndAClickOnlyHopsTintingTheBallRed() {
		Launch("Game");
		Rigidbody ball = GameObject.Find("Player").rigidbody;
		Material material = GameObject.Find("Player").renderer.material;
		// The camera stands at (1, 4, 10) and looks at (-5, 0, 0): its right is (-10, 0, 6) normalised.
		// 50 px to the right on a 600 px side is a quarter of MoveSpeed 8.
		Play("wait 5;down 400 300;up 450 300");
		// With right = (-10, 0, 6) / 11.66 and a speed of 2, x is 2 · -0.857 = -1.715 and z is 2 ·
		// 0.514 = 1.029.
		Assert.Equal(-1.715f, ball.velocity.x, 3);
		Assert.Equal(1.029f, ball.velocity.z, 3);
		// The -1.2 is six frames of gravity at -0.2 each: five waits and the down frame. The up
		// frame then adds the hop of 2 and one more gravity step.
		Assert.Equal(-1.2f + 2f - 0.2f, ball.velocity.y, 3);

		Vector3 before = ball.velocity;
		Play("down 400 300;up 400 300");
		Assert.Equal(before.x, ball.velocity.x);
		Assert.Equal(before.z, ball.velocity.z);
		// A click without movement leaves x and z alone and only adds the hop, between the two
		// frames' gravity steps.
		Assert.Equal(before.y - 0.2f + 2f - 0.2f, ball.velocity.y, 3);
		Play("wait 8");
		// The red tint lasts through the eight frames after the click and is gone on the ninth.
		Assert.Equal(new Color(1, 0.5f, 0.5f), material.GetColor("_Color"));
		Play("wait 1");
		Assert.Equal(Color.white, material.GetColor("_Color"));
	}

	[Fact]
	public void GravityPullsAlongMinusUpSpeedIsCappedPerAxisAndMaxZBounces() {
		Launch("Game");
		Rigidbody ball = GameObject.Find("Player").rigidbody;
		Play("wait 1");
		// Gravity is -10 per second, which is -0.2 in one 0.02 s frame. Sixty frames would reach
		// -12, so -10 is the cap.
		Assert.Equal(-0.2f, ball.velocity.y, 4);
		Play("wait 60");
		Assert.Equal(-10f, ball.velocity.y, 4);


		// Past x = -80 Up is +z: gravity turns to -z, and y gets the smaller cap.
		Place("Player", -90, 0, 0);
		Play("wait 2");
		// The earlier -10 on y is cut to the smaller cap of 4, while z has gained one gravity step
		// of -0.2.
		Assert.Equal(-4f, ball.velocity.y, 4);
		Assert.Equal(-0.2f, ball.velocity.z, 4);

		Place("Player", -90, 0, 8);
		ball.velocity = new Vector3(0, 0, 3);
		Play("wait 1");
		// The z speed of 3 is reversed and then gets one gravity step. The ball also ends below z
		// = 7, further than one frame's motion from 8 could carry it.
		Assert.Equal(-3f - 0.2f, ball.velocity.z, 4);
		Assert.True(GameObject.Find("Player").transform.position.z < 7);
	}

	[Fact]
	public void SlowContactIsDampedAcrossTheSurfaceWithoutSound() {
		Launch("Game");
		Play("wait 1");
		// The first frame has already run every Start, so no Start can later move the placed ball.
		// Both colliders have radius 0.5, so contact begins below 1 apart: moving -0.5 · 0.02 =
		// -0.01 takes the ball from 1.005 to 0.995 from the EraseCube at x = -4.
		Place("Player", -2.995f, 0, 0);
		GameObject.Find("Player").rigidbody.velocity = new Vector3(-0.5f, 0, 0);
		Play("wait 1");
		Assert.Null(GameObject.Find("EraseCube"));
		// Contact keeps 0.8 of the speed along x: -0.5 becomes -0.4.
		Assert.Equal(-0.4f, GameObject.Find("Player").rigidbody.velocity.x, 4);
		Assert.False(GameObject.Find("Player").audio.isPlaying);
	}

	[Fact]
	public void EraseCubeVanishesOnContactAndBouncesTheBallUpWithTheImpactSound() {
		Launch("Game");
		Play("wait 1");
		Place("Player", -2.95f, 0, 0);
		Rigidbody ball = GameObject.Find("Player").rigidbody;
		// From 1.05 apart, a step of -3 · 0.02 = -0.06 brings the ball to 0.99, inside the reach
		// of 1. The faster hit also keeps 0.8 of x, giving -2.4, and adds 20 upward on top of the
		// frame's gravity step.
		ball.velocity = new Vector3(-3, 0, 0);
		Play("wait 1");
		Assert.Null(GameObject.Find("EraseCube"));
		Assert.Equal(-2.4f, ball.velocity.x, 4);
		Assert.Equal(-0.2f + 20f, ball.velocity.y, 3);
		Assert.True(GameObject.Find("Player").audio.isPlaying);
	}

	[Fact]
	public void CameraModesFollowTheBall() {
		Launch("Game");
		Transform camera = GameObject.Find("Main Camera").transform;
		Place("Player", -10, 0, 0);
		Play("wait 1");
		// At x = -10 the camera sits at the ball plus (1, 4, 10). Its forward points from there to
		// the ball plus (-5, 0, 0), which is (-15, 0, 0).
		Near(new Vector3(-9, 4, 10), camera.position);
		Near(new Vector3(-6, -4, -10).normalized, camera.forward);

		// Mode 1 moves 0.1 a frame toward its point, then holds on it.
		Place("Player", -90, 0, 0);
		Play("wait 2");
		Vector3 before = camera.position;
		Play("wait 1");
		Assert.Equal(0.1f, (camera.position - before).magnitude, 4);
		Play("wait 200");
		// After 200 more frames the camera has arrived. It holds at x one past the ball, 5 below
		// the ball and at z = -5.
		Near(new Vector3(-89, GameObject.Find("Player").transform.position.y - 5, -5), camera.position);

		// Modes 3 and 4 keep the highest point reached, capped at 70 and 5.
		Launch("Stage2");
		Place("Player", 0, 100, 0);
		Play("wait 1");
		Place("Player", 0, 0, 0);
		Play("wait 1");
		Assert.Equal(70f, Get<CameraScript>("Main Camera").MaxY);
		Launch("Stage3");
		Place("Player", 0, 100, 0);
		Play("wait 1");
		Assert.Equal(5f, Get<CameraScript>("Main Camera").MaxY);
	}

	[Fact]
	public void Stage1SectionsTurnGravityAndCameraSetCheckpointsAndEndOnAFall() {
		// The ball is moved along -x one section at a time, with one frame in each for the stage
		// script to react.
		Launch("Game");
		PlayerScript ball = Get<PlayerScript>("Player");
		CameraScript camera = Get<CameraScript>("Main Camera");
		Place("Player", -30, 0, 0);
		Play("wait 1");
		Assert.Equal(new Vector3(-25, 3, 0), AdminScript.RetryPoint);
		Place("Player", -60, 0, 0);
		Play("wait 1");
		Assert.Equal(new Vector3(-55, 3, 0), AdminScript.RetryPoint);
		Place("Player", -90, 0, 0);
		Play("wait 1");
		Assert.Equal(new Vector3(0, 0, 1), ball.Up);
		Assert.Equal(1, camera.Variation);
		Place("Player", -130, 0, 0);
		Play("wait 1");
		Assert.Equal(new Vector3(-125, 10, 0), AdminScript.RetryPoint);
		Place("Player", -175, 0, 0);
		Play("wait 1");
		Assert.Equal(new Vector3(-170, 0, 0), AdminScript.RetryPoint);
		Place("Player", -190, 0, 0);
		Play("wait 1");
		Assert.Equal(new Vector3(0, 1, 0), ball.Up);
		Assert.Equal(2, camera.Variation);
		Assert.False(Get<GameOverScript>("GameOver").OnFadeout);
		// While gravity points along -z, the fall is measured on z.
		Place("Player", -90, 0, -31);
		Play("wait 1");
		Assert.True(Get<GameOverScript>("GameOver").OnFadeout);
	}

	[Theory]
	[InlineData("Stage2", 3, "Stage3")]
	[InlineData("Stage3", 4, "Ending")]
	public void UpperStagesSetCheckpointsInOrderAndEndFallingBelowTheCamera(string stage, int mode, string next) {
		Launch(stage);
		Play("wait 1");
		Assert.Equal(mode, Get<CameraScript>("Main Camera").Variation);
		Assert.Equal(100f, Get<PlayerScript>("Player").MaxZ);
		Assert.Equal(stage, Get<GameOverScript>("GameOver").RetryScene);
		Assert.Equal(next, Get<GoalScript>("GoalParticle").NextSceneName);
		// The same heights give the same checkpoints in both stages. Dropping back from 38 to 24
		// keeps the higher checkpoint, so checkpoints are not taken backwards.
		Place("Player", 0, 12, 0);
		Play("wait 1");
		Assert.Equal(new Vector3(-28, 15, -9), AdminScript.RetryPoint);
		Place("Player", 0, 38, 0);
		Play("wait 1");
		Assert.Equal(new Vector3(-61, 40, -132), AdminScript.RetryPoint);
		Place("Player", 0, 24, 0);
		Play("wait 1");
		Assert.Equal(new Vector3(-61, 40, -132), AdminScript.RetryPoint);
		Assert.False(Get<GameOverScript>("GameOver").OnFadeout);
		// The camera's height is read after the frames above, so the fall line follows wherever
		// the camera has moved.
		Place("Player", 0, GameObject.Find("Main Camera").transform.position.y - 31, 0);
		Play("wait 1");
		Assert.True(Get<GameOverScript>("GameOver").OnFadeout);
	}

	[Fact]
	public void FallingOutFadesToGameOverAndAClickRetriesAtTheCheckpoint() {
		Launch("Title");
		// 310 frames from Title reach Game's opening, and the click ends it. Placing the ball at
		// -30 sets the checkpoint (-25, 3, 0), and with no ground the ball falls until game over
		// begins.
		Play("wait 310;down 400 300;up 400 300");
		GameObject admin = GameObject.Find("Admin");
		Place("Player", -30, 0, 0);
		GameOverScript over = Get<GameOverScript>("GameOver");
		while (!over.OnFadeout) Play("wait 1");
		// A click before the screen is half dark does nothing.
		Play("wait 10;down 400 300;up 400 300");
		Assert.Same(over, Get<GameOverScript>("GameOver"));
		Assert.False(GameObject.Find("BGM").audio.isPlaying);
		Assert.True(GameObject.Find("GameOverBGM").audio.isPlaying);
		Play("wait 260");
		Assert.Equal(1f, over.ScreenAlpha);
		Assert.Equal(1f, over.GameOverAlpha);
		Assert.Null(GameObject.Find("Player"));

		// A single down is enough to retry, and the load happens at the end of that frame. The
		// Admin object survives the load while the rest of the scene is rebuilt.
		Play("down 400 300");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.False(Get<GameOverScript>("GameOver").OnFadeout);
		Assert.Same(admin, GameObject.Find("Admin"));
		// One frame later, the new ball stands at the checkpoint set before the fall.
		Play("wait 1");
		Near(new Vector3(-25, 3, 0), GameObject.Find("Player").transform.position);
	}

	[Fact]
	public void ReachingTheGoalRaisesTheBallFadesInClearAndAClickLoadsTheNextStage() {
		Launch("Title");
		// No click ends the opening here. The goal is reached by placing the ball one unit from
		// (-250, 0, 0) after the checkpoint at -30.
		Play("wait 310");
		Place("Player", -30, 0, 0);
		Play("wait 1");
		Place("Player", -249, 0, 0);
		Play("wait 2");
		Assert.Equal(new Vector3(0, 1, 0), GameObject.Find("Player").rigidbody.velocity);
		Assert.False(GameObject.Find("BGM").audio.isPlaying);
		Assert.True(GameObject.Find("ClearBGM").audio.isPlaying);
		// A click while Clear is still fading in does not load the next stage.
		Play("down 400 300;up 400 300");
		Assert.Equal("Game", Application.loadedLevelName);
		Play("wait 250");
		// 250 frames in, Clear is half in and ClearGround a quarter. A single down then moves on,
		// and the static retry point and opening flag are reset for the new stage.
		Assert.Equal(0.5f, Alpha("Clear"));
		Assert.Equal(0.25f, Alpha("ClearGround"));
		Play("down 400 300");
		Assert.Equal("Stage2", Application.loadedLevelName);
		Assert.Equal(new Vector3(0, 0, 0), AdminScript.RetryPoint);
		Assert.False(AdminScript.SkipOpening);
	}

	[Fact]
	public void EndingFadesInFourSlidesOnClicksThenReturnsToTitle() {
		Launch("Stage3");
		Place("Player", 0, 0, -100);
		// Stage3's goal is at (0, 0, -100). After 260 frames there, the clear screen is far enough
		// along for a down to load Ending.
		Play("wait 260;down 400 300");
		Assert.Equal("Ending", Application.loadedLevelName);
		EndingSequence ending = Get<EndingSequence>("Main Camera");
		// A click before the slide is opaque does nothing.
		Play("wait 100;down 400 300");
		Assert.Equal(0, ending.seq);
		// 100 + 160 = 260 frames make the first slide opaque, and each later slide also gets 260
		// frames before its click. After two advances seq is 2, and only Ending3 shows.
		Play("wait 160;down 400 300;wait 260;down 400 300;wait 260");
		Assert.Equal(2, ending.seq);
		Assert.Equal(0f, Alpha("Ending"));
		Assert.Equal(0f, Alpha("Ending2"));
		Assert.Equal(1f, Alpha("Ending3"));
		Play("down 400 300;wait 260");
		Assert.Equal(1f, Alpha("Ending4"));
		Play("down 400 300");
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void BossIdlesThroughTheOpeningThenReAimsAtTheBallEveryThreeSeconds() {
		Launch("Stage3");
		GameObject boss = GameObject.Find("Boss");
		BossScript script = boss.GetComponent<BossScript>();
		Place("Boss", 3, 0, -4);
		Play("wait 100");
		Assert.Equal(new Vector3(3, 0, -4), boss.transform.position);
		Play("down 400 300;up 400 300;wait 20");
		// 20 frames after the click, the goal has moved from z = -100 to z = -15.
		Assert.Equal(-15f, GameObject.Find("GoalParticle").transform.position.z);
		Assert.Equal(new Vector3(0, 0, 0), script.Velocity);
		Play("wait 130");
		// The flat direction from the boss at (3, 0, -4) to the ball at x = z = 0 is (-3, 0, 4),
		// with length 5. The expected (-6, 0, 8) is 10 along that direction.
		Near(new Vector3(-6, 0, 8), script.Velocity);

		// A hit cuts the dash to 0.5 on each flat axis.
		boss.transform.position = GameObject.Find("Player").transform.position;
		boss.rigidbody.velocity = new Vector3(0, 0, 0);
		Play("wait 1");
		Assert.Equal(-0.5f, boss.rigidbody.velocity.x);
		Assert.Equal(0.5f, boss.rigidbody.velocity.z);
	}

	[Fact]
	public void ChaserCubePushesAlongZWithTheBallInRangeAndRemovesItOnTouch() {
		Launch("Game");
		Rigidbody cube = GameObject.Find("Cube").rigidbody;
		Play("wait 5");
		// With the ball far away, the cube does not move on z.
		Assert.Equal(0f, cube.velocity.z);
		Place("Player", -8, 1, 5);
		Play("wait 1");
		Assert.Equal(-0.1f, cube.velocity.z, 4);
		Place("Player", -8, -1, 5);
		Play("wait 2");
		Assert.Equal(0.1f, cube.velocity.z, 4);

		Vector3 at = cube.transform.position;
		// Placing the ball on the cube's own position puts them in contact at once. The ball is
		// removed and game over starts.
		Place("Player", at.x, at.y, at.z);
		Play("wait 1");
		Assert.Null(GameObject.Find("Player"));
		Assert.True(Get<GameOverScript>("GameOver").OnFadeout);
	}

	[Fact]
	public void MovingGroundsTravelBetweenTheirBoundsAndTheRotationGroundTurns() {
		Launch("Stage2");
		Transform lift = GameObject.Find("MoveUpGround").transform, platform = GameObject.Find("UpDownGround").transform;
		// The running minimums and maximums start at 0, the grounds' placed height, so each range
		// includes 0.
		float liftLow = 0, liftHigh = 0, platformLow = 0, platformHigh = 0;
		// 1600 frames are 32 seconds of play, enough here to reach both bounds of each ground.
		for (int frame = 0; frame < 1600; frame++) {
			Play("wait 1");
			liftLow = Mathf.Min(liftLow, lift.position.y);
			liftHigh = Mathf.Max(liftHigh, lift.position.y);
			platformLow = Mathf.Min(platformLow, platform.position.y);
			platformHigh = Mathf.Max(platformHigh, platform.position.y);
		}
		Assert.Equal(0f, liftLow);
		Assert.Equal(15f, liftHigh);
		Assert.Equal(-10f, platformLow);
		Assert.Equal(10f, platformHigh);

		Launch("Stage3");
		// After 450 frames, or nine seconds, the ground's up has turned to +x.
		Play("wait 450");
		Near(new Vector3(1, 0, 0), GameObject.Find("RotationGround").transform.up);
	}

	[Fact]
	public void SpotLightWandersInALoop() {
		Launch("Game");
		Transform light = GameObject.Find("SpotLight").transform;
		// After 500 frames the light no longer points straight along +z. After 1001 frames in all,
		// theta is back within 0.01 of 0 and forward is back to +z.
		Play("wait 500");
		Assert.True(light.forward.z < 0.99f);
		Play("wait 501");
		Assert.InRange(Get<SpotLightScript>("SpotLight").theta, 0f, 0.01f);
		Near(new Vector3(0, 0, 1), light.forward);
	}
}
