/*
 * Drives the start screens through Game.Load, which clears the stored prefs, applies any given
 * ones and loads a scene, and Game.Run, which feeds typed lines and returns the captured log
 * followed by the screen. Assertions then search that text or read PlayerPrefs directly. The tests
 * share static engine state, so the assembly attribute in Game turns off parallel runs. The tests
 * cover the main menu, mode choice, the sound setting, the exit panel and level selection.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void PlayShowsModeSelectionAfterOneSecond () {
		Game.Load ("main");
		// At 0.9 seconds the strip must still show; only the next 0.1 second, reaching one second
		// in all, swaps in the mode list.
		Assert.Contains ("MenuStrip", Game.Run ("Canvas BtnClick Play", "wait 0.9"));
		string screen = Game.Run ("wait 0.1");
		Assert.Contains ("Desert |", screen);
		Assert.DoesNotContain ("MenuStrip", screen);
	}

	[Fact]
	public void ModeChoiceStoresTheModeAndShowsOnlyItsCheckMark () {
		Game.Load ("main");
		Game.Run ("Canvas BtnClick Play", "wait 1");
		string[] modes = { "City", "Desert", "Valley" };
		for (int mode = 0; mode < 3; mode++) {
			string screen = Game.Run ("Canvas BtnClick " + modes [mode]);
			// Mode numbers follow the array order: City 0, Desert 1, Valley 2.
			Assert.Equal (mode, PlayerPrefs.GetInt ("ModeNumber"));
			foreach (string other in modes) {
				// On each screen only the chosen mode's check mark may appear.
				Assert.Equal (other == modes [mode], screen.Contains (other + "Check"));
			}
		}
	}

	[Fact]
	public void ProceedLoadsLevelSelectionAndStoresDesertOrValley () {
		Game.Load ("main");
		// Desert is chosen without pressing Play first; proceed must still reach LevelSelection
		// and store 2 under the key named after that mode.
		Assert.Contains ("[LevelSelection] ", Game.Run ("Canvas BtnClick Desert", "Canvas proceed"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Desert"));
		// Menu returns to main so that Valley can be chosen; its key gets 3.
		Game.Run ("Canvas BtnClick Menu", "Canvas BtnClick Valley", "Canvas proceed");
		Assert.Equal (3, PlayerPrefs.GetInt ("Valley"));
	}

	[Fact]
	public void BackFromModeShowsTheMenuStripAgain () {
		Game.Load ("main");
		Game.Run ("Canvas BtnClick Play", "wait 1");
		string screen = Game.Run ("Canvas backFromMode");
		Assert.Contains ("MenuStrip", screen);
		Assert.DoesNotContain ("Desert |", screen);
	}

	[Fact]
	public void RateAndMoreOpenTheStorePrivacyOnlyClicks () {
		Game.Load ("main");
		// Rate and More must log the same store page.
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=ExampleStudio", Game.Run ("Canvas BtnClick Rate"));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=ExampleStudio", Game.Run ("Canvas BtnClick More"));
		string privacy = Game.Run ("Canvas BtnClick Privacy");
		// Privacy only plays the click sound, which the sound test uses as a probe.
		Assert.Contains ("Canvas plays click", privacy);
		Assert.DoesNotContain ("OpenURL", privacy);
	}

	[Fact]
	public void SoundIsOnAtFirstLaunchAndTheToggleStoresAndSwitchesIt () {
		Game.Load ("main");
		Assert.Contains ("Sound on | Music playing", Game.Run ());
		Assert.Contains ("Sound off | Music silent", Game.Run ("toggle Sound"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		// With sound off, the click must not be logged.
		Assert.DoesNotContain ("plays click", Game.Run ("Canvas BtnClick Privacy"));
		Assert.Contains ("Sound on | Music playing", Game.Run ("toggle Sound"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
	}

	[Fact]
	public void StoredSoundIsAppliedAtStartAndToTheHelicopter () {
		// With "sound Start First" set to 1, the stored Sound 0 takes effect at start instead of
		// the first-launch default of on.
		Game.Load ("main", ("sound Start First", 1), ("Sound", 0));
		Assert.Contains ("Sound off | Music silent", Game.Run ());
		Game.Load ("City", ("Sound", 0));
		// The stored value also reaches A1 in the round scenes: 0 leaves it silent and 1 leaves it
		// playing.
		Assert.Contains ("A1 silent", Game.Run ());
		Game.Load ("Valley", ("Sound", 1));
		Assert.Contains ("A1 playing", Game.Run ());
	}

	[Fact]
	public void ExitPanelShowsHidesOnNoAndQuitsOnYes () {
		Game.Load ("main");
		// Menu 4 is the exit panel; No hides it and Yes stops play.
		Assert.Contains ("ExitPanel", Game.Run ("Uicontroller LoadMenu 4"));
		Assert.DoesNotContain ("ExitPanel", Game.Run ("Canvas BtnClick No"));
		Game.Run ("Uicontroller LoadMenu 4", "Canvas BtnClick Yes");
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void LevelSelectionShowsTheModeAndItsUnlockedLevels () {
		// Only the mode 2 key counts: Level3 opens, Level_Complete_1_1 does not open Level1, and
		// Level0 needs no key.
		Game.Load ("LevelSelection", ("ModeNumber", 2), ("Level_Complete_2_3", 1), ("Level_Complete_1_1", 1));
		string screen = Game.Run ();
		Assert.Contains ("Points in Snow Mode", screen);
		Assert.Contains ("ValleyLevels", screen);
		Assert.DoesNotContain ("CityLevels", screen);
		Assert.Contains ("Level0 | Level1 (locked) | Level2 (locked) | Level3 | Level4 (locked)", screen);
	}

	[Fact]
	public void ChoosingALevelFillsTheBarThenLoadsTheModesScene () {
		Game.Load ("LevelSelection", ("ModeNumber", 1));
		// By 5.4 seconds the bar is full at 4.00 of 4 and the back button is gone; by 5.6 seconds
		// the Desert scene, mode 1, has loaded and Level holds the chosen 4.
		string screen = Game.Run ("LevelSelection SelectLevels 4", "wait 5.4");
		Assert.Contains ("LoadingBar 4.00/4", screen);
		Assert.DoesNotContain ("BackfromLevel", screen);
		Assert.Contains ("[Desert] ", Game.Run ("wait 0.2"));
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void MenuAndBackfromLevelGoBackToMain () {
		Game.Load ("LevelSelection");
		Assert.Contains ("[main] ", Game.Run ("Canvas BtnClick Menu"));
		Game.Load ("LevelSelection");
		Assert.Contains ("[main] ", Game.Run ("Canvas BtnClick BackfromLevel"));
	}

	[Fact]
	public void ALineTheStartCannotFollowIsReported () {
		Game.Load ("main");
		// A line naming an object that can't be found must be logged with the line quoted.
		Assert.Contains ("Can't follow \"Nobody BtnClick Play\"", Game.Run ("Nobody BtnClick Play"));
	}
}
