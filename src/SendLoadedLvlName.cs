/*
 * On scene start, reports a Google Analytics screen view named after the loaded scene; any scene
 * other than these three sends nothing.
 */
using UnityEngine;

public class SendLoadedLvlName : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Application.loadedLevelName == "MainMenu") {
			Singleton<AndroidGoogleAnalytics>.instance.SendView ("Home Screen");
		} else if (Application.loadedLevelName == "Game") {
			Singleton<AndroidGoogleAnalytics>.instance.SendView ("Arcade");
		}else if(Application.loadedLevelName == "SpreeModGame"){
			Singleton<AndroidGoogleAnalytics>.instance.SendView ("SpreeMod");
		}
	}
}
