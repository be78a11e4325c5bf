using UnityEngine;

/// <summary>
/// Set by ShotTriggerController while this ball is inside the shot zone.
/// </summary>
public class IsBallInShotTrigger : MonoBehaviour {

	[HideInInspector]
	public bool ballInShotZone;
}
