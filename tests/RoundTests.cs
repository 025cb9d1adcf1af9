/*
 * Plays the round scenes through the same helpers, moving objects directly with Game.At and
 * reading the GameController's Stats1 for health, score and the fps component. The tests check the
 * HUD at start, the countdown to game over, traffic motion, helicopter attacks, aiming limits,
 * shooting and scoring, a full round that unlocks a level, and the pause, level-up and game-over
 * panels.
 */
using UnityEngine;
using Xunit;

public class RoundTests {
	/// <summary>
	/// It is looked up on each use, so it reaches the controller of whichever scene Game.Load
	/// loaded last.
	/// </summary>
	static Stats1 Stats { get { return GameObject.Find ("GameController").GetComponent<Stats1> (); } }

	// Puts the vehicle straight in front of the player, in the line of fire.
	static void InFront (string name) {
		Game.At (name).position = new Vector3 (0, 1, 15);
	}

	[Fact]
	public void RoundStartShowsTheLevelsTargetAndTime () {
		Game.Load ("City");
		// With no stored level, City starts at target 1000 and one minute; Valley at level 29
		// gives 40000 and 16:40, which is 1000 seconds.
		Assert.Contains ("Score \"00\" | Target \"1000\" | Time \"01:00\"", Game.Run ());
		Game.Load ("Valley", ("Level", 29));
		Assert.Contains ("Target \"40000\" | Time \"16:40\"", Game.Run ());
	}

	[Fact]
	public void TheClockCountsDownAndEndsEveryRoundScene () {
		foreach (string scene in new[] { "City", "Desert", "Valley" }) {
			Game.Load (scene);
			// After 1.5 seconds, 58.5 seconds remain and show as 00:58.
			Assert.Contains ("Time \"00:58\"", Game.Run ("wait 1.5"));
			string screen = Game.Run ("wait 57.5");
			// At 59 seconds there is no panel yet; by 59.5 seconds the round has ended and the fps
			// component is off.
			Assert.DoesNotContain ("GameOverPanel", screen);
			Assert.Contains ("GameOverPanel", Game.Run ("wait 0.5"));
			Assert.False (Stats.fps.enabled);
		}
	}

	[Fact]
	public void TrafficMovesByTagWrapsAtLSpawnAndStopsAndStarts () {
		Game.Load ("City");
		Game.Run ("wait 1");
		// Each vehicle is expected at its start x less sixty steps of its speed: green 30 - 10.2 =
		// 19.8, yellow 10 - 7.2 = 2.8, T-90 60 - 7.2 = 52.8.
		Assert.Equal (30 - 0.17f * 60, Game.At ("military_jeep_green").position.x, 2);
		Assert.Equal (10 - 0.12f * 60, Game.At ("military_jeep_yellow").position.x, 2);
		Assert.Equal (60 - 0.12f * 60, Game.At ("T-90").position.x, 2);
		Game.Run ("GameController stopAll", "wait 1");
		// Stopped traffic stays put for a whole second.
		Assert.Equal (30 - 0.17f * 60, Game.At ("military_jeep_green").position.x, 2);
		Game.Run ("GameController startAll");
		// startAll alone moves green one more step, to 30 - 0.17 * 61 = 19.63.
		Assert.Equal (30 - 0.17f * 61, Game.At ("military_jeep_green").position.x, 2);
		Game.Run ("wait 5");
		// Five more seconds carry green past its end and back, so x is above 20 again.
		Assert.True (Game.At ("military_jeep_green").position.x > 20);
		// A1 placed at x -29 must be sent back beyond x 35 within 0.1 second.
		Game.At ("A1").position = new Vector3 (-29, 8, 35);
		Game.Run ("wait 0.1");
		Assert.True (Game.At ("A1").position.x > 35);
	}

	[Fact]
	public void HelicopterAttacksOnItsTimerThenEveryFrameCloseUpUntilGameOver () {
		Game.Load ("City");
		Game.Run ("wait 3");
		// The first attack lands within 3 seconds and the second within the next 0.1 second, each
		// taking 35 health.
		Assert.Equal (965, Stats.playerHealth);
		Game.Run ("wait 0.1");
		Assert.Equal (930, Stats.playerHealth);
		Quaternion heading = Game.At ("A1").rotation;
		Game.Run ("GameController stopAll");
		// With traffic stopped, A1 is set close to the player; within a second it must turn and
		// wear health down to zero, which ends the round.
		Game.At ("A1").position = new Vector3 (3, 1, 3);
		Game.Run ("wait 1");
		Assert.NotEqual (heading.eulerAngles.y, Game.At ("A1").rotation.eulerAngles.y);
		Assert.True (Stats.playerHealth <= 0);
		Assert.Contains ("GameOverPanel", Game.Run ());
	}

	[Fact]
	public void AimTurnsTheGunWithinItsLimits () {
		Game.Load ("City");
		Game.Run ("aim 10 -5");
		Assert.Equal (10, Game.At ("Player").rotation.eulerAngles.y, 1);
		// A pitch of -5 reads back as 355 because Euler angles run from 0 to 360.
		Assert.Equal (355, Game.At ("Player").rotation.eulerAngles.x, 1);
		Game.Run ("aim 100 0", "aim 100 0");
		// Two turns of 100 stop at the 60-degree yaw limit, and positionDif stays at zero.
		Assert.Equal (60, Game.At ("Player").rotation.eulerAngles.y, 1);
		Assert.Equal (new Vector3 (0, 0, 0), Game.At ("Player").GetComponent<gunCtrl> ().positionDif);
	}

