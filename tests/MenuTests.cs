/*
 * Runs the player from the splash and checks the menu scene through looks and prefs: the splash
 * timing, the ads, the buttons sliding in, the high score, stats, reset and help panels, the sound
 * toggle, the share links, Escape and the moving background. In a look, x 400 is the middle of the
 * screen, and a panel at x -624 has been sent off the left edge.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : PlayerTest {

	[Fact]
	public void SplashInitializesAdsRaisesTheLogoAndOpensTheMenuAfterFourSeconds () {
		// The logo starts below the screen at y -640 and is centred a second later. The menu has
		// not loaded at 3.9 s, but it has at 4.1 s.
		string splash = Start("look", "wait 1", "look", "wait 2.9");
		Assert.True(Advertisement.isInitialized);
		Assert.Contains("LOGO 400 -640 LOGO", splash);
		Assert.Contains("LOGO 400 640 LOGO", splash);
		Assert.DoesNotContain("Scene 1", splash);
		Assert.Contains("Scene 1", Play("wait 0.2"));
	}

	[Fact]
	public void MenuButtonsSlideInAndATapBeforeTheyAllLandDoesNothing () {
		// At 4.1 s Play is above the screen and Sound is off the left edge. A tap where Play will
		// land, made at 5.5 s, does nothing, and by 6.5 s both buttons are in place.
		string opening = Start("wait 4.1", "look", "wait 1.4", "click 400 1024", "wait 1", "look");
		Assert.Contains("PlayButton 400 1536", opening);
		Assert.Contains("SoundButton -240 256", opening);
		Assert.DoesNotContain("Scene 3", opening);
		Assert.Contains("PlayButton 400 1024", opening);
		Assert.Contains("SoundButton 560 256", opening);
	}

	[Theory]
	[InlineData(0, "Scene 3")]
	[InlineData(2, "Scene 2")]
	public void PlayGoesToSceneThreeForANewPlayerElseToSceneTwo (int level, string scene) {
		PlayerPrefs.SetInt("LEVEL", level);
		Assert.Contains(scene, Start(ToGame));
	}

	[Fact]
	public void HighScorePanelShowsTheScoreAndItsOkBringsTheButtonsBack () {
		PlayerPrefs.SetInt("SCORE", 120);
		Start(ToMenu);
		// 400 768 is the high score button. Its table comes in showing SCORE, and the Play button
		// moves back above the screen until OK at 400 256 is clicked.
		string panel = Play("click 400 768", "wait 1.8", "look");
		Assert.Contains("HighScoreTable 400 640", panel);
		Assert.Contains("\"120\" 400 896", panel);
		Assert.Contains("PlayButton 400 1536", panel);
		string back = Play("click 400 256", "wait 1.8", "look");
		Assert.Contains("HighScoreTable -624 640", back);
		Assert.Contains("PlayButton 400 1024", back);
	}

	[Fact]
	public void StatsPanelShowsCurrentAndLifetimeFiguresAndOkClosesIt () {
		PlayerPrefs.SetInt("TAPS", 3);
		PlayerPrefs.SetInt("COMBOS", 1);
		PlayerPrefs.SetInt("TOTALTAPS", 9);
		PlayerPrefs.SetInt("TOTALCOMBOS", 4);
		PlayerPrefs.SetInt("TOTALLEVEL", 5);
		PlayerPrefs.SetInt("HIGHSCORE", 300);
		Start(ToMenu);
		string panel = Play("click 400 384", "wait 1.8", "look");
		// The first two labels read TAPS and COMBOS, and the rest read the lifetime keys. They
		// step down about 102 pixels each.
		foreach (string label in new[] { "\"TOTAL TAPS-3\" 400 998", "\"COMBOS MADE-1\" 400 896", "\"TOTAL TAPS-9\" 400 794", "\"COMBOS MADE-4\" 400 691", "\"LEVEL REACHED-5\" 400 589", "\"HIGHEST SCORE-300\" 400 486" })
			Assert.Contains(label, panel);
		Assert.Contains("StatsTable -624 640", Play("click 400 256", "wait 1.8", "look"));
	}

	[Fact]
	public void ResetOkZeroesTheRunButNotTheLifetimeFiguresAndNotNowChangesNothing () {
		string[] keys = { "SCORE", "TAPS", "COMBOS", "LEVEL", "TOTALTAPS", "TOTALCOMBOS", "TOTALLEVEL", "HIGHSCORE" };
		foreach (string key in keys)
			PlayerPrefs.SetInt(key, 7);
		Start(ToMenu);
		// 400 896 opens the reset panel. Not Now, at 554 256, leaves every key at 7.
		Play("click 400 896", "wait 1.8", "click 554 256", "wait 1.8");
		Assert.All(keys, key => Assert.Equal(7, PlayerPrefs.GetInt(key)));
		string panel = Play("click 400 896", "wait 1.8", "click 246 256", "wait 0.1", "look");
		// OK, at 246 256, zeroes SCORE, TAPS, COMBOS and LEVEL and keeps the four lifetime keys.
		Assert.Equal(new[] { 0, 0, 0, 0, 7, 7, 7, 7 }, keys.Select(key => PlayerPrefs.GetInt(key)));
		Assert.Contains("\"TOTAL TAPS-0\"", panel);
		Assert.Contains("\"COMBOS MADE-0\"", panel);
		Assert.Contains("\"0\"", panel);
	}

	[Fact]
	public void HelpScreenComesInAndATapSendsItOut () {
		Start(ToMenu);
		Assert.Contains("HelpScreen 400 640", Play("click 400 512", "wait 1.8", "look"));
		Assert.Contains("HelpScreen -624 640", Play("click 100 100", "wait 0.6", "look"));
	}

	[Fact]
	public void SoundButtonFlipsTheSettingSpriteAndMusicAndItLastsToTheNextRun () {
		Assert.Contains("SoundButton 560 256 SoundOn playing", Start("wait 6", "look"));
		Assert.Contains("SoundButton 560 256 SoundOff silent", Play("click 560 256", "wait 0.5", "look"));
		// With a default of 1, a missing key would fail this check, so 0 must have been written.
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND", 1));
		Assert.Contains("SoundButton 560 256 SoundOff silent", Start("wait 6", "look"));
	}

	[Fact]
	public void MoreGamesTwitterAndFacebookOpenTheirUrlsWithEscapedValues () {
		Start(ToMenu);
		// 400 640 is More Games, 400 256 is Twitter and 240 256 is Facebook. Spaces print as +,
		// and the store address inside the link is fully escaped.
		string urls = Play("click 400 640", "click 400 256", "click 240 256");
		Assert.Contains("OpenURL http://play.google.com/store/search?q=pub:Valnenix+Labs", urls);
		Assert.Contains("OpenURL http://twitter.com/intent/tweet?text=%40StarBlast_game+The+ultimate", urls);
		Assert.Contains("&link=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.StarBlast.game&name=Star+Blast&", urls);
	}

	[Fact]
	public void EscapeQuits () {
		Assert.Contains("Quit", Start("wait 6", "key Escape"));
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void BackgroundDriftsAndWrapsTurnsAndBlinks () {
		Start("wait 4.1");
		string[] looks = Enumerable.Range(0, 32).Select(i => Play("wait 1", "look")).ToArray();
		foreach (string mover in new[] { "Cloud1", "Planet2" }) {
			float[] x = looks.Select(look => X(look, mover)).ToArray();
			// Over 32 seconds both objects stay within 130 pixels of either side of the 800-wide
			// screen, and their x drops at least once.
			Assert.All(x, at => Assert.InRange(at, -130, 930));
			Assert.Contains(Enumerable.Range(1, 31), i => x[i] < x[i - 1]);
		}
		Assert.NotEqual(looks[0].Split('\n').First(l => l.StartsWith("Galaxy")), looks[1].Split('\n').First(l => l.StartsWith("Galaxy")));
		// Circle must reach scale 0.5 and print more than ten different scales across the looks.
		Assert.Contains(looks, look => look.Contains("Circle scale 0.5\n"));
		Assert.True(looks.SelectMany(look => look.Split('\n')).Where(line => line.Contains(" Circle scale ")).Select(line => line.Split(' ').Last()).Distinct().Count() > 10);
		Assert.Contains("UpperCloud 400 1580 UpperCloud scale 1.56", looks[0]);
	}
}
