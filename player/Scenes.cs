using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scenes as the Unity editor laid them out: objects, tags, prefabs, public fields, and
/// the buttons wired to their handlers.
/// </summary>
public static class Scenes {
	public static Dictionary<GameObject, List<Action>> buttons = new Dictionary<GameObject, List<Action>> ();

	public static void Register () {
		Engine.AddScene ("Splash", Splash);
		Engine.AddScene ("MainMenu", MainMenu);
		Engine.AddScene ("Game", () => Game (false));
		Engine.AddScene ("SpreeModGame", () => Game (false));
		Engine.AddScene ("Tutorial", () => Game (true));
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive (active);
		return go;
	}

	static GameObject Label (string name, GameObject parent, string text, bool active = true) {
		GameObject go = Make (name, parent, active);
		go.AddComponent<UILabel> ().text = text;
		return go;
	}

	static GameObject Text3D (GameObject go, string text) {
		go.AddComponent<TextMesh> ().text = text;
		go.AddComponent<MeshRenderer> ();
		return go;
	}

	static GameObject Collider (string name, GameObject parent, Vector3 position, float radius, bool trigger) {
		GameObject go = Make (name, parent);
		go.transform.position = position;
		Collider c = go.AddComponent<Collider> ();
		c.radius = radius;
		c.isTrigger = trigger;
		return go;
	}

	static GameObject On (GameObject button, params Action[] handlers) {
		if (!buttons.ContainsKey (button)) buttons[button] = new List<Action> ();
		buttons[button].AddRange (handlers);
		return button;
	}

	static ActivateDisactivateBtn Toggle (GameObject button, GameObject target) {
		ActivateDisactivateBtn toggle = button.AddComponent<ActivateDisactivateBtn> ();
		toggle.targetGO = target;
		return toggle;
	}

	// Clip names are the fields' names.
	static void Clips (Component script) {
		foreach (FieldInfo field in script.GetType ().GetFields ())
			if (field.FieldType == typeof (AudioClip)) field.SetValue (script, new AudioClip (field.Name));
	}

	static GameObject GpsMenu (GameObject parent) {
		GameObject panel = Make ("GPSMenuPanel", parent, false);
		foreach (string name in new[] { "6_NeverButton", "7_NotNowButton", "8_YesButton" }) {
			GPSMenuScript script = Make (name, panel).AddComponent<GPSMenuScript> ();
			script.GPSConnectionMenuPanel = panel;
			On (script.gameObject, script.PressButton);
		}
		return panel;
	}

