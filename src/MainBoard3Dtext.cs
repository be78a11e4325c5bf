/*
 * Drives one 3D text on the main board: it tweens up from the bottom, blinks, tweens up to the top
 * position, then destroys itself and asks ShowMainBoardText to spawn the other text. Which text it
 * shows depends on the clone's object name. While alive it refreshes its text every half second
 * from the current level and the score delta.
 */
using UnityEngine;

public class MainBoard3Dtext : MonoBehaviour {

	MeshRenderer mr;
	TextMesh tm;
	TweenPosition tp;
	UIPlayTween pt;
	bool stage2 = false;

	Vector3 bottomPos = new Vector3 (0, 1.35f, 0.908f);
	Vector3 topPos = new Vector3 (0, 1.648f, 0.908f);
	Vector3 centerPos1 = new Vector3 (0, 1.5f, 0.908f);
	Vector3 centerPos2 = new Vector3(0, 1.49f, 0.908f);

	ShowMainBoardText showMainBoardText;

	LevelsController levelsController;
	NextLvl nextLevel;

	float delay = 0.5f;
	float deltaTime;

	void Start () {
		mr = this.gameObject.GetComponent<MeshRenderer> ();
		tm = this.gameObject.GetComponent<TextMesh> ();
		pt = this.gameObject.GetComponent<UIPlayTween> ();
		tp = this.gameObject.GetComponent<TweenPosition> ();

		showMainBoardText = GameObject.Find("GameController").GetComponent<ShowMainBoardText>();


		tp.from = bottomPos;

		levelsController = GameObject.Find("GameController").GetComponent<LevelsController>();
		nextLevel = GameObject.Find("GameController").GetComponent<NextLvl>();

		int curLvl = levelsController.currentLevel;
		int delta = nextLevel.deltaScore;
		// The target is 15 points per level plus the delta; level 3 with a delta of 5 gives 50.
		int dataTo = curLvl * 15 + delta;

		if (this.gameObject.name == "MainBoard3Dtext1(Clone)") {
			tp.to = centerPos1;
			tm.text = curLvl.ToString() + " level";
		} else if (this.gameObject.name == "MainBoard3Dtext2(Clone)") {
			tp.to = centerPos2;
			tm.text = "Target: " + dataTo.ToString();
		}
		pt.Play (true);

		// Four hide and show pairs make the mesh blink, then stage 2 begins at 11 seconds.
		Invoke ("MRdisabled", 4f);
		Invoke ("MRenabled", 4.5f);
		Invoke ("MRdisabled", 5f);
		Invoke ("MRenabled", 5.5f);
		Invoke ("MRdisabled", 7.5f);
		Invoke ("MRenabled", 8f);
		Invoke ("MRdisabled", 8.5f);
		Invoke ("MRenabled", 9f);
		Invoke ("StartStage2", 11f);
	}

	void RefreshData(){
		// Refreshes at most once per delay; deltaTime starts at 0, so the first call refreshes at
		// once.
		if (Time.time > deltaTime) {
			int curLvl = levelsController.currentLevel;
			int delta = nextLevel.deltaScore;
			int dataTo = curLvl * 15 + delta;
			if (this.gameObject.name == "MainBoard3Dtext1(Clone)") {
				tm.text = curLvl.ToString() + " level";
			} else if (this.gameObject.name == "MainBoard3Dtext2(Clone)") {
				tm.text = "Target: " + dataTo.ToString();
			}
			deltaTime = Time.time + delay;
		}
	}

	void MRenabled(){
		mr.enabled = true;
	}

	void MRdisabled(){
		mr.enabled = false;
	}

	void StartStage2(){
		stage2 = true;
	}

	void Update () {
	
		if (stage2) {
			tp.from = topPos;
			if (this.gameObject.name == "MainBoard3Dtext1(Clone)") {
				tp.to = centerPos1;
			} else if (this.gameObject.name == "MainBoard3Dtext2(Clone)") {
				tp.to = centerPos2;
			}
			// Playing in reverse moves the text from its center position back toward the from
			// value, now topPos.
			pt.Play (false);
			stage2 = false;
		} else if(this.transform.position == topPos){
			showMainBoardText.showText1 = !showMainBoardText.showText1;
			showMainBoardText.startInst = true;
			Destroy (this.gameObject);
		}

		RefreshData ();
	}
}
