/*
 * Plays levels of the game scene through the player's commands and checks two things: the printed
 * look, where each object's line gives its name, screen x and y and its state, and the saved
 * prefs. The tests cover taps and colour changes, explosions with shots and combos, the complete,
 * rate, skip and failed boards, the HUD's restart, quit and share buttons, and play with sound
 * off. A test that needs a given level sets LEVEL before Start, because the game then loads the
 * level after the stored one.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Level 1 is a row of four red stars (screen y 693, x 240 to 560), cleared by one tap; level 2 is
/// red, red, green, red from x 133 with one tap; level 5 is a plus of reds around x 347.
/// Board buttons sit at 246 486 and 554 486 when in; the HUD's RESTART1, FB, TW and QUIT at y 102.
/// </summary>
public class GameTests : PlayerTest {

	[Fact]
	public void TheLevelAtLevelLoadsWrappingRoundAfterTheLast () {
		// LEVEL 11 asks for level 12. With the ten bundled levels that comes round to level 2,
		// which is what the stars, the LEVEL-2 label and TOTALLEVEL 2 show.
		PlayerPrefs.SetInt("LEVEL", 11);
		string screen = Start(ToGame) + Play("look");
		Assert.Contains("Scene 2", screen);
		// Splitting on the name gives one piece more than the number of stars, so 5 pieces mean 4
		// stars.
		Assert.Equal(4, screen.Split("Star(Clone)").Length - 1);
		foreach (string line in new[] { "Star(Clone) 133 693 Red", "Star(Clone) 240 693 Red", "Star(Clone) 347 693 Green", "Star(Clone) 453 693 Red", "\"LEVEL-2\"", "\"TAPS LEFT-1\"", "\"SCORE-0\"" })
			Assert.Contains(line, screen);
		Assert.Equal(2, PlayerPrefs.GetInt("TOTALLEVEL"));
	}

	[Fact]
	public void ATapDropsTheStarOneColourAndScoresForTheColourItHadAndNoTapIsTakenOnceTheyAreUsed () {
		PlayerPrefs.SetInt("LEVEL", 1);
		Start(ToGame);
		// The first tap turns the green star at 347 red and scores 20. The tap on the red star at
		// 240 comes with no taps left, so that star stays red and both tap counters stay at 1.
		string screen = Play("click 347 693", "wait 1", "click 240 693", "wait 0.1", "look");
		Assert.Contains("Star(Clone) 347 693 Red", screen);
		Assert.Contains("Star(Clone) 240 693 Red", screen);
		Assert.Contains("\"TAPS LEFT-0\"", screen);
		Assert.Contains("\"SCORE-20\"", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("TAPS"));
		Assert.Equal(1, PlayerPrefs.GetInt("TOTALTAPS"));
	}

	[Fact]
	public void AnExplosionSendsFourShotsWhoseHitsScoreAndSetOffCombos () {
		Start(ToGame);
		string blast = Play("click 240 693", "wait 0.1", "look");
		Assert.Contains("StarExplosion(Clone) 240 693 Explode", blast);
		Assert.Contains("ShotUP(Clone) 240 ", blast);
		Assert.Contains("ShotDOWN(Clone) 240 ", blast);
		Assert.Contains("BlastSound 400 640 playing", blast);
		string after = Play("wait 2", "look");
		// No line contains Star, so the explosion is gone as well, and no Shot is left. COMBOS 3
		// matches the three other stars of the row.
		Assert.DoesNotContain("Star", after);
		Assert.DoesNotContain("Shot", after);
		Assert.Contains("\"SCORE-55\"", after);
		Assert.Contains("ComboSound 400 640 playing", after);
		Assert.Equal(3, PlayerPrefs.GetInt("COMBOS"));
		Assert.Equal(3, PlayerPrefs.GetInt("TOTALCOMBOS"));
	}

	[Fact]
	public void AClearedLevelShowsTheCompleteBoardAndNextLevelPlaysTheNextOne () {
		Start(ToGame);
		Assert.Contains("LevelCompleteBoard 400 640", Play("click 240 693", "wait 2", "look"));
		// LEVEL holds the level just cleared, and 55 beats a new player's high score, so SCORE and
		// HIGHSCORE both hold it.
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL"));
		Assert.Equal(55, PlayerPrefs.GetInt("SCORE"));
		Assert.Equal(55, PlayerPrefs.GetInt("HIGHSCORE"));
		// 246 486 is the board's left button, which here plays on.
		string next = Play("click 246 486", "wait 0.1", "look");
		Assert.Contains("Scene 3", next);
		Assert.Contains("\"LEVEL-2\"", next);
		Assert.Equal(2, PlayerPrefs.GetInt("TOTALLEVEL"));
	}

	[Fact]
	public void TheFifthLevelAsksForARatingWhoseOkOpensTheStoreOnceAndStopsTheAsking () {
		PlayerPrefs.SetInt("LEVEL", 4);
		Start(ToGame);
		Assert.Contains("RateUsBoard 400 640", Play("click 347 693", "wait 3", "look"));
		// OK is clicked twice, and the store address must still be printed exactly once.
		string ok = Play("click 246 486", "click 246 486", "wait 1.1", "look");
		Assert.Single(ok.Split('\n'), line => line == "OpenURL https://play.google.com/store/apps/details?id=com.StarBlast.game");
		Assert.Contains("LevelCompleteBoard 400 640", ok);
		// Prefs saved in the first run are still there when Start boots again, so the same level
		// now goes straight to the complete board.
		PlayerPrefs.SetInt("LEVEL", 4);
		Start(ToGame);
		Assert.Contains("LevelCompleteBoard 400 640", Play("click 347 693", "wait 3", "look"));
	}

	[Fact]
	public void RateUsNotNowGoesOnToTheCompleteBoard () {
		PlayerPrefs.SetInt("LEVEL", 4);
		Start(ToGame);
		string screen = Play("click 347 693", "wait 3", "click 554 486", "wait 1.1", "look");
		Assert.Contains("LevelCompleteBoard 400 640", screen);
		Assert.DoesNotContain("OpenURL", screen);
	}

	[Fact]
	public void OutOfTapsOffersASkipNotNowShowsTheFailedBoardAndOkPlaysTheNextLevel () {
		PlayerPrefs.SetInt("LEVEL", 1);
		Start(ToGame);
		// On level 2, the tap on the green star at 347 uses the only tap without clearing the row,
		// and that brings up the skip offer.
		Assert.Contains("LevelSkipBoard 400 640", Play("click 347 693", "wait 1", "look"));
		Assert.Contains("LevelFailedBoard 400 640", Play("click 554 486", "wait 1.1", "look"));
		string again = Play("click 246 486", "wait 0.1", "look");
		Assert.Contains("Scene 2", again);
		Assert.Contains("Star(Clone) 347 693 Green", again);
		Play("click 347 693", "wait 1");
		// This time OK on the skip offer passes level 2: the HUD moves to LEVEL-3 and LEVEL is
		// stored as 2.
		Assert.Contains("\"LEVEL-3\"", Play("click 246 486", "wait 0.1", "look"));
		Assert.Equal(2, PlayerPrefs.GetInt("LEVEL"));
	}

	[Fact]
	public void RestartReplaysTheLevelAtAnyTimeAndMenuOnABoardReturnsToTheMenu () {
		PlayerPrefs.SetInt("LEVEL", 1);
		Start(ToGame);
		// 106 102 is the HUD's RESTART1 button. Clicked after a tap, it brings back the green star
		// and the one tap.
		string restarted = Play("click 347 693", "click 106 102", "wait 0.1", "look");
		Assert.Contains("Scene 2", restarted);
		Assert.Contains("Star(Clone) 347 693 Green", restarted);
		Assert.Contains("\"TAPS LEFT-1\"", restarted);
		// The tap brings the skip offer, Not Now leads to the failed board, and that board's right
		// button goes to the menu, Scene 1.
		Assert.Contains("Scene 1", Play("click 347 693", "wait 1", "click 554 486", "wait 1.1", "click 554 486", "wait 0.1"));
	}

	[Fact]
	public void QuitPausesTheGameNotNowResumesItAndOkReturnsToTheMenuAtNormalSpeed () {
		Start(ToGame);
		// 693 102 is QUIT. With the dialog up, a tap on a red star has still not set it off a
		// second later.
		string paused = Play("click 693 102", "click 240 693", "wait 1", "look");
		Assert.Contains("QuitDialog 400 640", paused);
		Assert.Contains("Star(Clone) 240 693 Red", paused);
		Assert.Equal(0, Time.timeScale);
		string resumed = Play("click 554 486", "click 240 693", "wait 2", "look");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("QuitDialog -624 640", resumed);
		Assert.Contains("LevelCompleteBoard 400 640", resumed);
		Assert.Contains("Scene 1", Play("click 693 102", "click 246 486", "wait 0.1"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FacebookAndTwitterOpenTheirShareUrls () {
		Start(ToGame);
		// 301 102 is FB and 497 102 is TW. Only the start of each printed address is checked.
		string urls = Play("click 301 102", "click 497 102");
		Assert.Contains("OpenURL http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3A%2F%2Fplay.google.com", urls);
		Assert.Contains("OpenURL http://twitter.com/intent/tweet?text=%40example_game+The+ultimate", urls);
	}

	[Fact]
	public void WithSoundOffBlastAndComboStaySilent () {
		PlayerPrefs.SetInt("SOUND", 0);
		Start(ToGame);
		string screen = Play("click 240 693", "wait 2", "look");
		Assert.Contains("BlastSound 400 640 silent", screen);
		Assert.Contains("ComboSound 400 640 silent", screen);
		Assert.Equal(3, PlayerPrefs.GetInt("COMBOS"));
	}
}
