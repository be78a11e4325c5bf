/*
 * Xunit tests drive the game's scenes through the Play helper, which takes script lines such as
 * "wait", "click", "tap", "swipe", "hit", "scene" and "show" and returns the text they produce.
 * Each test checks that text, the loaded level, PlayerPrefs values or component fields.
 * Play.InGame opens a game scene ready to play. Play.Basket scores a basket. Play.End is given a
 * score. Play.InLanguage runs a body under a given locale. Settings such as TutorAvailability are
 * written to PlayerPrefs before the scene that reads them is loaded, and waits add up across Run
 * calls within one test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, through the scenes as the player builds them.</summary>
public class JobTests {

	[Fact]
	public void LoadingDotsScaleInTurnAndMainMenuOpensAfterTheMinimumTime () {
		Play play = new Play ();
		// At 0.3 s the dots are mid-sequence: Dot1 at full scale, Dot2 at half and Dot3 not yet
		// grown.
		string dots = play.Run ("wait 0.3", "show");
		Assert.Contains ("Dot1: height 20, RGBA(1.000, 1.000, 1.000, 1.000), scale (1.00, 1.00, 1.00)", dots);
		Assert.Contains ("Dot2: height 20, RGBA(1.000, 1.000, 1.000, 1.000), scale (0.50, 0.50, 0.50)", dots);
		Assert.Contains ("Dot3: height 20, RGBA(1.000, 1.000, 1.000, 1.000), scale (0.00, 0.00, 0.00)", dots);
		// At 1.6 s in all, Dot5 is still at scale 0.
		Assert.Contains ("Dot5: height 20, RGBA(1.000, 1.000, 1.000, 1.000), scale (0.00, 0.00, 0.00)", play.Run ("wait 1.3", "show"));
		Assert.Equal ("Splash", Application.loadedLevelName);
		// The splash is still up at 3.5 s in all but has given way to the menu by 4.5 s, so the
		// minimum time ends between those two.
		play.Run ("wait 1.9");
		Assert.Equal ("Splash", Application.loadedLevelName);
		Assert.Contains ("Analytics: view Home Screen", play.Run ("wait 1"));
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void QuitSendsTheWholeSecondsPlayed () {
		Play play = new Play ();
		Assert.Contains ("Analytics: tracking started", play.session.Started);
		// 12.5 s of play is reported as 12, so the fraction is dropped, not rounded.
		Assert.Contains ("Analytics: timing PlayGameTime 12", play.Run ("wait 12.5", "quit"));
		Assert.True (play.session.Quit);
	}

	[Fact]
	public void EachSceneSendsItsViewAndEachMenuButtonItsEvent () {
		Play play = new Play ();
		Assert.Contains ("Analytics: view Home Screen", play.Run ("wait 5"));
		// All four clicks run in one call, so each label must appear once in the combined text.
		string events = play.Run ("click NoAdsButton", "click LeaderboardButton", "click RateButton", "click MoreButton");
		foreach (string label in new[] { "No Ads", "Leaderboard", "Rate", "More" })
			Assert.Contains ("Analytics: event Home Screen events / Button press / " + label, events);
		// The extra 0.1 s gives the newly loaded scene a frame in which to send its view.
		Assert.Contains ("Analytics: view Arcade", play.Run ("scene Game", "wait 0.1"));
		Assert.Contains ("Analytics: view SpreeMod", play.Run ("scene SpreeModGame", "wait 0.1"));
	}

	[Fact]
	public void MainMenuButtonsActAfterTheirDelay () {
		Play play = new Play ();
		// "wait 5" is enough to reach the menu, as the first test shows.
		Assert.Contains ("BasketQuadText: ARCADE BASKETBALL", play.Run ("wait 5", "show"));
		// The music starts about 2 s after the menu has opened.
		Assert.Contains ("AudioSource Music plays backgroundMusic", play.Run ("wait 2"));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.example.studiogame", play.Run ("click GamePageButton"));
		Assert.Contains ("Google Play: connecting", play.Run ("click ConnectButton"));
		// Rate waits more than 0.5 s and less than 0.6 s before opening its page.
		Assert.DoesNotContain ("OpenURL", play.Run ("click RateButton", "wait 0.5"));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.example.arcadebasketball", play.Run ("wait 0.1"));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Example+Games+Studio", play.Run ("click MoreButton", "wait 0.6"));
		// Spree only retitles the menu after its delay; the level stays MainMenu.
		play.Run ("click SpreeButton", "wait 0.5");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Contains ("BasketQuadText: SPREE MODE GAME", play.Run ("wait 0.2", "show"));
		play.Run ("click PauseButton", "click PauseMainMenuButton", "wait 0.1", "click ArcadeButton", "wait 0.7");
		Assert.Equal ("Game", Application.loadedLevelName);
		// Quit has not yet fired 0.5 s after the click but has by 0.7 s.
		play.Run ("scene MainMenu", "wait 0.1", "click QuitButton", "wait 0.5");
		Assert.False (play.session.Quit);
		Assert.Contains ("Application quit", play.Run ("wait 0.2"));
		Assert.True (play.session.Quit);
	}

	[Fact]
	public void RecordsPanelShowsTheStoredRecords () {
		Play play = new Play ();
		// The records are stored before the menu opens, so the panel reads them when it is first
		// shown.
		PlayerPrefs.SetInt ("HighScore", 120);
		PlayerPrefs.SetInt ("HighScoreSpreeMode", 300);
		PlayerPrefs.SetInt ("MaxLevel", 2);
		PlayerPrefs.SetInt ("MaxLevelSpreeMode", 7);
		Assert.DoesNotContain ("RecordsPanel", play.Run ("wait 5", "show"));
		string records = play.Run ("click RecordsButton", "show");
		Assert.Contains ("HighScoreArcade: 120", records);
		Assert.Contains ("HighScoreSpree: 300", records);
		// The spree maximum is shown out of 12 levels.
		Assert.Contains ("MaxLevelSpree: 7/12", records);
		Assert.DoesNotContain ("BlackStar2:", records);
		Assert.Contains ("BlackStar3:", records);
		Assert.DoesNotContain ("RecordsPanel", play.Run ("click RecordsCloseButton", "show"));
	}

	[Theory]
	[InlineData ("uk_UA.UTF-8", "Любий друже!")]
	[InlineData ("ru_RU.UTF-8", "Дорогой друг!")]
	[InlineData ("fr_FR.UTF-8", "Dear friend!")]
	public void ReviewRequestIsInTheDeviceLanguage (string lang, string text) {
		// The French row expects the English text, so a locale with no text of its own falls back
		// to English.
		Play.InLanguage (lang, () => {
			Play play = new Play ();
			Assert.Contains ("LikeUsText: " + text, play.Run ("wait 5", "click LikeUsButton", "show"));
			Assert.DoesNotContain ("LikeUsPanel", play.Run ("click LikeUsCloseButton", "show"));
		});
	}

	[Fact]
	public void GpsMenuStoresTheChoiceAndYesConnectsThenOpensTheLeaderboards () {
		Play play = new Play ();
		Assert.Contains ("panels: GPSMenuPanel", play.Run ("wait 5", "click LeaderboardButton", "show"));
		// Not Now closes the menu without writing IsNeverBtnOn.
		Assert.DoesNotContain ("IsNeverBtnOn", play.Run ("click 7_NotNowButton", "show"));
		// Never writes IsNeverBtnOn as 0, and Yes later writes 1 for both keys.
		Assert.Contains ("IsNeverBtnOn=0", play.Run ("click LeaderboardButton", "click 6_NeverButton", "show"));
		string yes = play.Run ("click LeaderboardButton", "click 8_YesButton", "show");
		Assert.Contains ("Google Play: connecting", yes);
		Assert.Contains ("IsNeverBtnOn=1, IsYesBtnOn=1", yes);
		Assert.DoesNotContain ("GPSMenuPanel", yes);
		// Connecting finishes within 1.2 s, after which the leaderboards open without a second
		// press.
		string connected = play.Run ("wait 1.2");
		Assert.Contains ("Google Play: player connected", connected);
		Assert.Contains ("Leaderboards: no scores yet", connected);
	}

	[Fact]
	public void LeaderboardButtonConnectsThenOpensTheLeaderboards () {
		Play play = new Play ();
		play.Run ("wait 5");
		// The connection object exists as soon as the menu is up.
		Assert.NotNull (GooglePlayConnection.instance);
		string press = play.Run ("click LeaderboardButton");
		Assert.Contains ("Google Play: connecting", press);
		// A second press while connecting, then 0.5 s more, still opens nothing.
		Assert.DoesNotContain ("Leaderboards", press + play.Run ("click LeaderboardButton", "wait 0.5"));
		Assert.Contains ("Leaderboards: no scores yet", play.Run ("wait 0.6"));
		// Once connected, a press opens the leaderboards at once.
		Assert.Contains ("Leaderboards: no scores yet", play.Run ("click LeaderboardButton"));
		// Turning the tutorial off keeps the game scene from pausing on its first run, so the
		// timed waits reach the end.
		PlayerPrefs.SetInt ("TutorAvailability", 0);
		play.Run ("scene Game", "wait 10.1");
		Assert.Contains ("Google Play: score 12 submitted to leaderboard_high_score_arcade_mode", play.End (12));
	}

	[Fact]
	public void NoAdsAsksTheStoreAndConsumeTakesOnlyWhatIsOwned () {
		Play play = new Play ();
		play.Run ("wait 5");
		// A plain purchase and the failing-purchase button both get the unpaid answer.
		Assert.Contains ("Store: purchase of no_ads asked; the store answers unpaid", play.Run ("click NoAdsButton"));
		Assert.Contains ("Store: purchase of no_ads asked; the store answers unpaid", play.Run ("click FailPurchaseButton"));
		Assert.Contains ("Dialog: Error: You do not own product to consume it", play.Run ("click ConsumeButton"));
		// Adding the purchase straight into the inventory makes the next consume succeed; the one
		// after fails again because nothing is owned any more.
		Singleton<AndroidInAppPurchaseManager>.instance.inventory.addPurchase ("no_ads");
		Assert.Contains ("Store: no_ads consumed", play.Run ("click ConsumeButton"));
		Assert.Contains ("You do not own product to consume it", play.Run ("click ConsumeButton"));
	}

	[Fact]
	public void BillingShowsADialogUntilTheStoreHasAnswered () {
		new Play ();
		StringWriter output = new StringWriter ();
		// The call below runs outside Play.Run, so its log is captured by pointing Engine.Out at a
		// writer; the stream is restored before the assertion so the output of later tests is not
		// caught too.
		Engine.Out = output;
		new GameObject ("Billing").AddComponent<BillingScript> ().SuccsesPurchase ();
		Engine.Out = Console.Out;
		Assert.Contains ("Dialog: Error: Wait, not yet inited", output.ToString ());
	}

	[Fact]
	public void IntroShowsReadyThenGoThenTheTimerCountsDown () {
		Play play = new Play ();
		PlayerPrefs.SetInt ("TutorAvailability", 0);
		// READY is not shown 4.3 s after the scene loads but is by 4.5 s, and GO! replaces it 1.5
		// s later.
		Assert.DoesNotContain ("READY", play.Run ("scene Game", "wait 4.3", "show"));
		Assert.Contains ("readyTextLblLatin: READY", play.Run ("wait 0.2", "show"));
		string go = play.Run ("wait 1.5", "show");
		Assert.Contains ("goTextLblLatin: GO!", go);
		Assert.DoesNotContain ("READY", go);
		Assert.Contains ("Time3Dtext: 30", play.Run ("wait 10.9", "show"));
		// A tap one second into a reloaded game brings READY straight away instead of after the
		// full delay, and the timer is at 39 about 4.3 s after the load.
		play.Run ("scene Game", "wait 1", "tap 100 100");
		Assert.Contains ("READY", play.Run ("show"));
		Assert.Contains ("GO!", play.Run ("wait 1.5", "show"));
		Assert.Contains ("Time3Dtext: 39", play.Run ("wait 1.8", "show"));
	}

	[Fact]
	public void SwipeThrowsTheBallAndANewBallComesWhenItLeavesTheZone () {
		Play play = Play.InGame ();
		// Holding the pointer at one spot for two frames fills the slider mask to 76 units,
		// coloured 0.77 of the way from yellow to green; the colour is compared to two decimal
		// places.
		Input.Set (new Vector3 (240, 600, 0), true);
		Engine.Frame ();
		Engine.Frame ();
		UIWidget mask = Play.Get<UIWidget> ("SliderMask");
		Assert.Equal (76, mask.height);
		Assert.Equal (Color.Lerp (Color.yellow, Color.green, 0.77f).r, mask.color.r, 2);
		// Releasing empties the mask within two frames.
		Input.Set (new Vector3 (240, 600, 0), false);
		Engine.Frame ();
		Engine.Frame ();
		Assert.Equal (0, mask.height);
		// A straight upward swipe of 350 pixels throws the ball with equal up and forward speeds
		// of 5.28, an angle of 45 degrees.
		Assert.Contains ("Ball thrown, velocity (0.00, 5.28, 5.28)", play.Run ("swipe 240 400 240 750"));
		// The thrown ball is taken before the basket, because scoring brings a second ball and the
		// tag would no longer single it out.
		Rigidbody ball = Play.Get<Rigidbody> ("Ball");
		Assert.Single (GameObject.FindGameObjectsWithTag ("Ball"));
		Assert.Contains ("2 POINS ADDED", play.Basket ());
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Ball").Length);
		Assert.True (ball.transform.position.z > 1);
		Assert.Contains ("PlayOneShot ringHit02", play.Run ("hit RingPhisical"));
		Assert.Contains ("PlayOneShot ballHit1", play.Run ("hit FloorPhysic"));
		// The second ball is the new one, at index 1.
		GameObject second = GameObject.FindGameObjectsWithTag ("Ball")[1];
		Assert.Contains ("Ball thrown", play.Run ("swipe 240 400 240 750"));
		Assert.True (second.GetComponent<Rigidbody> ().velocity.z > 0);
		Assert.Contains ("2 POINS ADDED", play.Basket ());
		// Two 2-point baskets make 4.
		Assert.Contains ("Score3Dtext: 4", play.Run ("show"));
		// This swipe starts at (100, 100) and throws nothing.
		Assert.Contains ("no ball thrown", play.Run ("swipe 100 100 100 500"));
	}

	[Fact]
	public void BasketScoresWithItsEffectLabelAndSounds () {
		Play play = Play.InGame ();
		string basket = play.Basket ();
		Assert.Contains ("2 POINS ADDED", basket);
		Assert.Contains ("PlayOneShot grid02", basket);
		Assert.Contains ("PlayOneShot shotScoreSound", basket);
		string shown = play.Run ("show");
		Assert.Contains ("Score3Dtext: 2", shown);
		Assert.Contains ("Add2Score(Clone): +2", shown);
		// One basket counts as one shot in the game's statistics.
		Assert.Equal (1, Play.Get<Statistic> ("GameController").totalShootsInCurGame);
		// The first basket plays no praise voice; a second basket followed by 0.8 s plays one of
		// the eight clips.
		Assert.DoesNotMatch ("PlayOneShot (goodJob|heyLookAtThat|nice|lightApplause|ohYes|ok|yeahILikeThisGame|youreGotIt)", basket);
		Assert.Matches ("PlayOneShot (goodJob|heyLookAtThat|nice|lightApplause|ohYes|ok|yeahILikeThisGame|youreGotIt)", play.Basket () + play.Run ("wait 0.8"));
	}

	[Fact]
	public void PassingLevelOneOffersTheNextLevelWhichStartsAtOnce () {
		Play play = Play.InGame ();
		// 30 is the level 1 target, so the timer running out ends the level as passed.
		Play.Get<ScoreSistem> ("GameController").curScore = 30;
		string result = play.Run ("wait 38", "show");
		Assert.Contains ("nextLevelTextLblLatin: LEVEL 1/5 COMPLETED", result);
		Assert.Contains ("NextTarget: NEXT TARGET: 80", result);
		Assert.Contains ("buttons: NextLevelButton, MainMenuButton", result);
		// A time scale of 0 freezes the game while the result panel is shown.
		Assert.Equal (0, Time.timeScale);
		string next = play.Run ("click NextLevelButton", "show");
		Assert.Contains ("readyTextLblLatin: READY", next);
		// The score carries over into the next level, which starts with one ball and a fresh
		// timer.
		Assert.Contains ("Score3Dtext: 30", next);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Ball"));
		string running = play.Run ("wait 3.5", "show");
		Assert.Contains ("Level3Dtext: 2", running);
		Assert.Contains ("TargetText: 80", running);
		Assert.Contains ("Time3Dtext: 39", running);
	}

	[Fact]
	public void PassingSpreeLevelOneRaisesTheTargetByTheBonus () {
		Play play = Play.InGame ("SpreeModGame");
		// Spree level 1 ends with a score of 50, and the interstitial ad is shown with the result.
		string result = play.End (50);
		Assert.Contains ("nextLevelTextLblLatin: LEVEL 1/12 COMPLETED", result);
		Assert.Contains ("NextTarget: NEXT TARGET: 105", result);
		Assert.Contains ("Interstitial ad shows", result);
	}

	[Fact]
	public void BoardAlternatesLevelAndTargetTexts () {
		Play play = Play.InGame ();
		Assert.Contains ("TargetText: 30", play.Run ("show"));
		// The board switches from the level text to the target text within 3 s and back by 15 s.
		Assert.Contains ("MainBoard3Dtext2(Clone): Target: 15", play.Run ("wait 3", "show"));
		Assert.Contains ("MainBoard3Dtext1(Clone): 1 level", play.Run ("wait 12", "show"));
	}

	[Fact]
	public void GameLabelsFollowTheDeviceLanguage () {
		Play.InLanguage ("es_ES.UTF-8", () => {
			// Spanish labels are written into the Latin label objects, and no Cyrillic label
			// appears.
			string paused = Play.InGame ().Run ("click PauseButton", "show");
			Assert.Contains ("pausedLblLatin: PAUSA", paused);
			Assert.Contains ("continueLblLatin: CONTINUAR", paused);
			Assert.DoesNotContain ("Cirilic", paused);
		});
	}

	[Fact]
	public void TutorialFreezesTheFirstGameUntilTappedAndThenStaysOff () {
		Play play = new Play ();
		// In the first game the tutorial panel is up by 8 s and the timer stays at 40 while it is
		// shown.
		string shown = play.Run ("scene Game", "wait 8", "show");
		Assert.Contains ("TutorialPanel", shown);
		Assert.Contains ("Time3Dtext: 40", play.Run ("wait 2", "show"));
		// A tap closes the panel, stores TutorAvailability as 0 and lets the timer run.
		string tapped = play.Run ("tap 240 400", "wait 0.5", "show");
		Assert.DoesNotContain ("TutorialPanel", tapped);
		Assert.Contains ("TutorAvailability=0", tapped);
		Assert.Contains ("Time3Dtext: 39", tapped);
		Assert.DoesNotContain ("TutorialPanel", play.Run ("scene Game", "wait 8", "show"));
	}

	[Fact]
	public void TutorialSceneShowsHandsAndEndsOnAHighSwipeFromTheBall () {
		Play play = new Play ();
		// The tutorial scene opens with the force scale and tutorial panels together.
		Assert.Contains ("panels: ForceScalePanel, TutorialPanel", play.Run ("scene Tutorial", "wait 0.1", "show"));
		string hand = play.Run ("wait 5.5", "show");
		Assert.Contains ("Hand(Clone): height 60", hand);
		Assert.Contains ("Time3Dtext: 40", hand);
		Assert.Contains ("DESTROY", play.Run ("wait 1"));
		// Swipes that are short, or that start low near the screen's top edge, do not end the
		// tutorial; only the long swipe from y 400 to 750 does.
		Assert.Contains ("TutorialPanel", play.Run ("swipe 240 700 240 750", "swipe 240 400 240 450", "show"));
		string done = play.Run ("swipe 240 400 240 750", "show");
		Assert.DoesNotContain ("TutorialPanel", done);
		Assert.Contains ("TutorAvailability=0", done);
	}

	[Fact]
	public void PauseFreezesTheTimerAndContinueResumesIt () {
		Play play = Play.InGame ();
		// While paused, the panel, its label and the pauseOn flag are all set.
		string paused = play.Run ("click PauseButton", "wait 3", "show");
		Assert.Contains ("PausePanel", paused);
		Assert.Contains ("pausedLblLatin: PAUSED", paused);
		Assert.Contains ("Time3Dtext: 37", paused);
		Assert.True (Play.Get<PauseController> ("GameController").pauseOn);
		// After Continue the timer runs again, falling by 2 over 2 s.
		string resumed = play.Run ("click ContinueButton", "wait 2", "show");
		Assert.DoesNotContain ("PausePanel", resumed);
		Assert.Contains ("Time3Dtext: 35", resumed);
	}
}
