/*
 * Keeps pauseOn and Time.timeScale together: paused means scale 0, resumed means scale 1.
 */
using UnityEngine;

public class PauseController : MonoBehaviour {

	[HideInInspector]
	public bool pauseOn;

	public void PauseGame () {
		pauseOn = true;
		Time.timeScale = 0;
	}

	public void ContinueGame () {
		pauseOn = false;
		Time.timeScale = 1;
	}
}
