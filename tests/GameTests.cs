/*
 * Drives the game with Player.Start and Player.Run and checks the printed frame or objects looked
 * up in the live scene. Play restarts at the first scene of the build order after setting two of
 * the scripts' statics back, and Then feeds lines split on ';'. Engine, Time and the scripts keep
 * their state in statics shared by the whole process, so the assembly attribute turns off parallel
 * runs. Input is in GUI points on the 1024 by 768 screen, where the camera gives 76.8 points per
 * world unit and world (0, 0) sits at 512 384.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the player, as typed input would.
public class GameTests {

	/// <summary>
	/// 512 474 on the title opens level select, and 152 446 there is Level 4. The wait is needed
	/// because LoadLevel only loads at the end of its frame, and the new scene's Start runs in the
	/// next one. Level buttons used here are 180 apart across and 45 down, five to a column: Level
	/// 1 is at 152 311, Level 8 at 332 401 and Level 25 at 872 491.
	/// </summary>
	const string ToLevel4 = "click 512 474; click 152 446; wait 1";
	const string Ball = "BowlingBall(Clone)";
	const string HalfPlank = "PlankHalf(Clone)";
	/// <summary>
	/// The part buttons at y 718 run in part order, 165 apart, from 97 (half plank) to 922 (bolt),
	/// so 757 is the ball. 166 200 is world ((166 - 512) / 76.8, (568 - 384) / 76.8) = (-4.51,
	/// 2.40), inside the ball zone from (-6, 4) to (-3, 1).
	/// </summary>
	const string PlaceBall = "click 757 718; move 166 200; click 166 200";
	/// <summary>
	/// 512 638 dismisses Level 1's intro, and the spring ghost is then held at world (-4.51,
	/// -0.21), right under where PlaceBall puts the ball.
	/// </summary>
	const string SpringInLevel1 = "click 512 474; click 152 311; wait 1; click 512 638; click 262 718; move 166 400; ";

	// Starts the game as a new process would, with the scripts' statics as they begin.
	static string Play (string lines = "") {
		// Engine.Start reloads the scene and resets quit and Time.timeScale, but not statics kept
		// by the scripts, so these two are set by hand.
		InGameGUI.Kinem = true;
		GhostSnap.ghostExists = false;
		string shown = Player.Start();
		return lines == "" ? shown : Then(lines);
	}

	// Plays lines separated by ';' and gives what the last one printed.
	static string Then (string lines) {
		string shown = "";
		// An unknown line returns its message without running a frame, and only the last line's
		// print is kept.
		foreach (string line in lines.Split(';')) {shown = Player.Run(line.Trim());}
		return shown;
	}

	static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	static Vector3 At (string name) {
		return Find(name).transform.position;
	}

	// The texture of the last box drawn is released once the box is drawn.
	static void AssertBoxTextureReleased () {
		Assert.True(GUI.skin.box.normal.background == null);
	}

	[Fact]
	public void TitleScreenShowsTheTitleAndLeadsToLevelSelectOrQuits () {
		Assert.Contains("Label \"The Puzzle Machine\"", Play());
		AssertBoxTextureReleased();
		Assert.StartsWith("Level_Select", Play("click 512 474"));
		Play("click 512 564");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelSelectLoadsTheChosenSceneWhoseHudShowsItsName () {
		Play("click 512 474; wait 1");
		AssertBoxTextureReleased();
		string level8 = Play("click 512 474; click 332 401; wait 1");
		Assert.StartsWith("Level8", level8);
		Assert.Contains("Label \"Level 8\"", level8);
		// setC gives each of the six parts 3 in every level but Level25, so six part labels read
		// the same.
		Assert.Equal(6, level8.Split('\n').Count(line => line.StartsWith("Label \"Parts: 3\"")));
		Assert.StartsWith("Tutorial", Play("click 512 474; click 512 158; wait 1"));
		Assert.StartsWith("StartScreen", Play("click 512 474; click 407 638; wait 1"));
		Play("click 512 474; click 617 638");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void IntrosHideTheHudUntilTheyAreDismissed () {
		Assert.Contains("Button \"Okay\"", Play("click 512 474; click 512 158; wait 1"));
		AssertBoxTextureReleased();
		string second = Then("click 512 638");
		Assert.Contains("Button \"Let me play already!\"", second);
		Assert.DoesNotContain("GO!", second);
		foreach ((string button, string title) in new[] {("152 311", "Level 1: Springs"), ("152 356", "Level 2: Magnets"), ("152 401", "Level 3: Bolts"), ("872 491", "Level 25: Null Potato")}) {
			string intro = Play("click 512 474; click " + button + "; wait 1");
			Assert.Contains("Box \"" + title + "\"", intro);
			Assert.DoesNotContain("GO!", intro);
			Assert.Contains("Button \"GO!\"", Then("click 512 638"));
		}
		Assert.Contains("Button \"GO!\"", Play(ToLevel4));
	}

	[Fact]
	public void TutorialHudDrawsInFullWithTheSceneName () {
		string hud = Play("click 512 474; click 512 158; wait 1; click 512 638; click 512 638");
		Assert.Contains("Label \"Tutorial\"", hud);
		Assert.Contains("Button \"HalfPlank\"", hud);
		Assert.Contains("Button \"Stop\"", hud);
	}

	[Fact]
	public void PartButtonsSpawnGhostsFromStock () {
		Play(ToLevel4 + "; click 97 718");
		Assert.NotNull(Find("Ghost_HalfPlank(Clone)"));
		// counts is indexed in part order, and taking a half plank ghost takes one from the stock
		// of 3.
		Assert.Equal(2, InGameGUI.counts[0]);
		Then("rclick 97 718; click 262 718");
		Assert.Equal(0.5f, Find("Ghost_Spring(Clone)").transform.localScale.y);
	}

	[Fact]
	public void PartButtonsSpawnNothingWhileAGhostIsHeldOrWhenStockIsOut () {
		// While the ball ghost is held at 757 700, the spring button gives no ghost and leaves the
		// spring's count alone.
		Play(ToLevel4 + "; click 757 718; move 757 700; click 262 718");
		Assert.Null(Find("Ghost_Spring(Clone)"));
		Assert.Equal(3, InGameGUI.counts[1]);
		Then("rclick 757 700");
		// Three half planks placed at world x -5.36 use up the stock of 3, so the fourth press
		// spawns nothing.
		foreach (int y in new[] {300, 400, 500}) {Then("click 97 718; move 100 " + y + "; click 100 " + y);}
		Then("click 97 718");
		Assert.Null(Find("Ghost_HalfPlank(Clone)"));
		Assert.Equal(0, InGameGUI.counts[0]);
	}

	[Fact]
	public void GhostFollowsTheMouseTurnsWithTheWheelAndPlacesThePiece () {
		Play(ToLevel4 + "; click 97 718; move 300 400; scroll 1; click 300 400");
		Transform plank = Find(HalfPlank).transform;
		// 300 400 is world ((300 - 512) / 76.8, (368 - 384) / 76.8) = (-2.76, -0.21), and one unit
		// of scroll turned the piece 70 degrees.
		Assert.Equal(-2.76f, plank.position.x, 2);
		Assert.Equal(-0.21f, plank.position.y, 2);
		Assert.Equal(70f, plank.eulerAngles.z, 2);
		Assert.Null(Find("Ghost_HalfPlank(Clone)"));
		Assert.Equal(2, InGameGUI.counts[0]);
		Then("click 427 718; rclick 427 718");
		Assert.Null(Find("Ghost_Plank(Clone)"));
		Assert.Equal(3, InGameGUI.counts[2]);
		// A ball ghost held through a run: the win panel stops the physics steps, and a click still
		// reaches the ghost.
		Play(ToLevel4 + "; " + PlaceBall + "; click 757 718; move 567 40; click 567 40; wait 60; rclick 567 40");
		Assert.Null(Find("Ghost_Ball(Clone)"));
		Assert.Equal(2, InGameGUI.counts[4]);
	}

	[Fact]
	public void ZonesKeepBallsInTheGreenOneAndPartsOutOfTheDarkOne () {
		string editing = Play(ToLevel4 + "; click 427 718; move 512 300; click 512 300");
		// The dark box runs from NoBuild at (-1, 4) to its marker at (1, -2): x = 512 - 76.8 =
		// 435.2, y = 384 - 4 * 76.8 = 76.8, width 2 * 76.8 = 153.6 and height 6 * 76.8 = 460.8.
		// The green box is worked out the same way from BallZone (-6, 4) to (-3, 1).
		Assert.Contains("Box \"\" 435.2 76.8 153.6 460.8", editing);
		Assert.Contains("Box \"\" 51.2 76.8 230.4 230.4", editing);
		AssertBoxTextureReleased();
		// This is the engine's Destroy, so BallZone leaves the scene only at the end of the next
		// frame that runs.
		UnityEngine.Object.Destroy(Find("BallZone"));
		Then("wait 2");
		AssertBoxTextureReleased();
		// 512 300 is world (0, 1.09), inside the dark box, and no plank stands there.
		Assert.Null(Find("Plank(Clone)"));
		// 512 600 is world y -2.81, below the dark box's bottom at -2, so the plank goes down.
		Then("move 512 600; click 512 600");
		Assert.NotNull(Find("Plank(Clone)"));
		// 700 200 is world x 2.45, outside the green box, so no ball is placed there, while 166
		// 200 lies inside it.
		Then("click 757 718; move 700 200; click 700 200");
		Assert.Null(Find(Ball));
		Then("move 166 200; click 166 200");
		Assert.Equal(-4.51f, At(Ball).x, 2);
		Assert.Equal(2.40f, At(Ball).y, 2);
	}

	[Fact]
	public void ClickingAPlacedPieceTakesItUpOrReturnsItToStock () {
		Play(ToLevel4 + "; " + PlaceBall + "; click 97 718; move 300 400; click 300 400; click 166 200");
		Assert.Null(Find(Ball));
		Assert.NotNull(Find("Ghost_Ball(Clone)"));
		Assert.Equal(2, InGameGUI.counts[4]);
		Then("rclick 166 200; rclick 300 400");
		Assert.Equal(3, InGameGUI.counts[4]);
		Assert.Null(Find(HalfPlank));
		Assert.Equal(3, InGameGUI.counts[0]);
		// The frame after Modify has no physics step, and a click still reaches the piece.
		Play(ToLevel4 + "; click 427 718; move 300 400; click 300 400; " + PlaceBall + "; click 567 40; wait 60; click 512 329; rclick 300 400");
		Assert.Null(Find("Plank(Clone)"));
		Assert.Equal(3, InGameGUI.counts[2]);
	}

	[Fact]
	public void PiecesIgnoreClicksWhileAGhostIsHeldOrWhileRunning () {
		// The right click lands on the plank while a half plank ghost is held at 600 600, so the
		// plank stays.
		Play(ToLevel4 + "; click 427 718; move 300 400; click 300 400; click 97 718; move 600 600; rclick 300 400");
		Assert.NotNull(Find("Plank(Clone)"));
		// 567 40 is GO, and once the run starts, clicking the plank neither takes it up nor spawns
		// its ghost.
		Then("click 567 40; click 300 400; wait 1");
		Assert.NotNull(Find("Plank(Clone)"));
		Assert.Null(Find("Ghost_Plank(Clone)"));
		Assert.Equal(2, InGameGUI.counts[2]);
	}

	[Fact]
	public void BoltsGoOnlyOnPlanksOrBallsAndLeaveWithThem () {
		// 600 100 is world (1.15, 3.65), on no plank or ball, so the bolt ghost keeps its plain
		// sprite and the click places nothing. 330 400 is world (-2.37, -0.21), on the plank
		// spanning x -4.76 to -0.76.
		Play(ToLevel4 + "; click 427 718; move 300 400; click 300 400; click 922 718; move 600 100; click 600 100");
		Assert.Equal("Bolt", Find("Ghost_Bolt(Clone)").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(Find("Bolt(Clone)"));
		Then("move 330 400");
		Assert.Equal("BoltOn", Find("Ghost_Bolt(Clone)").GetComponent<SpriteRenderer>().sprite.name);
		GameObject plank = Find("Plank(Clone)");
		// 200 400 is world x -4.06, still on the plank, so the right click returns the plank, and
		// a frame later its bolt is gone and back in stock.
		Then("click 330 400; rclick 200 400");
		Assert.Same(Find("Bolt(Clone)").rigidbody2D, plank.GetComponent<HingeJoint2D>().connectedBody);
		Then("wait 1");
		Assert.Null(Find("Bolt(Clone)"));
		Assert.Equal(3, InGameGUI.counts[5]);
		Play(ToLevel4 + "; click 427 718; move 300 400; click 300 400; click 922 718; move 330 400; click 330 400; rclick 330 400");
		// A component's Destroy takes effect at once in the engine, so the joint is already
		// missing without a wait.
		Assert.Null(Find("Plank(Clone)").GetComponent<HingeJoint2D>());
	}

	[Fact]
	public void BoltAnchorIsItsPlaceInThePiecesOwnFrame () {
		// A ball turned 90 degrees, the bolt 0.25 above it.
		Play(ToLevel4 + "; click 757 718; move 166 200; scroll 1.2857143; click 166 200; click 922 718; move 166 180.8; click 166 180.8; wait 1");
		// 180.8 is 19.2 points, or 0.25 units, above 200. A scroll of 1.2857143 = 90 / 70 turns
		// the ball 90 degrees, so world up is the ball's own x axis and the anchor is (0.25, 0).
		Vector2 anchor = Find(Ball).GetComponent<HingeJoint2D>().anchor;
		Assert.Equal(0.25f, anchor.x, 3);
		Assert.Equal(0f, anchor.y, 3);
	}

	[Fact]
	public void GoRunsTheLevelAndStopPutsEveryPieceBack () {
		string running = Play(ToLevel4 + "; " + PlaceBall + "; click 97 718; move 300 400; click 300 400; click 567 40; wait 10");
		// Ten 0.02 s steps of gravity drop a free body 9.81 * 0.0004 * 55 = 0.22, which takes the
		// ball from 2.40 to about 2.18 and the half plank from -0.21 to about -0.42.
		Assert.True(At(Ball).y < 2.3f && At(HalfPlank).y < -0.3f);
		Assert.DoesNotContain("Parts:", running);
		Assert.DoesNotContain("Box", running);
		// 662 25 is Stop, which puts pieces back where they were placed; 472 25 clears them into
		// stock, and 362 25 goes to level select.
		Then("click 662 25; wait 1");
		Assert.Equal(2.40f, At(Ball).y, 2);
		Assert.Equal(-0.21f, At(HalfPlank).y, 2);
		Then("click 472 25; wait 1");
		Assert.Null(Find(Ball));
		Assert.All(InGameGUI.counts, count => Assert.Equal(3, count));
		Assert.StartsWith("Level_Select", Then("click 362 25; wait 1"));
	}

	[Fact]
	public void ABallInTheGoalWinsAndThePanelLeadsOn () {
		string won = Play(ToLevel4 + "; " + PlaceBall + "; click 567 40; wait 60");
		foreach (string button in new[] {"Modify", "Next Level", "Level Select", "Replay Level"}) {Assert.Contains("Button \"" + button + "\"", won);}
		AssertBoxTextureReleased();
		float y = At(Ball).y;
		Then("wait 5");
		Assert.Equal(y, At(Ball).y);
		Assert.Contains("Label \"0/1\"", Then("click 512 329; wait 2"));
		Assert.Equal(2.40f, At(Ball).y, 2);
		// 512 374 is Next Level on the win panel.
		Assert.Contains("Label \"Level 5\"", Then("click 567 40; wait 60; click 512 374; wait 1"));
		string last = Play("click 512 474; click 872 491; wait 1; click 512 638; " + PlaceBall + "; click 567 40; wait 60");
		Assert.Contains("YOU WIN!", last);
		Assert.DoesNotContain("Next Level", last);
	}

	[Fact]
	public void EachBallInsideTheGoalCountsOnce () {
		Play(ToLevel4 + "; click 757 718; move 130 200; click 130 200; click 757 718; move 200 200; click 200 200");
		// With levelScore raised to 3, two balls can reach 2/3 but never win, and every frame is
		// kept so the count can be seen during the run.
		Find("Goal").GetComponent<InGameGUI>().levelScore = 3;
		Then("click 567 40");
		string[] frames = Enumerable.Range(0, 60).Select(i => Then("wait 1")).ToArray();
		Assert.Contains(frames, frame => frame.Contains("Label \"2/3\""));
		Assert.DoesNotContain(frames, frame => frame.Contains("YOU WIN!"));
	}

	[Fact]
	public void SpringSquashesWhileRunningStandsOnceLeftAndRearmsAfterStop () {
		Play(SpringInLevel1 + "click 166 400; " + PlaceBall + "; click 567 40; wait 1");
		Transform spring = Find("Spring(Clone)").transform;
		Assert.Equal(0.5f, spring.localScale.y);
		Then("wait 39");
		Assert.Equal(1f, spring.localScale.y);
		Assert.True(At(Ball).y > 1);
		// Stop, then a second GO, and the ball is thrown up again.
		Then("click 662 25; wait 1; click 567 40; wait 40");
		Assert.True(At(Ball).y > 1);
	}

	[Fact]
	public void SpringPushesOnce () {
		// A spring turned on its side: the ball it pushes sideways is still inside it a step later.
		Play(SpringInLevel1 + "scroll 1.2857143; click 166 400; " + PlaceBall + "; click 567 40; wait 40");
		float x = At(Ball).x;
		Then("wait 1");
		// One push of 1000 for a 0.02 s step.
		Assert.Equal(-20f, (At(Ball).x - x) / 0.02f, 1);
	}

	[Fact]
	public void FanHoldsAPieceUp () {
		// 704 400 is world (2.5, -0.21), above the Fan at (2.5, -2), and in 4 s of free fall a
		// body would drop far below -3.
		Play(ToLevel4 + "; click 97 718; move 704 400; click 704 400; click 567 40; wait 200");
		Assert.InRange(At(HalfPlank).y, -3, 1);
	}

	[Fact]
	public void MagnetHoldsAPieceAroundItsCentre () {
		// 152 356 is Level 2; the magnet goes at world (2.5, -0.21) and a half plank 0.39 below it
		// at 704 430.
		Play("click 512 474; click 152 356; wait 1; click 512 638; click 592 718; move 704 400; click 704 400; click 97 718; move 704 430; click 704 430; click 567 40; wait 200");
		Assert.InRange(At(HalfPlank).y, -1.3f, 0.9f);
	}

	[Fact]
	public void WallDestroysGhostsButLetsHalfPlanksAndBallsPass () {
		// 934 576 is world (5.49, -2.5), on the Wall at (5.5, -2.5), and 934 400 puts a half plank
		// above the wall, which must fall past its bottom at -3.
		Play(ToLevel4 + "; click 427 718; move 934 576; wait 1");
		Assert.Null(Find("Ghost_Plank(Clone)"));
		Assert.Equal(3, InGameGUI.counts[2]);
		Then("click 97 718; move 934 400; click 934 400; click 567 40; wait 60");
		Assert.True(At(HalfPlank).y < -3.5f);
	}

	[Fact]
	public void HatFollowsTheMouseAndItsSideMeetsTheScreensEdge () {
		Play(ToLevel4 + "; move 600 400");
		// 600 400 gives world x (600 - 512) / 76.8 = 1.15.
		Assert.Equal(1.15f, At("Hat").x, 2);
		Assert.Equal(0f, At("Hat").y);
		Then("move 1020 400");
		GameObject hat = Find("Hat");
		// The screen's right edge is 512 / 76.8 = 6.67 units out, and the hat's extents.x is 1 for
		// width 2 at scale 1.
		float edge = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		Assert.Equal(edge, hat.transform.position.x + hat.renderer.bounds.extents.x, 3);
		Then("move 0 400");
		Assert.Equal(-edge, At("Hat").x - hat.renderer.bounds.extents.x, 3);
	}
}
