using UnityEngine;

/// <summary>
/// Shared pause flag; other components read pauseOn, and NextLvl sets it when a result panel opens.
/// </summary>
public class PauseController : MonoBehaviour {

	[HideInInspector]
	public bool pauseOn;
}
