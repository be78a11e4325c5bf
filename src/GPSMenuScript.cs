/*
 * One script shared by the Never, Not Now and Yes buttons of the Google Play sign-in panel;
 * PressButton branches on the host object's name, stores the choice in PlayerPrefs and hides the
 * panel, and the Yes path also starts a connection and, in MainMenu, opens leaderboards once the
 * player connects.
 */
using UnityEngine;

public class GPSMenuScript : MonoBehaviour {

	public GameObject GPSConnectionMenuPanel;
	GameObject googlePlayServices;

	void Start () {	
		// Only the Yes button looks this object up, so only its branches can use
		// googlePlayServices.
		if (gameObject.name == "8_YesButton") {
			googlePlayServices = GameObject.Find ("GooglePlayServices");
		}
	}

	public void PressButton () {
		if(gameObject.name == "6_NeverButton") {
			PlayerPrefs.SetInt("IsNeverBtnOn", 0);
			CloseGPSMenuPanel();
			
		} else if(gameObject.name == "7_NotNowButton") {
			CloseGPSMenuPanel();

		} else if(gameObject.name == "8_YesButton") {
			PlayerPrefs.SetInt("IsYesBtnOn", 1);
			PlayerPrefs.SetInt("IsNeverBtnOn", 1);
			googlePlayServices.GetComponent<PlayService>().ConnectGPSButton();
			if(Application.loadedLevelName == "MainMenu") {
				Invoke("CreateConnectionListener", 0.7f);	
			}			
			CloseGPSMenuPanel();
		}
	}

	void CloseGPSMenuPanel(){
		NGUITools.SetActive(GPSConnectionMenuPanel, false);
	}

	void CreateConnectionListener(){
		Singleton<GooglePlayConnection>.instance.addEventListener( "player_connected", OnPlayerConnectToGPS );
	}

	void OnPlayerConnectToGPS(){
		googlePlayServices.SendMessage("showLeaderBoardsUI", SendMessageOptions.DontRequireReceiver);
		Singleton<GooglePlayConnection>.instance.removeEventListener( "player_connected", OnPlayerConnectToGPS );
	}

}
