/*
 * Starts analytics tracking in Awake, keeps its object across scenes, and on quit sends the
 * seconds since Start as a timing event.
 */
using UnityEngine;

public class TimeTrackingAnalytics : MonoBehaviour {

	void Awake(){
		print ("****Start Tracking on Awake****");
		Singleton<AndroidGoogleAnalytics>.instance.StartTracking ();
	}
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
		PlayerPrefs.SetFloat ("StartGameTime", Time.time);
		print ("Starting tracking time = " + Time.time);
	}

	void OnApplicationQuit(){
		print ("Tracked time was sent: " + (Time.time - PlayerPrefs.GetFloat("StartGameTime")));
		// Example: a Start at 2.5 s and a quit at 62.9 s give 60.4, sent as 60 because the cast to
		// long truncates.
		float time = Time.time - PlayerPrefs.GetFloat ("StartGameTime");
		Singleton<AndroidGoogleAnalytics>.instance.SendTiming ("PlayGameTime", (long)time);
	}
}
