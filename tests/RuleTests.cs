/*
 * Drives the game through Play's text commands and checks the printed output and stored
 * PlayerPrefs against the scoring, timer, level-end, records and menu rules. Most tests start from
 * Play.InGame, which loads a scene with the tutorial marked seen and waits 10.1 s, then score with
 * Basket and force the level result with End. Fields set directly on components, such as
 * NextLvl.deltaScore, take effect on the commands that follow. Tests run one at a time because the
 * assembly disables parallel runs, and LC_ALL is process-wide.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on, and the issues' flows.</summary>
public class RuleTests {

	[Fact]
	public void BasketAddsExtraTimeOnlyAfterALevelIsPassedAndCapsTheTimerAt40 () {
		Play play = Play.InGame ();
		// The first basket comes before any level is passed, so it gives no extra time.
		play.Basket ();
		string first = play.Run ("show");
		Assert.Contains ("Time3Dtext: 37", first);
		Assert.DoesNotContain ("EXTRA TIME", first);
		Assert.Equal (0, Play.Get<TimeCounter> ("GameController").extraTime);
		// Score 30 passes level 1. After the next level starts, a basket gives extra time, but the
		// display stops at 39 near the cap.
		play.End (30);
		play.Run ("click NextLevelButton", "wait 3");
		string capped = play.Basket () + play.Run ("show");
		Assert.Contains ("Time3Dtext: 39", capped);
		Assert.Contains ("ExtraTimeLabel(Clone): EXTRA TIME", capped);
		Assert.Contains ("Time3Dtext: 24", play.Run ("wait 15", "show"));
		// After 15 s the timer reads 24, and a basket then lifts the display by 10 to 34.
		Assert.Contains ("Time3Dtext: 34", play.Basket () + play.Run ("show"));
	}

	[Fact]
	public void PlayAgainRestartsLevelOneAndMainMenuShowsTheNewBestScore () {
		Play play = Play.InGame ();
		// 12 is below the level-1 threshold of 30, which the theory below checks at 30 and 29.
		Assert.Contains ("GAME OVER", play.End (12));
		string again = play.Run ("click PlayAgainButton", "wait 0.1", "show");
		Assert.Contains ("Score3Dtext: 0", again);
		Assert.Contains ("Level3Dtext: 1", again);
		Assert.Equal (1, Time.timeScale);
		// Lets the restarted level run past its start, so End acts on a running level.
		play.Run ("wait 10");
		play.End (20);
		play.Run ("click MainMenuButton", "wait 0.1");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Contains ("HighScoreArcade: 20", play.Run ("click RecordsButton", "show"));
	}

	[Theory]
	[InlineData (1, 30, "LEVEL 1/5 COMPLETED", "NextLevelButton")]
	[InlineData (1, 29, "GAME OVER", "PlayAgainButton")]
	[InlineData (5, 299, "GAME OVER", "PlayAgainButton")]
	public void ArcadeLevelPassesAtItsThresholdElseEnds (int level, int score, string text, string button) {
		string result = Play.InGame ().End (score, level);
		Assert.Contains ("nextLevelTextLblLatin: " + text, result);
		// The search starts at "buttons:" so the name is matched in the button list, not elsewhere
		// in the output.
		Assert.Contains (button, result.Substring (result.IndexOf ("buttons:")));
		Assert.DoesNotContain (button == "NextLevelButton" ? "PlayAgainButton" : "NextLevelButton", result);
		// An interstitial ad shows on GAME OVER and not on a passed level.
		Assert.Equal (text == "GAME OVER", result.Contains ("Interstitial ad shows"));
	}

	[Fact]
	public void ArcadeRecordsAreRaisedOnlyWhenBeaten () {
		Play play = Play.InGame ();
		// The records are stored after InGame but before End, so End compares against them. 400
		// stays, and MaxLevel rises from 2 to 3.
		PlayerPrefs.SetInt ("HighScore", 400);
		PlayerPrefs.SetInt ("MaxLevel", 2);
		string win = play.End (300, 3);
		Assert.Contains ("YouWinPanel", win);
		Assert.Contains ("WinScore: 300", win);
		Assert.Contains ("HighScore=400, MaxLevel=3", win);

		play = Play.InGame ();
		// A fresh Play no longer holds the 400 set above, so 10 is recorded. Failing level 3
		// stores MaxLevel 2.
		string first = play.End (10, 3);
		Assert.Contains ("HighScore=10", first);
		Assert.Contains ("MaxLevel=2", first);

		play = Play.InGame ();
		PlayerPrefs.SetInt ("HighScore", 5);
		PlayerPrefs.SetInt ("MaxLevel", 1);
		// Both records are beaten: 100 beats 5, and the level reached, 2, beats 1.
		Assert.Contains ("HighScore=100, MaxLevel=2", play.End (100, 3));
	}

	[Fact]
	public void ResultShowsTheRatioAndTheGpsMenuUntilAChoiceIsStored () {
		Play play = Play.InGame ();
		// With no shots the ratio reads 0%. The Google Play menu shows because no choice is
		// stored.
		string none = play.End (0);
		Assert.Contains ("Ratio: 0%", none);
		Assert.Contains ("GPSMenuPanel", none);

		play = Play.InGame ();
		// A stored IsNeverBtnOn, even 0, hides the menu. One basket plus one extra shot gives 1 of
		// 2, which is 50%.
		PlayerPrefs.SetInt ("IsNeverBtnOn", 0);
		play.Basket ();
		play.Run ("enter MultiplierTrigger");
		string some = play.End (2);
		Assert.Contains ("Ratio: 50%", some);
		Assert.DoesNotContain ("GPSMenuPanel", some);
	}

	[Theory]
	[InlineData (2, 5, 115, "LEVEL 2/12 COMPLETED", 15, "NEXT TARGET: 165")]
	[InlineData (11, 100, 650, "LEVEL 11/12 COMPLETED", 175, "NEXT TARGET: 775")]
	[InlineData (3, 15, 164, "GAME OVER", 21, "")]
	[InlineData (12, 175, 800, "GAME OVER", 199, "")]
	[InlineData (12, 175, 700, "GAME OVER", 199, "")]
	public void SpreeTargetGrowsByTheLevelBonus (int level, int delta, int score, string text, int newDelta, string target) {
		Play play = Play.InGame ("SpreeModGame");
		NextLvl nextLvl = Play.Get<NextLvl> ("GameController");
		// Set before End so the level-end logic reads it. The cases check that the delta changes
		// on failed levels too.
		nextLvl.deltaScore = delta;
		string result = play.End (score, level);
		Assert.Contains ("nextLevelTextLblLatin: " + text, result);
		Assert.Equal (target != "", result.Contains ("NextTarget: " + target));
		Assert.Equal (newDelta, nextLvl.deltaScore);
	}

	[Fact]
	public void SpreeIsWonAt950 () {
		string win = Play.InGame ("SpreeModGame").End (950, 5);
		Assert.Contains ("YouWinPanel", win);
		Assert.Contains ("HighScoreSpreeMode=950, MaxLevelSpreeMode=5", win);
	}

	[Fact]
	public void BasketCountsOnlyFromTopToBottomAndShotsOncePerBall () {
		Play play = Play.InGame ();
		// Bottom before top is the wrong order, so no points text appears.
		Assert.DoesNotContain ("POINS", play.Run ("enter BottomScoreCountMarker", "enter TopScoreCountMarker", "wait 0.1"));
		play.Run ("enter MultiplierTrigger", "enter MultiplierTrigger");
		Assert.Equal (1, Play.Get<Statistic> ("GameController").totalShootsInCurGame);
		// The basket then falls 37.1 s into the game (10.1 + 0.4 + 26.6), late enough to score 3.
		play.Run ("exit ShotTrigger", "wait 0.3", "wait 26.6");
		string late = play.Basket () + play.Run ("show");
		Assert.Contains ("3 POINS ADDED", late);
		Assert.Contains ("Add3Score(Clone): +3", late);
	}

	[Fact]
	public void SpreeBasketScoresTwoPlusTheStreak () {
		Play play = Play.InGame ("SpreeModGame");
		play.Basket ();
		Assert.Contains ("Score3Dtext: 2", play.Run ("show"));
		// 2 for the first basket, then 2 plus a streak of 1, which makes 5 in all.
		play.Basket ();
		Assert.Contains ("Score3Dtext: 5", play.Run ("show"));
	}

	[Theory]
	[InlineData (0, 5)]
	[InlineData (5, 0)]
	[InlineData (7, 5)]
	public void RecordsPanelHidesOneBlackStarPerLevelReached (int maxLevel, int blackStars) {
		Play play = new Play ();
		PlayerPrefs.SetInt ("MaxLevel", maxLevel);
		string shown = play.Run ("wait 5", "click RecordsButton", "show");
		// Split gives one more piece than there are matches, so Length - 1 counts the stars.
		Assert.Equal (blackStars, shown.Split ("BlackStar").Length - 1);
	}

	[Theory]
	[InlineData (1, true)]
	[InlineData (2, false)]
	public void StoredYesReconnectsWhenTheMenuStarts (int yes, bool connects) {
		Play play = new Play ();
		PlayerPrefs.SetInt ("IsYesBtnOn", yes);
		// Only a stored 1 reconnects; 2 does not.
		Assert.Equal (connects, play.Run ("wait 5").Contains ("Google Play: connecting"));
	}

	[Fact]
	public void TutorialShowsWhenTheStoredAvailabilityIsOne () {
		// A new Play is used because InGame stores 0 for the tutorial.
		Play play = new Play ();
		PlayerPrefs.SetInt ("TutorAvailability", 1);
		Assert.Contains ("TutorialPanel", play.Run ("scene Game", "wait 8", "show"));
	}

	[Theory]
	[InlineData ("be_BY.UTF-8", "pausedLblCirilic: ПАУЗА")]
	[InlineData ("ja_JP.UTF-8", "pausedLblLatin: PAUSED")]
	public void GameLabelsUseTheCyrillicSetOrFallBackToEnglish (string lang, string label) {
		// The Belarusian locale picks the Cyrillic label, and Japanese falls back to the English
		// set.
		Play.InLanguage (lang, () => Assert.Contains (label, Play.InGame ().Run ("click PauseButton", "show")));
	}

	[Fact]
	public void BoardTargetIsFifteenPerLevelPlusTheDelta () {
		Play play = Play.InGame ();
		Play.Get<NextLvl> ("GameController").deltaScore = 5;
		Play.Get<LevelsController> ("GameController").currentLevel = 3;
		// 15 × 3 + 5 = 50.
		Assert.Contains ("MainBoard3Dtext2(Clone): Target: 50", play.Run ("wait 3", "show"));
	}

	[Fact]
	public void StatisticAddsEachGameToTheTotals () {
		Play play = Play.InGame ();
		play.Basket ();
		Assert.Contains ("TotalShoots=1, TotalSuccessShoots=1", play.End (2));
		play.Run ("click PlayAgainButton", "wait 10.1");
		play.Basket ();
		play.Run ("enter MultiplierTrigger");
		// The second game adds 2 shots and 1 basket, so the totals reach 3 and 2.
		Assert.Contains ("TotalShoots=3, TotalSuccessShoots=2", play.End (2));
	}
}
