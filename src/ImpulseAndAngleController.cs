using UnityEngine;

/// <summary>
/// Throws the ball that a press began on: on release, the swipe's height gives the strength and
/// its sideways offset the angle.
/// </summary>
public class ImpulseAndAngleController : MonoBehaviour {

	[HideInInspector]
	public bool isItBall;
	[HideInInspector]
	public Vector3 posFingerUp;
	public float impulseK = 250f;
	private Vector3 posFingerDown;
	private Rigidbody ballRigidbody;

	// The finger's world point at depth 4.5, as Slider computes it.
	Vector3 FingerPos () {
		Vector3 mousePos = Input.mousePosition;
		return Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, 4.5f));
	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			isItBall = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject.tag == "Ball";
			if (isItBall) {
				ballRigidbody = hit.collider.rigidbody;
			}
			posFingerDown = FingerPos();
		}

		if (Input.GetMouseButton(0)) {
			posFingerUp = FingerPos();
		}

		if (Input.GetMouseButtonUp(0) && isItBall) {
			float height = posFingerUp.y - posFingerDown.y;
			float angle = Mathf.Atan2(posFingerUp.x - posFingerDown.x, height);
			ballRigidbody.AddForce(new Vector3(Mathf.Sin(angle), 1f, Mathf.Cos(angle)) * (height * impulseK));
			isItBall = false;
		}
	}
}
