/*
 * Opens the Google Play leaderboard, connecting first if needed, and on start reconnects when a
 * saved flag says the player opted in. The leaderboard call goes by SendMessage to a
 * GooglePlayServices object found by name.
 */
using UnityEngine;

public class LeaderBoardButton : MonoBehaviour {

	private GameObject googlePlayServices;
	public GameObject GPSConnectionMenu;

	private bool isNeverBtnOn;
	private bool isYesBtnOn;

	private void GetVarsFromPlayerPrefs () {
		// Any stored value other than 0 or 1 leaves the field at its default of false.
		if ((!PlayerPrefs.HasKey ("IsNeverBtnOn"))||(PlayerPrefs.GetInt ("IsNeverBtnOn") == 0)) {
			isNeverBtnOn = false;
		} else if (PlayerPrefs.GetInt ("IsNeverBtnOn") == 1) {
			isNeverBtnOn = true;
		}

		if ((!PlayerPrefs.HasKey ("IsYesBtnOn"))||(PlayerPrefs.GetInt ("IsYesBtnOn") == 0)) {
			isYesBtnOn = false;
		} else if (PlayerPrefs.GetInt ("IsYesBtnOn") == 1) {
			isYesBtnOn = true;
		}
	}

	void Start () {
		googlePlayServices = GameObject.Find ("GooglePlayServices");

		GetVarsFromPlayerPrefs ();

		if (isYesBtnOn) {
			googlePlayServices.GetComponent<PlayService>().ConnectGPSButton();
		}
	}
	
	public void ShowLeaderboard () {

		if (GameObject.Find("GooglePlayConnection")){

			if (GooglePlayConnection.state == GPConnectionState.STATE_DISCONNECTED) {

				GooglePlayConnection.instance.connect();
				// The leaderboard opens from the player_connected callback instead of here, since
				// the connection finishes later.
				CreateConnectionListener ();

			}else if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {

				googlePlayServices.SendMessage("showLeaderBoardsUI", SendMessageOptions.DontRequireReceiver);

			}

		} else {
			
			// With no GooglePlayConnection object in the scene, the connection menu is shown
			// instead.
			NGUITools.SetActive(GPSConnectionMenu, true);
		}
	}

	private void CreateConnectionListener () {

		GooglePlayConnection.instance.addEventListener ("player_connected", OnPlayerConnectToGPS);
	}

	private void OnPlayerConnectToGPS () {

		googlePlayServices.SendMessage("showLeaderBoardsUI", SendMessageOptions.DontRequireReceiver);
		
	}
}
