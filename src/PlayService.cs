using UnityEngine;

/// <summary>
/// Google Play services on the GooglePlayServices object: connects by GPSconnectBtn's rule and
/// opens the leaderboards.
/// </summary>
public class PlayService : GPSconnectBtn {

	public void ConnectGPSButton () {
		ConnectGPS ();
	}

	public void showLeaderBoardsUI () {
		GooglePlayManager.instance.showLeaderBoardsUI ();
	}
}
