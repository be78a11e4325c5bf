using UnityEngine;

/// <summary>
/// Puts a fresh ball at the shot trigger's spawn point when the next level starts: NextLvl has
/// destroyed every ball, so no ball leaves the shot zone to spawn one.
/// </summary>
public class CreateNewBall : MonoBehaviour {

	public void CreateBall () {
		ShotTriggerController shotTrigger = GameObject.Find ("ShotTrigger").GetComponent<ShotTriggerController> ();
		// The destroyed balls never left the zone, so its flags are cleared before spawning.
		shotTrigger.ballInShotZone = false;
		shotTrigger.ballStayInShotZone = false;
		shotTrigger.SendMessage ("CreateBall");
	}
}
