/*
 * Loops a staggered animation over five dots. Each dot's UIPlayTween plays forward in turn, 0.2
 * seconds apart, and every 1.5 seconds all five are played in reverse and the forward sequence
 * starts again. Start runs the first pass. Update calls ShowDots every frame, but ShowDots
 * restarts the pass only once Time.time passes nextIteration.
 */
using UnityEngine;

public class AnalyticsLoader : MonoBehaviour {

	public GameObject dot1;
	private UIPlayTween ptD1;
	public GameObject dot2;
	private UIPlayTween ptD2;
	public GameObject dot3;
	private UIPlayTween ptD3;
	public GameObject dot4;
	private UIPlayTween ptD4;
	public GameObject dot5;
	private UIPlayTween ptD5;
	private float delay = 1.5f;
	private float nextIteration = 1.5f;

	void Awake () {
	}

	// Use this for initialization
	void Start () {
		ptD1 = dot1.GetComponent<UIPlayTween>();
		InvokeUIPlayTweenD1();

		ptD2 = dot2.GetComponent<UIPlayTween>();
		// Invoke finds the method by its string name, so renaming InvokeUIPlayTweenD2 to D5 stops
		// these calls without a compile error.
		Invoke("InvokeUIPlayTweenD2", 0.2f);

		ptD3 = dot3.GetComponent<UIPlayTween>();
		Invoke("InvokeUIPlayTweenD3", 0.4f);

		ptD4 = dot4.GetComponent<UIPlayTween>();
		Invoke("InvokeUIPlayTweenD4", 0.6f);

		ptD5 = dot5.GetComponent<UIPlayTween>();
		Invoke("InvokeUIPlayTweenD5", 0.8f);
	}

	void ShowDots(){
		// The first repeat comes after 1.5 seconds: dot1 restarts at once and dot5 0.8 seconds
		// later, then the next pass is due at Time.time plus 1.5.
		if(Time.time > nextIteration){
			dot1.GetComponent<TweenScale>().duration = 0.0001f;
			ptD1.Play(false);
			dot1.GetComponent<TweenScale>().duration = 0.2f;

			InvokeUIPlayTweenD1();

			dot2.GetComponent<TweenScale>().duration = 0.0001f;
			ptD2.Play(false);
			dot2.GetComponent<TweenScale>().duration = 0.2f;

			Invoke("InvokeUIPlayTweenD2", 0.2f);

			dot3.GetComponent<TweenScale>().duration = 0.0001f;
			ptD3.Play(false);
			dot3.GetComponent<TweenScale>().duration = 0.2f;

			Invoke("InvokeUIPlayTweenD3", 0.4f);

			dot4.GetComponent<TweenScale>().duration = 0.0001f;
			ptD4.Play(false);
			dot4.GetComponent<TweenScale>().duration = 0.2f;

			Invoke("InvokeUIPlayTweenD4", 0.6f);
			
			dot5.GetComponent<TweenScale>().duration = 0.0001f;
			ptD5.Play(false);
			dot5.GetComponent<TweenScale>().duration = 0.2f;

			Invoke("InvokeUIPlayTweenD5", 0.8f);
			
			nextIteration = Time.time+delay;
		}
	}

	void InvokeUIPlayTweenD1(){
		ptD1.Play(true);
	}
	void InvokeUIPlayTweenD2(){
		ptD2.Play(true);
	}
	void InvokeUIPlayTweenD3(){
		ptD3.Play(true);
	}
	void InvokeUIPlayTweenD4(){
		ptD4.Play(true);
	}
	void InvokeUIPlayTweenD5(){
		ptD5.Play(true);
	}

	// Update is called once per frame
	void Update () {
		ShowDots();
	}
}
