/*
 * Button handlers that each send one Google Analytics event, with category "Home Screen events",
 * action "Button press" and a label naming the button.
 */
using UnityEngine;

public class SendButtonsEvents : MonoBehaviour {
	
	public void NoInAppBtnPressed(){
		Singleton<AndroidGoogleAnalytics>.instance.SendEvent ("Home Screen events", "Button press", "No Ads");
	}

	public void LeaderboardBtnPressed(){
		Singleton<AndroidGoogleAnalytics>.instance.SendEvent ("Home Screen events", "Button press", "Leaderboard");
	}

	public void RateGameBtnPressed(){
		Singleton<AndroidGoogleAnalytics>.instance.SendEvent ("Home Screen events", "Button press", "Rate");
	}

	public void MoreBtnPressed(){
		Singleton<AndroidGoogleAnalytics>.instance.SendEvent ("Home Screen events", "Button press", "More");
	}
}
