/*
 * Each time fixed time passes the next deadline (first at 5 seconds, then every 5 seconds), spawns
 * a hand prefab under the panel at its tween's start position, tilted 13.49 degrees.
 */
using UnityEngine;

public class HandMoveTutorController : MonoBehaviour {

	public GameObject handPrefab;
	public GameObject handPanel;

	float delay = 5f;
	float nextIterationTime = 5f;

	void Start () {


	}

	void FixedUpdate () {

		if (Time.fixedTime > nextIterationTime) {
			GameObject hand = NGUITools.AddChild (handPanel, handPrefab);
			TweenPosition tp = hand.GetComponent<TweenPosition>();
			hand.transform.localPosition = tp.from;
			hand.transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 13.49f));

			nextIterationTime = Time.fixedTime + delay;
		}
	}
}