	[Fact]
	public void ShotsDamageAndScoreEachVehicleWithAPopupThatHides () {
		Game.Load ("City");
		Game.Run ("GameController stopAll");
		InFront ("military_jeep_green");
		Game.Run ("Player Is_shooitng true");
		// One shot takes the green jeep to 50 hp; the second destroys it.
		Assert.Equal (50, Game.At ("military_jeep_green").GetComponent<heliScript> ().hp);
		string screen = Game.Run ("Player Is_shooitng true");
		// The kill shows a +50 popup, adds to the score, leaves a wreck and sends the jeep back to
		// x 60.
		Assert.Contains ("Score+50 \"+50\" | Score \"50\"", screen);
		Assert.NotNull (GameObject.Find ("Wreck(Clone)"));
		Assert.Equal (60, Game.At ("military_jeep_green").position.x);
		InFront ("military_jeep_green");
		// After the respawn, one shot scores nothing and the second adds 50, so hp was restored.
		Assert.Contains ("Score \"50\"", Game.Run ("Player Is_shooitng true"));
		Assert.Contains ("Score \"100\"", Game.Run ("Player Is_shooitng true"));
		// The popup is gone 1.5 seconds later.
		Assert.DoesNotContain ("Score+50", Game.Run ("wait 1.5"));
		GameObject.Find ("MP5KA4").SetActive (false);
		InFront ("T-90");
		// With MP5KA4 switched off, two shots destroy T-90 for 200, and two more destroy A1 for
		// 300.
		Assert.Contains ("Score \"300\"", Game.Run ("Player Is_shooitng true", "Player Is_shooitng true"));
		InFront ("A1");
		Assert.Contains ("Score \"600\"", Game.Run ("Player Is_shooitng true", "Player Is_shooitng true"));
	}

	[Fact]
	public void AWholeRoundReachesTheTargetAndUnlocksTheNextLevel () {
		// Level 3 is stored, but choosing level 0 replaces it, so the round is Desert level 0 with
		// target 1000; 6 seconds cover the loading bar.
		Game.Load ("LevelSelection", ("ModeNumber", 1), ("Level", 3));
		Game.Run ("LevelSelection SelectLevels 0", "wait 6");
		// Shots repeat until the score reads 1000 or more, capped at 3000 so that a round that
		// can't finish fails instead of hanging.
		for (int i = 0; i < 3000 && int.Parse (Stats.currScore.text) < 1000; i++) {
			Game.Run ("Player Is_shooitng true");
		}
		float x = Game.At ("military_jeep_green").position.x;
		Assert.False (Stats.fps.enabled);
		// Reaching the target turns off fps and freezes traffic at once, but the level-up panel
		// waits: it is absent at 1.9 seconds and shown by 2.1.
		Assert.DoesNotContain ("LevelUpPanel", Game.Run ("wait 1.9"));
		Assert.Contains ("LevelUpPanel", Game.Run ("wait 0.2"));
		Assert.Equal (x, Game.At ("military_jeep_green").position.x);
		// Next returns to level selection with Level1 newly open.
		Assert.Contains ("Level0 | Level1 | Level2 (locked)", Game.Run ("Hud BtnClick Next"));
	}

	[Fact]
	public void PausePanelStopsPlayAndResumesReplaysOrGoesToMenu () {
		Game.Load ("City");
		Assert.Contains ("PausePanel", Game.Run ("Hud BtnClick Pause"));
		// Pause sets timeScale to 0, so a second of waiting moves no vehicle.
		Assert.Equal (0, Time.timeScale);
		Assert.False (Stats.fps.enabled);
		float x = Game.At ("military_jeep_green").position.x;
		Game.Run ("wait 1");
		Assert.Equal (x, Game.At ("military_jeep_green").position.x);
		Assert.DoesNotContain ("PausePanel", Game.Run ("Hud BtnClick Resume"));
		Assert.True (Stats.fps.enabled);
		Assert.True (Game.At ("military_jeep_green").position.x < x);
		// Replay after two seconds of play restarts the clock at 01:00.
		Assert.Contains ("Time \"01:00\"", Game.Run ("wait 2", "Hud BtnClick Pause", "Hud BtnClick Replay"));
		Assert.Contains ("[main] ", Game.Run ("Hud BtnClick Pause", "Hud BtnClick Menu"));
	}

	[Fact]
	public void LevelUpAndGameOverPanelsLeadOnAndPauseStaysOff () {
		// The indices match the LoadMenu numbers; the empty entries only fill 0 and 1.
		string[] panels = { "", "", "LevelUpPanel", "GameOverPanel" };
		foreach (int panel in new[] { 2, 3 }) {
			Game.Load ("Desert");
			// While level-up or game-over is showing, Pause must not open its panel.
			Assert.DoesNotContain ("PausePanel", Game.Run ("GameController LoadMenu " + panel, "Hud BtnClick Pause"));
			Assert.Contains ("[main] ", Game.Run ("Hud BtnClick Menu"));
			Game.Load ("Desert");
			// Replay from either panel restarts the clock at 01:00 and removes that panel.
			Assert.Contains ("Time \"01:00\"", Game.Run ("wait 2", "GameController LoadMenu " + panel, "Hud BtnClick Replay"));
			Assert.DoesNotContain (panels [panel], Game.Run ());
		}
		Game.Load ("Desert");
		// Next from level-up goes to level selection.
		Assert.Contains ("[LevelSelection] ", Game.Run ("GameController LoadMenu 2", "Hud BtnClick Next"));
	}
}
