using UnityEngine;

/// <summary>
/// Keeps the ring's starting place; Reset puts the ring back there and Stop halts its tween.
/// </summary>
public class MoveRing : MonoBehaviour {

	public GameObject ring;
	[HideInInspector]
	public bool setNewPoses;
	private Vector3 startPos;

	void Start () {
		startPos = ring.transform.localPosition;
	}

	public void Reset () {
		ring.transform.localPosition = startPos;
	}

	public void Stop () {
		ring.GetComponent<TweenPosition>().enabled = false;
	}
}
