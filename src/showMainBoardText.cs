/*
 * Spawns one board text prefab whenever startInst is set, choosing the first or second by
 * showText1, then clears the flag so each request spawns only once.
 */
using UnityEngine;

public class ShowMainBoardText : MonoBehaviour {

	public GameObject text1prefab;
	public GameObject text2prefab;

	[HideInInspector]
	public bool showText1 = true;
	[HideInInspector]
	public bool startInst = true;

	Vector3 bornPos = new Vector3 (0, 1.35f, 0.908f);

	void Start () {

	}

	void Update () {

		if (startInst) {
			if (showText1) {
				Instantiate (text1prefab, bornPos, Quaternion.identity);
			} 
			else {
				Instantiate (text2prefab, bornPos, Quaternion.identity);
			}
			startInst = false;
		}
	}
}
