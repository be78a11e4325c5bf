/*
 * Holds the current level number, starting at 1, for other scripts to read.
 */
using UnityEngine;

public class LevelsController : MonoBehaviour {

	[HideInInspector]
	public int currentLevel = 1;
}
