/*
 * Watches a tutorial hand's position tween and destroys the hand 1.5 seconds after it reaches the
 * tween's end position.
 */
using UnityEngine;

public class HandMoveTutor : MonoBehaviour {

	Vector3 curPos;
	TweenPosition tp;
	bool startAvailable = true;

	void DestroyHand () {
		NGUITools.Destroy (this.gameObject);
	}

	void Start () {
		tp = this.gameObject.GetComponent<TweenPosition>();
	}

	void Update () {
		curPos = this.gameObject.transform.localPosition;
		
		// The startAvailable flag makes the destroy get scheduled only once.
		if ((curPos == tp.to) && (startAvailable)) {
			print ("DESTROY");
			Invoke ("DestroyHand", 1.5f);
			startAvailable = false;
		}


	}
}
