/*
 * Each frame Update polls startGoalRing, which is set from outside. When it is true, the goal
 * effect runs once and the flag is cleared. In Game, multipl 1 spawns a ring, destroyed after 0.3
 * s, and shakes the camera for 0.16 s; timeForShowing then picks a +2 or +3 popup. In
 * SpreeModGame, multipl 1 gives the ring, the shake and +3, and multipl 0 gives +2.
 */
using UnityEngine;

public class GoalRing : MonoBehaviour {

	private Animator animator;
	/// <summary>
	/// The camera's local position before any shake, restored by StopShakeCamera so the Animator's
	/// offset does not remain.
	/// </summary>
	private Vector3 startCamPos;
	private GameObject goalRingClone;
	private ScoreSistem scSistem;

	[HideInInspector]
	public bool startGoalRing;
	public GameObject goalRing;
	public GameObject mainCam;
	public GameObject centralAnchor;
	public GameObject add2scorePrefab;
	public GameObject add3scorePrefab;

	private TimeCounter timeCounterScript;

	// Use this for initialization
	void Start () {
		scSistem = transform.GetComponent<ScoreSistem>();
		animator = mainCam.GetComponent<Animator>();
		startCamPos = mainCam.transform.localPosition;
		timeCounterScript = gameObject.GetComponent<TimeCounter>();
	}

	void StartGoalRing(){
		if (startGoalRing == true) {

			if (Application.loadedLevelName == "Game") {
				if (scSistem.multipl == 1) {
					goalRingClone = Instantiate (goalRing) as GameObject;
					Invoke ("DestroySprite", 0.3f);
					animator.enabled = true;
					Invoke ("StopShakeCamera", 0.16f);
				}
				// Example: a timeForShowing of 12 adds the +2 popup, while 10 adds the +3 popup.
				if (timeCounterScript.timeForShowing > 10) {
					NGUITools.AddChild (centralAnchor, add2scorePrefab);
				} else if (timeCounterScript.timeForShowing < 11) {
					NGUITools.AddChild (centralAnchor, add3scorePrefab);
				}
			}

			if (Application.loadedLevelName == "SpreeModGame") {
				if (scSistem.multipl == 1) {
					goalRingClone = Instantiate (goalRing) as GameObject;
					NGUITools.AddChild (centralAnchor, add3scorePrefab);
					Invoke ("DestroySprite", 0.3f);
					animator.enabled = true;
					Invoke ("StopShakeCamera", 0.16f);
				} else if(scSistem.multipl == 0) {
					NGUITools.AddChild (centralAnchor, add2scorePrefab);
				}
			}

			startGoalRing = false;
			
		}
	}

	void DestroySprite(){
		Destroy (goalRingClone);
	}

	void StopShakeCamera(){
		animator.enabled = false;
		mainCam.transform.localPosition = startCamPos;
	}
	// Update is called once per frame
	void Update () {
		StartGoalRing();
	}
}
