// Stand-in for the Android plugin (Google Play sign-in and leaderboards, in-app billing, analytics,
// native dialogs) and for the ads component. Sign-in answers; the store answers unpaid.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>One instance, made on first use as an object named like T and kept across loads.</summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new () {
	static T _instance;

	public static T instance {
		get {
			if (_instance == null) {
				_instance = new GameObject (typeof (T).Name).AddComponent<T> ();
				DontDestroyOnLoad (_instance.gameObject);
			}
			return _instance;
		}
	}

	protected static bool exists { get { return _instance != null; } }
}

public class CEvent {
}

/// <summary>Connecting takes about one second of real time, then "player_connected" is dispatched.</summary>
public class GooglePlayConnection : Singleton<GooglePlayConnection> {
	GPConnectionState current = GPConnectionState.STATE_DISCONNECTED;
	float connectedAt;
	Dictionary<string, List<EventHandlerFunction>> listeners = new Dictionary<string, List<EventHandlerFunction>> ();

	public static GPConnectionState state { get { return exists ? instance.current : GPConnectionState.STATE_DISCONNECTED; } }

	public void connect () {
		Debug.Log ("Google Play: connecting");
		current = GPConnectionState.STATE_CONNECTING;
		connectedAt = Time.realtimeSinceStartup + 1;
	}

	public void addEventListener (string eventName, EventHandlerFunction handler) {
		if (!listeners.ContainsKey (eventName)) listeners[eventName] = new List<EventHandlerFunction> ();
		listeners[eventName].Add (handler);
	}

	public void removeEventListener (string eventName, EventHandlerFunction handler) {
		if (listeners.ContainsKey (eventName)) listeners[eventName].Remove (handler);
	}

	void Update () {
		if (current == GPConnectionState.STATE_CONNECTING && Time.realtimeSinceStartup >= connectedAt) {
			current = GPConnectionState.STATE_CONNECTED;
			Debug.Log ("Google Play: player connected");
			if (listeners.ContainsKey ("player_connected"))
				foreach (EventHandlerFunction handler in listeners["player_connected"].ToArray ()) handler ();
		}
	}
}

/// <summary>Leaderboards: the best score submitted to each board.</summary>
public class GooglePlayManager : Singleton<GooglePlayManager> {
	SortedDictionary<string, long> boards = new SortedDictionary<string, long> ();

	public void submitScore (string leaderboardId, long score) {
		if (!boards.ContainsKey (leaderboardId) || score > boards[leaderboardId]) boards[leaderboardId] = score;
		Debug.Log ("Google Play: score " + score + " submitted to " + leaderboardId);
	}

	public void showLeaderBoardsUI () {
		Debug.Log ("Leaderboards: " + (boards.Count == 0 ? "no scores yet" : string.Join (", ", boards.Select (b => b.Key + " " + b.Value))));
	}
}

public class AndroidInventory {
	List<string> purchases = new List<string> ();

	public bool IsProductPurchased (string sku) {
		return purchases.Contains (sku);
	}

	/// <summary>Records a purchase; only a test's own call does this, since the store answers unpaid.</summary>
	public void addPurchase (string sku) {
		purchases.Add (sku);
	}

	internal bool remove (string sku) {
		return purchases.Remove (sku);
	}
}

/// <summary>The store: it answers one frame after it is asked to load, and leaves every purchase unpaid.</summary>
public class AndroidInAppPurchaseManager : Singleton<AndroidInAppPurchaseManager> {
	public AndroidInventory inventory = new AndroidInventory ();
	bool loading;
	internal bool connected;

	internal static bool ready { get { return exists && instance.connected; } }

	internal void loadStore () {
		loading = true;
	}

	public void purchase (string sku) {
		Debug.Log ("Store: purchase of " + sku + " asked; the store answers unpaid");
	}

	void Update () {
		if (loading && !connected) {
			connected = true;
			Debug.Log ("Store: connected");
		}
	}
}

public static class GPaymnetManagerExample {

	public static bool isInited { get { return AndroidInAppPurchaseManager.ready; } }

	public static void init () {
		Singleton<AndroidInAppPurchaseManager>.instance.loadStore ();
	}

	public static void consume (string sku) {
		if (Singleton<AndroidInAppPurchaseManager>.instance.inventory.remove (sku)) Debug.Log ("Store: " + sku + " consumed");
	}
}

public class AndroidMessage {

	public static AndroidMessage Create (string title, string message) {
		Debug.Log ("Dialog: " + title + ": " + message);
		return new AndroidMessage ();
	}
}

public class AndroidGoogleAnalytics : Singleton<AndroidGoogleAnalytics> {

	public void StartTracking () {
		Debug.Log ("Analytics: tracking started");
	}

	public void SendView (string screenName) {
		Debug.Log ("Analytics: view " + screenName);
	}

	public void SendEvent (string category, string action, string label) {
		Debug.Log ("Analytics: event " + category + " / " + action + " / " + label);
	}

	public void SendTiming (string category, long time) {
		Debug.Log ("Analytics: timing " + category + " " + time);
	}
}

/// <summary>Ads stand-in: once showInterstitial is raised, the next Update shows the interstitial.</summary>
public class AdMobInterstitial : MonoBehaviour {
	[HideInInspector]
	public bool showInterstitial;

	void Update () {
		if (showInterstitial) {
			Debug.Log ("Interstitial ad shows");
			showInterstitial = false;
		}
	}
}
