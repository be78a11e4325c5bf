/*
 * Starts a Google Play connection only when the current state is disconnected.
 */
using UnityEngine;

public class GPSconnectBtn : MonoBehaviour {

	public void ConnectGPS () {
		if (GooglePlayConnection.state == GPConnectionState.STATE_DISCONNECTED) {
			//Connect
			GooglePlayConnection.instance.connect();
		}
	}
}