	static void Splash () {
		buttons.Clear ();
		Make ("Loader").AddComponent<AsyncLevelLoader> ();
		Make ("Analytics").AddComponent<TimeTrackingAnalytics> ();
		GameObject services = Make ("GooglePlayServices");
		services.AddComponent<GooglePlayServicesController> ();
		services.AddComponent<PlayService> ();
		GameObject dots = Make ("LoadingDots");
		GameObject[] dot = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			dot[i] = Make ("Dot" + (i + 1), dots);
			dot[i].transform.localScale = Vector3.zero;
			dot[i].AddComponent<UIWidget> ().height = 20;
			TweenScale tween = dot[i].AddComponent<TweenScale> ();
			tween.from = Vector3.zero;
			tween.duration = 0.2f;
			tween.enabled = false;
			dot[i].AddComponent<UIPlayTween> ();
		}
		AnalyticsLoader loader = dots.AddComponent<AnalyticsLoader> ();
		loader.dot1 = dot[0];
		loader.dot2 = dot[1];
		loader.dot3 = dot[2];
		loader.dot4 = dot[3];
		loader.dot5 = dot[4];
	}

	static void MainMenu () {
		buttons.Clear ();
		GameObject menu = Make ("MenuController");
		MainMenuButtons main = menu.AddComponent<MainMenuButtons> ();
		SendButtonsEvents events = menu.AddComponent<SendButtonsEvents> ();
		BillingScript billing = menu.AddComponent<BillingScript> ();
		GoToGamePageBtn page = menu.AddComponent<GoToGamePageBtn> ();
		LeaderBoardButton leaderboard = menu.AddComponent<LeaderBoardButton> ();
		menu.AddComponent<SendLoadedLvlName> ();
		GameObject music = Make ("Music");
		AudioSource source = music.AddComponent<AudioSource> ();
		source.clip = new AudioClip ("backgroundMusic");
		source.enabled = false;
		music.AddComponent<BackGroundSound> ().audioSource = source;
		Text3D (Make ("BasketQuadText"), "").AddComponent<Text3DInBasketQuad> ();

		GameObject ui = Make ("UIRoot");
		On (Make ("ArcadeButton", ui), main.StartMainModGame);
		On (Make ("SpreeButton", ui), main.StartSpreeModGame);
		On (Make ("RateButton", ui), main.RateGame, events.RateGameBtnPressed);
		On (Make ("MoreButton", ui), main.MoreGame, events.MoreBtnPressed);
		On (Make ("QuitButton", ui), main.QuitGame);
		On (Make ("GamePageButton", ui), page.GoToGamePage);
		On (Make ("LeaderboardButton", ui), leaderboard.ShowLeaderboard, events.LeaderboardBtnPressed);
		On (Make ("NoAdsButton", ui), billing.SuccsesPurchase, events.NoInAppBtnPressed);
		On (Make ("FailPurchaseButton", ui), billing.FailPurchase);
		On (Make ("ConsumeButton", ui), billing.ConsumeProduct);
		GPSconnectBtn connect = Make ("ConnectButton", ui).AddComponent<GPSconnectBtn> ();
		On (connect.gameObject, connect.ConnectGPS);

		GameObject records = Make ("RecordsPanel", ui);
		HighScorePanelScript scores = records.AddComponent<HighScorePanelScript> ();
		scores.highScoreStandardModGO = Label ("HighScoreArcade", records, "");
		scores.highScoreSpreeModGO = Label ("HighScoreSpree", records, "");
		scores.maxLevelSpreeModGO = Label ("MaxLevelSpree", records, "");
		GameObject[] stars = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			stars[i] = Make ("BlackStar" + (i + 1), records);
			stars[i].AddComponent<UIWidget> ().height = 30;
		}
		scores.blackStar1 = stars[0];
		scores.blackStar2 = stars[1];
		scores.blackStar3 = stars[2];
		scores.blackStar4 = stars[3];
		scores.blackStar5 = stars[4];
		ActivateDisactivateBtn open = Toggle (Make ("RecordsButton", ui), records);
		On (open.gameObject, open.ActivateGO_NGUI);
		ActivateDisactivateBtn close = Toggle (Make ("RecordsCloseButton", records), records);
		On (close.gameObject, close.DisactivateGO_NGUI);

		GameObject like = Make ("LikeUsPanel", ui, false);
		Label ("LikeUsText", like, "").AddComponent<LikeUsBtn> ();
		open = Toggle (Make ("LikeUsButton", ui), like);
		On (open.gameObject, open.ActivateGO_Native);
		close = Toggle (Make ("LikeUsCloseButton", like), like);
		On (close.gameObject, close.DisactivateGO_Native);

		leaderboard.GPSConnectionMenu = GpsMenu (ui);
	}

	// A Latin and a Cyrillic label for one GameLocalization pair of fields; returns the Latin one.
	static GameObject Pair (GameLocalization localization, string field, GameObject parent, bool active = true) {
		GameObject latin = Label (field + "Latin", parent, "", active);
		typeof (GameLocalization).GetField (field + "Latin").SetValue (localization, latin);
		typeof (GameLocalization).GetField (field + "Cirilic").SetValue (localization, Label (field + "Cirilic", parent, "", active));
		return latin;
	}

	/// <summary>Game and SpreeModGame; the tutorial scene has TutorExecution in place of StartGame.</summary>
	static void Game (bool tutorial) {
		buttons.Clear ();
		GameObject cam = Make ("MainCamera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3 (-1, 0.47f, -6.4f);
		cam.AddComponent<Camera> ();
		cam.AddComponent<Animator> ().enabled = false;
		cam.AddComponent<ImpulseAndAngleController> ();

		GameObject time3D = Text3D (Make ("Time3Dtext"), "40");
		GameObject score3D = Text3D (Make ("Score3Dtext"), "0");
		Text3D (Make ("TargetText"), "").AddComponent<TargetOnGameMenu> ();
		Text3D (Make ("BasketQuadText"), "").AddComponent<Text3DInBasketQuad> ();
		Make ("_Controller");
		GameObject ring = Make ("Ring");
		ring.transform.position = new Vector3 (-1, 1.6f, 1);
		ring.AddComponent<TweenPosition> ().enabled = false;
		Collider ("RingPhisical", ring, new Vector3 (-1, 1.6f, 1), 0.25f, false);
		Collider ("TopScoreCountMarker", ring, new Vector3 (-1, 1.7f, 1), 0.2f, true);
		Collider ("BottomScoreCountMarker", ring, new Vector3 (-1, 1.5f, 1), 0.2f, true);
		Collider ("MultiplierTrigger", null, new Vector3 (-1, 0, 0.5f), 1.5f, true);
		Collider ("FloorPhysic", null, new Vector3 (-1, -50, 0), 49.5f, false);
		Collider ("FrontWall", null, new Vector3 (-1, 0, 52), 50, false);

		GameObject anchor = Make ("CenterAnchor");
		GameObject ready = Make ("ReadyText", anchor, false);
		GameObject pauseButton = Make ("PauseButton", anchor);
		GameObject force = Make ("ForceScalePanel", anchor);
		GameObject sliderMask = Make ("SliderMask", force);
		sliderMask.AddComponent<UIWidget> ();
		GameObject result = Make ("NextLvlPanel", anchor, false);
		GameObject nextButton = Make ("NextLevelButton", result);
		GameObject againButton = Make ("PlayAgainButton", result);
		GameObject menuButton = Make ("MainMenuButton", result);
		GameObject win = Make ("YouWinPanel", anchor, false);
		GameObject pausePanel = Make ("PausePanel", anchor, false);
		GameObject continueButton = Make ("ContinueButton", pausePanel);
		GameObject restartButton = Make ("RestartButton", pausePanel);
		GameObject pauseMenuButton = Make ("PauseMainMenuButton", pausePanel);
		GameObject tutorPanel = Make ("TutorialPanel", anchor, tutorial);
		GameObject tutorCollider = Collider ("TutorialCollider", null, new Vector3 (-1, 0.47f, -5.4f), 0.8f, false);
		tutorCollider.SetActive (false);
		tutorCollider.AddComponent<StopTutorBtb> ();
		GameObject gpsPanel = GpsMenu (anchor);

		GameLocalization localization = Make ("GUIController").AddComponent<GameLocalization> ();
		Pair (localization, "pausedLbl", pausePanel);
		Pair (localization, "continueLbl", continueButton);
		Pair (localization, "restartLbl", restartButton);
		Pair (localization, "mainMenuLbl", pauseMenuButton);
		Pair (localization, "readyTextLbl", ready);
		GameObject go = Pair (localization, "goTextLbl", anchor, false);
		GameObject resultText = Pair (localization, "nextLevelTextLbl", result);
		foreach (string field in new[] { "youScoreLbl", "highScoreLbl", "totalShotsLbl", "basketsLbl", "ratioLbl" })
			Pair (localization, field, result);
		Pair (localization, "mainmenuBtnLbl", menuButton);
		Pair (localization, "nexnLevelBtnLbl", nextButton);
		Pair (localization, "playAgainBtnLbl", againButton);

		GameObject ball = Engine.Prefab ("Ball");
		ball.tag = "Ball";
		ball.AddComponent<Collider> ().radius = 0.12f;
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<AudioSource> ();
		ScoreCount scoreCount = ball.AddComponent<ScoreCount> ();
		scoreCount.extraTimeLblPrefab = Engine.Prefab ("ExtraTimeLabel");
		scoreCount.extraTimeLblPrefab.AddComponent<UILabel> ().text = "EXTRA TIME";
		Clips (scoreCount);
		Clips (ball.AddComponent<BallSounds> ());
		ball.AddComponent<IsBallInShotTrigger> ();
		UnityEngine.Object.Instantiate (ball, new Vector3 (-1, 0.47f, -1.9f), Quaternion.identity).name = "Ball";

		GameObject controller = Make ("GameController");
		controller.AddComponent<AudioSource> ();
		controller.AddComponent<LevelsController> ();
		controller.AddComponent<PauseController> ();
		controller.AddComponent<TimeCounter> ();
		controller.AddComponent<Statistic> ();
		controller.AddComponent<CreateNewBall> ();
		controller.AddComponent<SendLoadedLvlName> ();
		controller.AddComponent<ScoreSistem> ().score3Dtext = score3D;
		controller.AddComponent<MoveRing> ().ring = ring;
		Slider slider = controller.AddComponent<Slider> ();
		slider.sliderMask = sliderMask;
		slider.gameController = controller;
		GoalRing goalRing = controller.AddComponent<GoalRing> ();
		goalRing.goalRing = Engine.Prefab ("GoalRingEffect");
		goalRing.mainCam = cam;
		goalRing.centralAnchor = anchor;
		goalRing.add2scorePrefab = Engine.Prefab ("Add2Score");
		goalRing.add2scorePrefab.AddComponent<UILabel> ().text = "+2";
		goalRing.add3scorePrefab = Engine.Prefab ("Add3Score");
		goalRing.add3scorePrefab.AddComponent<UILabel> ().text = "+3";
		ShowMainBoardText board = controller.AddComponent<ShowMainBoardText> ();
		board.text1prefab = BoardText ("MainBoard3Dtext1");
		board.text2prefab = BoardText ("MainBoard3Dtext2");
		StartTutor startTutor = (tutorial ? cam : controller).AddComponent<StartTutor> ();
		startTutor.tutorGO = tutorPanel;
		startTutor.tutorColliderGO = tutorCollider;
		if (tutorial) {
			controller.AddComponent<TutorExecution> ();
			HandMoveTutorController hands = controller.AddComponent<HandMoveTutorController> ();
			hands.handPanel = Make ("HandPanel", anchor);
			hands.handPrefab = Engine.Prefab ("Hand");
			hands.handPrefab.AddComponent<UIWidget> ().height = 60;
			TweenPosition handTween = hands.handPrefab.AddComponent<TweenPosition> ();
			handTween.from = new Vector3 (0, -150, 0);
			handTween.to = new Vector3 (0, 150, 0);
			hands.handPrefab.AddComponent<HandMoveTutor> ();
		} else {
			StartGame startGame = controller.AddComponent<StartGame> ();
			startGame.readyTextLatin = ready;
			startGame.goTextLatin = go;
		}

		NextLvl nextLvl = controller.AddComponent<NextLvl> ();
		nextLvl.nextLvlPanel = result;
		nextLvl.pauseBtnGO = pauseButton;
		nextLvl.forceScalePanel = force;
		nextLvl.youScoreGO = Label ("YourScore", result, "0");
		nextLvl.highScoreGO = Label ("BestScore", result, "0");
		nextLvl.ratioGO = Label ("Ratio", result, "0%");
		nextLvl.nextLvlTextGOLatin = resultText;
		nextLvl.nextLvlBtn = nextButton;
		nextLvl.playAgainBtn = againButton;
		nextLvl.mainCamera = cam;
		nextLvl.nextTargetLatin = Label ("NextTarget", result, "");
		nextLvl.adMobInterstitial = Make ("AdMobInterstitial");
		nextLvl.adMobInterstitial.AddComponent<AdMobInterstitial> ();
		nextLvl.adMobInterstitialPrefab = Engine.Prefab ("AdMobInterstitial");
		nextLvl.guiController = localization.gameObject;
		nextLvl.youWinPanel = win;
		nextLvl.yourScoreLabel = Label ("WinScore", win, "0").GetComponent<UILabel> ();
		nextLvl.lvl3Dtext = Text3D (Make ("Level3Dtext"), "1");
		nextLvl.GPSConnectionMenuPanel = gpsPanel;
		Clips (nextLvl);

		ShotTriggerController shotTrigger = Collider ("ShotTrigger", null, new Vector3 (-1, 0.47f, -1.9f), 0.5f, true).AddComponent<ShotTriggerController> ();
		shotTrigger.ballPrefab = ball;
		shotTrigger.gameControllerGO = controller;

		PauseController pause = controller.GetComponent<PauseController> ();
		On (pauseButton, pause.PauseGame, Toggle (pauseButton, pausePanel).ActivateGO_NGUI);
		On (continueButton, pause.ContinueGame, Toggle (continueButton, pausePanel).DisactivateGO_NGUI);
		On (restartButton, nextLvl.PlayAgain);
		On (pauseMenuButton, nextLvl.GoToMainMenu);
		On (nextButton, nextLvl.NextLevel);
		On (againButton, nextLvl.PlayAgain);
		On (menuButton, nextLvl.GoToMainMenu);
		On (Make ("WinMainMenuButton", win), nextLvl.GoToMainMenu);
	}

	static GameObject BoardText (string name) {
		GameObject text = Text3D (Engine.Prefab (name), "");
		text.AddComponent<TweenPosition> ().enabled = false;
		text.AddComponent<UIPlayTween> ();
		text.AddComponent<MainBoard3Dtext> ();
		return text;
	}
}
