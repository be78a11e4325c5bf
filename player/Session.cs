using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// One run of the game: it loads Splash, as the built game starts, then takes the player's
/// commands one at a time and returns what each printed.
/// </summary>
public class Session {
	GameObject thrown;

	public Session () {
		Started = Capture (() => {
			Engine.Reset ();
			Scenes.Register ();
			Engine.Load ("Splash");
		});
	}

	/// <summary>What the start printed.</summary>
	public string Started { get; private set; }

	public bool Quit { get { return Engine.quit; } }

	public string Run (string line) {
		return Collapse (Capture (() => {
			try {
				Do (line.Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Engine.Log ("usage: wait S | click NAME | tap X Y | swipe X0 Y0 X1 Y1 | enter/exit/hit NAME | scene NAME | show | quit");
			}
		}));
	}

	// What the engine printed while body ran.
	static string Capture (Action body) {
		StringWriter output = new StringWriter ();
		Engine.Out = output;
		try {
			body ();
		} finally {
			Engine.Out = Console.Out;
		}
		return output.ToString ();
	}

	// A line that the scripts print again and again is shown once, with its count.
	static string Collapse (string text) {
		StringWriter output = new StringWriter ();
		string[] lines = text.Split ('\n');
		for (int i = 0, n; i < lines.Length - 1; i += n) {
			for (n = 1; i + n < lines.Length - 1 && lines[i + n] == lines[i]; n++) {
			}
			output.WriteLine (n == 1 ? lines[i] : lines[i] + " (x" + n + ")");
		}
		return output.ToString ();
	}

	void Do (string[] words) {
		if (words.Length == 0) return;
		switch (words[0]) {
			case "wait":
				Frames ((int)Math.Round (Number (words[1]) / Engine.frame));
				break;
			case "click":
				Click (words[1]);
				break;
			case "tap":
				Press (Number (words[1]), Number (words[2]), true);
				Press (Number (words[1]), Number (words[2]), false);
				break;
			case "swipe":
				Swipe (Number (words[1]), Number (words[2]), Number (words[3]), Number (words[4]));
				break;
			case "enter":
			case "exit":
			case "hit":
				Contact (words[0], words[1]);
				break;
			case "scene":
				Application.LoadLevel (words[1]);
				Frames (1);
				break;
			case "show":
				Show ();
				break;
			case "quit":
				Application.Quit ();
				break;
			default:
				throw new FormatException ();
		}
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static void Frames (int count) {
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame ();
	}

	static void Press (float x, float y, bool pressed) {
		Input.Set (new Vector3 (x, y, 0), pressed);
		Frames (1);
	}

	static void Click (string name) {
		foreach (KeyValuePair<GameObject, List<Action>> button in Scenes.buttons)
			if (button.Key && button.Key.activeInHierarchy && button.Key.name == name) {
				foreach (Action handler in button.Value) handler ();
				Frames (1);
				return;
			}
		Engine.Log ("no active button " + name);
	}

	// Presses at the first point, drags to the second over 0.2 s and releases; the ball whose
	// velocity changed is the one thrown.
	void Swipe (float x0, float y0, float x1, float y1) {
		GameObject[] balls = GameObject.FindGameObjectsWithTag ("Ball");
		Vector3[] before = balls.Select (b => b.GetComponent<Rigidbody> ().velocity).ToArray ();
		Press (x0, y0, true);
		for (int i = 1; i <= 10; i++) Press (x0 + (x1 - x0) * i / 10, y0 + (y1 - y0) * i / 10, true);
		Press (x1, y1, false);
		for (int i = 0; i < balls.Length; i++)
			if (balls[i] && balls[i].GetComponent<Rigidbody> ().velocity != before[i]) {
				thrown = balls[i];
				Engine.Log ("Ball thrown, velocity " + thrown.GetComponent<Rigidbody> ().velocity);
				return;
			}
		Engine.Log ("no ball thrown");
	}

	void Contact (string kind, string name) {
		GameObject ball = thrown ? thrown : GameObject.FindGameObjectsWithTag ("Ball").LastOrDefault ();
		GameObject other = GameObject.Find (name);
		if (!ball || !other) {
			Engine.Log (ball ? "no object " + name : "no ball");
			return;
		}
		Engine.Contact (kind, ball, other);
		// One frame for the contact, one for what other behaviours' Updates make of it.
		Frames (2);
	}

	static void Show () {
		foreach (UIWidget widget in GameObject.FindObjectsOfType<UIWidget> ()) {
			UILabel label = widget as UILabel;
			if (label != null) Engine.Log (widget.gameObject.name + ": " + label.text);
			else Engine.Log (widget.gameObject.name + ": height " + widget.height + ", " + widget.color + ", scale " + widget.transform.localScale);
		}
		foreach (TextMesh text in GameObject.FindObjectsOfType<TextMesh> ())
			if (text.renderer == null || text.renderer.enabled) Engine.Log (text.gameObject.name + ": " + text.text);
		IEnumerable<string> panels = GameObject.FindObjectsOfType<Transform> ().Select (t => t.gameObject.name).Where (n => n.EndsWith ("Panel"));
		Engine.Log ("panels: " + string.Join (", ", panels));
		Engine.Log ("buttons: " + string.Join (", ", Scenes.buttons.Keys.Where (b => b && b.activeInHierarchy).Select (b => b.name)));
		Engine.Log ("prefs: " + PlayerPrefs.Dump ());
	}
}
