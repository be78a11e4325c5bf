using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>A fresh run of the player, from Splash, with the commands' output collected.</summary>
public class Play {
	public readonly Session session = new Session ();

	public string Run (params string[] commands) {
		return string.Concat (commands.Select (session.Run));
	}

	/// <summary>Runs the body with the machine's UI language set to lang, then puts it back.</summary>
	public static void InLanguage (string lang, Action body) {
		string before = Environment.GetEnvironmentVariable ("LC_ALL");
		Environment.SetEnvironmentVariable ("LC_ALL", lang);
		try {
			body ();
		} finally {
			Environment.SetEnvironmentVariable ("LC_ALL", before);
		}
	}

	public static T Get<T> (string name) where T : class {
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>A game scene with the tutorial seen before, 10.1 s in: the timer runs and the level can end.</summary>
	public static Play InGame (string scene = "Game") {
		Play play = new Play ();
		PlayerPrefs.SetInt ("TutorAvailability", 0);
		play.Run ("scene " + scene, "wait 10.1");
		return play;
	}

	/// <summary>Ends the level at once, as when the timer reaches 0, and shows the result.</summary>
	public string End (int score, int level = 1) {
		Get<ScoreSistem> ("GameController").curScore = score;
		Get<LevelsController> ("GameController").currentLevel = level;
		TimeCounter timer = Get<TimeCounter> ("GameController");
		timer.startLvlTimeCount = false;
		timer.timeForShowing = 0;
		return Run ("wait 1.1", "show");
	}

	/// <summary>The newest ball goes through the hoop and leaves the shot zone, so the next one spawns.</summary>
	public string Basket () {
		return Run ("enter TopScoreCountMarker", "enter BottomScoreCountMarker", "wait 0.1", "enter MultiplierTrigger", "exit ShotTrigger", "wait 0.3");
	}
}
