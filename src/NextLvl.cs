/*
 * Ends each level when its countdown reaches zero and shows the result for two scenes: "Game",
 * with five fixed score targets, and "SpreeModGame", with twelve levels whose targets grow with
 * deltaScore. Update queues StopGame every frame, and StopGame acts only when
 * timeCounter.timeForShowing is 0 and startStopGame is true; it then clears startStopGame so a
 * level end is handled once, and NextLevel re-arms it. Each outcome opens a panel, destroys every
 * Ball-tagged object, plays sounds, updates best score and level in PlayerPrefs, sends new bests
 * to a Google Play leaderboard when connected, and freezes time one second later. PlayAgain and
 * GoToMainMenu reset the time scale before loading a scene.
 */
using UnityEngine;

public class NextLvl : MonoBehaviour {
	
	private TimeCounter timeCounter;
	public GameObject nextLvlPanel;
	public GameObject pauseBtnGO;
	public GameObject forceScalePanel;
	private PauseController pauseController;
	private LevelsController levelsController;
	//Score
	public GameObject youScoreGO;
	private UILabel youScoreLbl;
	public GameObject highScoreGO;
	private UILabel highScoreLbl;
	public GameObject ratioGO;
	private UILabel ratioLbl;
	public GameObject nextLvlTextGOLatin;
	private string gameOverText;
	private UILabel nextLvlTextLbl;
	private ScoreSistem scoreSistem;
	private Statistic statistic;
	
	/// <summary>
	/// Score offset. In SpreeModGame it is added to every level target, and StopGame raises it on
	/// level completion and by twice the level number on game over.
	/// </summary>
	[HideInInspector]
	public int deltaScore;
	
	//Btns
	public GameObject nextLvlBtn;
	public GameObject playAgainBtn;
	
	//Sounds
	public AudioClip avations;
	public AudioClip foo;
	public AudioClip horn;
	public AudioClip automatGameOver;
	
	//MainCamera
	public GameObject mainCamera;
	
	//MoveRing
	private MoveRing moveRing;
	
	
	
	/// <summary>
	/// Interval, in fixed-time seconds, between refreshes of the 3D level text in FixedUpdate.
	/// </summary>
	private float delay = 2.0f;
	
	
	/// <summary>
	/// Set true when a level is completed in either mode; nothing in this class sets it back to
	/// false.
	/// </summary>
	[HideInInspector]
	public bool startExtraTimeCalc;
	public float hornTime = 1.5f;

	public GameObject nextTargetLatin;
	private UILabel lblNextTarget;
	private string nextTargetText;
	
	//Current Target
	[HideInInspector]
	public int nextTargetTextPublic;
	
	//AdMod
	public GameObject adMobInterstitial;
	private AdMobInterstitial adMobInterstitialScript;
	public GameObject adMobInterstitialPrefab;

	
	//GUI custom part
	public GameObject guiController;
	private GameLocalization gameLicalization;
	
	//YouWin
	public GameObject youWinPanel;
	public UILabel yourScoreLabel;

	//Level3D
	public GameObject lvl3Dtext;
	private TextMesh lvl3DtextMesh;
	
	//GPGServieces Init
	public GameObject GPSConnectionMenuPanel;
	
	bool startUpdateBanner=false;
	/// <summary>
	/// Gate for StopGame: StopGame clears it after handling a timer end and NextLevel sets it
	/// again.
	/// </summary>
	[HideInInspector]
	public bool startStopGame=true;
	
	

	/// <summary>
	/// Only raises the flag on the AdMobInterstitial component; showing the ad is left to that
	/// component.
	/// </summary>
	private void ShowInterstitial(){
		adMobInterstitialScript.showInterstitial = true;
	}
	
	/// <summary>
	/// Freezes scaled time. It is called through Invoke one second after a result panel opens and
	/// undone by NextLevel, PlayAgain or GoToMainMenu.
	/// </summary>
	private void StopTimeScale(){
		Time.timeScale = 0;
	}

	// Use this for initialization
	private void Start () {
		
		gameLicalization = guiController.GetComponent<GameLocalization>();
		
		timeCounter = transform.GetComponent<TimeCounter>();
		pauseController = transform.GetComponent<PauseController>();
		levelsController = transform.GetComponent<LevelsController>();
		scoreSistem = transform.GetComponent<ScoreSistem>();
		statistic = transform.GetComponent<Statistic>();
		moveRing = transform.GetComponent<MoveRing>();
		
		youScoreLbl = youScoreGO.GetComponent<UILabel>();
		highScoreLbl = highScoreGO.GetComponent<UILabel>();
		ratioLbl = ratioGO.GetComponent<UILabel>();
		nextLvlTextLbl = nextLvlTextGOLatin.GetComponent<UILabel>();
		
		lblNextTarget = nextTargetLatin.GetComponent<UILabel>();
		nextTargetText = "NEXT TARGET: ";
		
		gameOverText = "GAME OVER";
		
		
		adMobInterstitialScript = adMobInterstitial.GetComponent<AdMobInterstitial>();
		
		lvl3DtextMesh = lvl3Dtext.GetComponent<TextMesh>();
		// FixedUpdate keeps this text in step with the level afterwards, refreshing it every two
		// seconds.
		lvl3DtextMesh.text = levelsController.currentLevel.ToString();
		
		// First-level target per scene: 30 in Game, and 50 (1 × 50 with no offset) in
		// SpreeModGame. Any other scene name leaves it at 0.
		if(Application.loadedLevelName == "Game"){
			nextTargetTextPublic = 30;
		}
		else if(Application.loadedLevelName == "SpreeModGame"){
			nextTargetTextPublic = 50;
		}
		
	}
	
	/// <summary>
	/// Fills the result panel with the current score, the stored best for the scene's mode ("0" if
	/// none) and the hit ratio. StopGame calls it before updating PlayerPrefs, so the best shown is
	/// the value from before this run.
	/// </summary>
	private void PrintResult(){
		 
		youScoreLbl.text = scoreSistem.curScore.ToString();
			
		if(Application.loadedLevelName == "Game"){
			if(PlayerPrefs.HasKey("HighScore")){
				highScoreLbl.text = PlayerPrefs.GetInt("HighScore").ToString();
			}
			else{
				highScoreLbl.text = "0";
			}
		}
		else if(Application.loadedLevelName == "SpreeModGame"){
			if(PlayerPrefs.HasKey("HighScoreSpreeMode")){
				highScoreLbl.text = PlayerPrefs.GetInt("HighScoreSpreeMode").ToString();
			}
			else{
				highScoreLbl.text = "0";
			}
		}
		float numer = statistic.successShootsInCurGame;
		float denom = statistic.totalShootsInCurGame;
		// With no shots the ratio becomes 0 of 1, shown as "0%", rather than the float 0/0, which
		// is NaN.
		if(denom==0){
			denom = 1;
		}
		float percent = (numer/denom)*100;
		// Floored, not rounded: 7 hits from 9 shots is 77.8, shown as "77%".
		ratioLbl.text = Mathf.FloorToInt(percent).ToString()+"%";
	}
	
	/// <summary>
	/// Picks one outcome for the ended level from the current level and score and applies it. It
	/// runs only through the Invoke calls in Update, so it does nothing in the first 10 seconds of
	/// the scene and after that runs about once per frame.
	/// </summary>
	private void StopGame(){
		if (Application.loadedLevelName == "Game"){
			// timeForShowing is read when the call runs, not when it was queued, so a level end is
			// caught by the first queued call that fires after the timer reaches 0.
			if(timeCounter.timeForShowing==0 && startStopGame){
				//if GAME OVER
				if((levelsController.currentLevel==1 && scoreSistem.curScore>=30) || 
					(levelsController.currentLevel==2 && scoreSistem.curScore>=80) || 
					(levelsController.currentLevel==3 && scoreSistem.curScore>=140) || 
					(levelsController.currentLevel==4 && scoreSistem.curScore>=210) || 
					(levelsController.currentLevel==5 && scoreSistem.curScore>=300)){
						
					// Levels 1 to 4 with their target met (30, 80, 140, 210) and a score under 300
					// open the next-level screen. For example, level 2 with 95 points passes 80
					// and gets 140 as the next target.
					if(scoreSistem.curScore<300 && levelsController.currentLevel<5){
						timeCounter.startLvlTimeCount = false;
						
						NGUITools.SetActive(nextLvlPanel, true);
						
						// Completed layout: the next-target label is visible and the title is at
						// normal scale. The game-over layouts hide that label and enlarge and
						// lower the title.
						nextTargetLatin.SetActive(true);
						nextLvlTextGOLatin.transform.localScale = new Vector3(1, 1, 1);
						nextLvlTextGOLatin.transform.localPosition = new Vector3(0,201.13f,0);
						
						
						// Sets the flag only. Time freezes through the StopTimeScale invoke one
						// second later, not at once as in PauseController.PauseGame.
						pauseController.pauseOn=true;
						nextLvlTextLbl.text = "LEVEL " + levelsController.currentLevel.ToString() + "/5 COMPLETED";
						nextLvlTextLbl.color = new Color(37/255f,170/255f,1,1);
			
						NGUITools.SetActive(pauseBtnGO, false);
						NGUITools.SetActive(forceScalePanel, false);
						
						NGUITools.SetActive(nextLvlBtn, true);
						NGUITools.SetActive(playAgainBtn, false);
						
						PrintResult();
						
						Invoke("StopTimeScale", 1f);
						// Every object tagged Ball is destroyed; NextLevel creates a fresh one
						// through CreateNewBall.
						GameObject[] ballsArr = GameObject.FindGameObjectsWithTag("Ball");
						foreach (GameObject ball in ballsArr){
							Destroy(ball);	
						}
						
						deltaScore+=10;
						
						
						
						// PlayOneShot lets the three clips overlap on the same AudioSource.
						audio.PlayOneShot(horn);
						audio.PlayOneShot(automatGameOver);
						audio.PlayOneShot(avations);
						
						// The next target follows the current level: 1 gives 80, 2 gives 140, 3
						// gives 210 and 4 gives 300. It is shown on the panel and kept in
						// nextTargetTextPublic.
						int target = 0;	//target for next lvl
						if(levelsController.currentLevel==1){
							target=80;
						}
						else if(levelsController.currentLevel==2){
							target=140;
						}
						else if(levelsController.currentLevel==3){
							target=210;
							
							if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GameObject controller = GameObject.Find("_Controller");
							}
							
						}
						else if(levelsController.currentLevel==4){
							target=300;
							
							if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GameObject controller = GameObject.Find("_Controller");
							}
							
						}
						lblNextTarget.text = nextTargetText + target.ToString();
						nextTargetTextPublic = target;
						
						startExtraTimeCalc = true;
						
						moveRing.Reset();
						moveRing.Stop();
						moveRing.setNewPoses = false;
						
					}
					// Any score of 300 or more wins at whatever level, since this branch already
					// requires a met target. For example, level 3 with 310 points comes here, not
					// to the next-level screen.
					if (scoreSistem.curScore>299){
						timeCounter.startLvlTimeCount = false;
						Invoke("StopTimeScale", 1f);
						GameObject[] ballsArr = GameObject.FindGameObjectsWithTag("Ball");
						foreach (GameObject ball in ballsArr){
							Destroy(ball);	
						}
						
						NGUITools.SetActive(youWinPanel, true);
						yourScoreLabel.text = scoreSistem.curScore.ToString();

						
						// The best score is written only when absent or beaten. It is sent to the
						// arcade leaderboard only in that case, and only while Google Play is
						// connected.
						if(PlayerPrefs.HasKey("HighScore")){
							if(scoreSistem.curScore > PlayerPrefs.GetInt("HighScore")){
								PlayerPrefs.SetInt("HighScore", scoreSistem.curScore);
								
								if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
									GooglePlayManager.instance.submitScore("leaderboard_high_score_arcade_mode", scoreSistem.curScore);
								}
								
							}
						}
						else{
							PlayerPrefs.SetInt("HighScore", scoreSistem.curScore);
							
							if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GooglePlayManager.instance.submitScore("leaderboard_high_score_arcade_mode", scoreSistem.curScore);
							}
							
						}

						// A win stores the current level itself as the highest reached, and only
						// raises an existing stored value.
						if(PlayerPrefs.HasKey("MaxLevel")){
							if(levelsController.currentLevel > PlayerPrefs.GetInt("MaxLevel")){
								PlayerPrefs.SetInt("MaxLevel", levelsController.currentLevel);
							}
						}
						else{
							PlayerPrefs.SetInt("MaxLevel", levelsController.currentLevel);
						}
											
						audio.PlayOneShot(horn);
						audio.PlayOneShot(automatGameOver);
						audio.PlayOneShot(avations);
						
					}
				}
				else if((levelsController.currentLevel==1 && scoreSistem.curScore<30) || 
						(levelsController.currentLevel==2 && scoreSistem.curScore<80) ||
						(levelsController.currentLevel==3 && scoreSistem.curScore<140) ||
						(levelsController.currentLevel==4 && scoreSistem.curScore<210)){
					
					// Game over for levels 1 to 4 below target. Level 5 below 300 is handled by
					// the separate check after this chain, so at most one outcome runs per call.
					ShowInterstitial();
					// Statistics are written only on game over, not on level completion or a win.
					statistic.WriteStatisticResults();
					
					timeCounter.startLvlTimeCount = false;
					
					NGUITools.SetActive(nextLvlPanel, true);
					
					pauseController.pauseOn=true;
					nextTargetLatin.SetActive(false);
					nextLvlTextGOLatin.transform.localScale = new Vector3(1.2f, 1.25f, 1);
					nextLvlTextGOLatin.transform.localPosition = new Vector3(0,157.28f,0);
					nextLvlTextLbl.text = gameOverText;
					nextLvlTextLbl.color = new Color(1, 0, 0,1);
					
					NGUITools.SetActive(pauseBtnGO, false);
					NGUITools.SetActive(forceScalePanel, false);
					
					NGUITools.SetActive(nextLvlBtn, false);
					NGUITools.SetActive(playAgainBtn, true);
					
					PrintResult();
					
					Invoke("StopTimeScale", 1f);
					GameObject[] ballsArr = GameObject.FindGameObjectsWithTag("Ball");
					foreach (GameObject ball in ballsArr){
						Destroy(ball);	
					}
					// Game over adds twice the level number, for example 6 at level 3.
					deltaScore+=2*levelsController.currentLevel;
					
					audio.PlayOneShot(horn);
					audio.PlayOneShot(automatGameOver);
					audio.PlayOneShot(foo);
					
					if(PlayerPrefs.HasKey("HighScore")){
						if(scoreSistem.curScore > PlayerPrefs.GetInt("HighScore")){
							PlayerPrefs.SetInt("HighScore", scoreSistem.curScore);
							
							if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GooglePlayManager.instance.submitScore("leaderboard_high_score_arcade_mode", scoreSistem.curScore);
							}
							
						}
					}
					else{
						PlayerPrefs.SetInt("HighScore", scoreSistem.curScore);
						
						if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GooglePlayManager.instance.submitScore("leaderboard_high_score_arcade_mode", scoreSistem.curScore);
							}
							
					}
				
					// On failure the level reached is one less than the current level; a stored
					// value is only raised.
					if(PlayerPrefs.HasKey("MaxLevel")){
						if((levelsController.currentLevel-1)>PlayerPrefs.GetInt("MaxLevel")){
							PlayerPrefs.SetInt("MaxLevel", (levelsController.currentLevel-1));
						}
					}
					else{
						PlayerPrefs.SetInt("MaxLevel", (levelsController.currentLevel-1));
					}

					//Google Play Services
					if(!PlayerPrefs.HasKey("IsNeverBtnOn")){
						NGUITools.SetActive(GPSConnectionMenuPanel, true);
					}

					
				}
				// Level 5 ends only in a win at 300 or more or in this game over; the chain above
				// has no level 5 failure case.
				if(levelsController.currentLevel==5 && scoreSistem.curScore<300){
					
					ShowInterstitial();
					statistic.WriteStatisticResults();
					
					timeCounter.startLvlTimeCount = false;
					
					NGUITools.SetActive(nextLvlPanel, true);
					
					pauseController.pauseOn=true;
					nextTargetLatin.SetActive(false);
					nextLvlTextGOLatin.transform.localScale = new Vector3(1.2f, 1.25f, 1);
					nextLvlTextGOLatin.transform.localPosition = new Vector3(0,157.28f,0);
					nextLvlTextLbl.text = gameOverText;
					nextLvlTextLbl.color = new Color(1, 0, 0,1);
					
					NGUITools.SetActive(pauseBtnGO, false);
					NGUITools.SetActive(forceScalePanel, false);
					
					NGUITools.SetActive(nextLvlBtn, false);
					NGUITools.SetActive(playAgainBtn, true);
					
					PrintResult();
					
					Invoke("StopTimeScale", 1f);
					GameObject[] ballsArr = GameObject.FindGameObjectsWithTag("Ball");
					foreach (GameObject ball in ballsArr){
						Destroy(ball);	
					}
					deltaScore+=2*levelsController.currentLevel;
					
					audio.PlayOneShot(horn);
					audio.PlayOneShot(automatGameOver);
					audio.PlayOneShot(foo);
					
					if(PlayerPrefs.HasKey("HighScore")){
						if(scoreSistem.curScore > PlayerPrefs.GetInt("HighScore")){
							PlayerPrefs.SetInt("HighScore", scoreSistem.curScore);
							
							if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GooglePlayManager.instance.submitScore("leaderboard_high_score_arcade_mode", scoreSistem.curScore);
							}
							
						}
					}
					else{
						PlayerPrefs.SetInt("HighScore", scoreSistem.curScore);
						
						if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GooglePlayManager.instance.submitScore("leaderboard_high_score_arcade_mode", scoreSistem.curScore);
							}
							
					}
				
					if(PlayerPrefs.HasKey("MaxLevel")){
						if((levelsController.currentLevel-1)>PlayerPrefs.GetInt("MaxLevel")){
							PlayerPrefs.SetInt("MaxLevel", (levelsController.currentLevel-1));
						}
					}
					else{
						PlayerPrefs.SetInt("MaxLevel", (levelsController.currentLevel-1));
					}

					//Google Play Services
					if(!PlayerPrefs.HasKey("IsNeverBtnOn")){
						NGUITools.SetActive(GPSConnectionMenuPanel, true);
					}

				}

				// Cleared even when no branch matched, so the ended level is not handled again
				// until NextLevel sets it back.
				startStopGame=false;
			}
		}
		else if(Application.loadedLevelName == "SpreeModGame"){
			
			if(timeCounter.timeForShowing==0 && startStopGame){
				//if GAME OVER
				if(scoreSistem.curScore>=((levelsController.currentLevel)*50 + deltaScore)){
					
					// Levels 1 to 11 below 950 continue; a score of 950 or more wins at any level
					// through the check below.
					if(scoreSistem.curScore<950 && levelsController.currentLevel<12){
						timeCounter.startLvlTimeCount = false;
						
						NGUITools.SetActive(nextLvlPanel, true);

						nextTargetLatin.SetActive(true);
						nextLvlTextGOLatin.transform.localScale = new Vector3(1, 1, 1);
						nextLvlTextGOLatin.transform.localPosition = new Vector3(0,201.13f,0);
						
						pauseController.pauseOn=true;
						nextLvlTextLbl.text = "LEVEL " + levelsController.currentLevel.ToString() + "/12 COMPLETED";
						nextLvlTextLbl.color = new Color(37/255f,170/255f,1,1);
			
						NGUITools.SetActive(pauseBtnGO, false);
						NGUITools.SetActive(forceScalePanel, false);
						
						NGUITools.SetActive(nextLvlBtn, true);
					    NGUITools.SetActive(playAgainBtn, false);
						
						PrintResult();
						
						Invoke("StopTimeScale", 1f);
						GameObject[] ballsArr = GameObject.FindGameObjectsWithTag("Ball");
						foreach (GameObject ball in ballsArr){
							Destroy(ball);	
						}
						
						// The offset grows by 5 × level up to level 10, then by 75 at level 11. In
						// a run with no game over this gives 275 after level 10 and 350 after
						// level 11, so the level 12 target is 12 × 50 + 350 = 950, the winning
						// score.
						if(levelsController.currentLevel<11){
							deltaScore+=(5*levelsController.currentLevel);
						}
						else if(levelsController.currentLevel == 11){
							deltaScore+=75;
						}
						
						audio.PlayOneShot(horn);
						audio.PlayOneShot(automatGameOver);
						audio.PlayOneShot(avations);

						// Computed after deltaScore grows, so it already includes this level's
						// increase. For example, finishing level 2 with deltaScore 15 gives 3 × 50
						// + 15 = 165.
						int target = (levelsController.currentLevel+1)*50 + deltaScore;	//target for next lvl
						lblNextTarget.text = nextTargetText + target.ToString();
						nextTargetTextPublic = target;
						
						startExtraTimeCalc = true;
						moveRing.Reset();
						moveRing.Stop();
						moveRing.setNewPoses = false;
						
						
						// Completing an odd level (1, 3, 5, ...) triggers an interstitial; even
						// levels do not.
						if(levelsController.currentLevel%2==1){
							ShowInterstitial();
						}
						
						if(levelsController.currentLevel == 1){
							if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GameObject controller = GameObject.Find("_Controller");
								// DontRequireReceiver keeps SendMessage from logging an error when
								// no component on _Controller handles revealAchievement5.
								controller.SendMessage("revealAchievement5", SendMessageOptions.DontRequireReceiver);
							}
						}
						
					}
					// A score of 950 or more wins. This sits inside the target-met branch, so the
					// level target is met too.
					if (scoreSistem.curScore>949){
						timeCounter.startLvlTimeCount = false;
						Invoke("StopTimeScale", 1f);
						GameObject[] ballsArr = GameObject.FindGameObjectsWithTag("Ball");
						foreach (GameObject ball in ballsArr){
							Destroy(ball);	
						}
						
						NGUITools.SetActive(youWinPanel, true);
						yourScoreLabel.text = scoreSistem.curScore.ToString();
						
						
						// Same best-score rule as in Game mode, using the spree keys and the spree
						// leaderboard.
						if(PlayerPrefs.HasKey("HighScoreSpreeMode")){
							if(scoreSistem.curScore > PlayerPrefs.GetInt("HighScoreSpreeMode")){
								PlayerPrefs.SetInt("HighScoreSpreeMode", scoreSistem.curScore);
								
								if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
									GooglePlayManager.instance.submitScore("leaderboard_high_score_spree_mode", scoreSistem.curScore);
								}
							}
						}
						else{
							PlayerPrefs.SetInt("HighScoreSpreeMode", scoreSistem.curScore);
							
							if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GooglePlayManager.instance.submitScore("leaderboard_high_score_spree_mode", scoreSistem.curScore);
							}
							
						}

						if(PlayerPrefs.HasKey("MaxLevelSpreeMode")){
							if(levelsController.currentLevel > PlayerPrefs.GetInt("MaxLevelSpreeMode")){
								PlayerPrefs.SetInt("MaxLevelSpreeMode", levelsController.currentLevel);
							}
						}
						else{
							PlayerPrefs.SetInt("MaxLevelSpreeMode", levelsController.currentLevel);
						}
											
						audio.PlayOneShot(horn);
						audio.PlayOneShot(automatGameOver);
						audio.PlayOneShot(avations);

						if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
							GameObject controller = GameObject.Find("_Controller");
						}						
					}
				
				}
				else if(levelsController.currentLevel<12 && scoreSistem.curScore< levelsController.currentLevel*50 + deltaScore){
					
					// Game over for levels 1 to 11 below the current target. As in Game mode, the
					// offset grows by 2 × level.
					ShowInterstitial();
					statistic.WriteStatisticResults();
					
					timeCounter.startLvlTimeCount = false;
					
					NGUITools.SetActive(nextLvlPanel, true);
					
					pauseController.pauseOn=true;
					nextTargetLatin.SetActive(false);
					nextLvlTextGOLatin.transform.localScale = new Vector3(1.2f, 1.25f, 1);
					nextLvlTextGOLatin.transform.localPosition = new Vector3(0,157.28f,0);
					nextLvlTextLbl.text = gameOverText;
					nextLvlTextLbl.color = new Color(1, 0, 0,1);
					
					NGUITools.SetActive(pauseBtnGO, false);
					NGUITools.SetActive(forceScalePanel, false);
					
					NGUITools.SetActive(nextLvlBtn, false);
					NGUITools.SetActive(playAgainBtn, true);
			
					PrintResult();
					
					Invoke("StopTimeScale", 1f);
					GameObject[] ballsArr = GameObject.FindGameObjectsWithTag("Ball");
					foreach (GameObject ball in ballsArr){
						Destroy(ball);	
					}
					
					deltaScore+=2*levelsController.currentLevel;
					
					audio.PlayOneShot(horn);
					audio.PlayOneShot(automatGameOver);
					audio.PlayOneShot(foo);
					
					if(PlayerPrefs.HasKey("HighScoreSpreeMode")){
						if(scoreSistem.curScore > PlayerPrefs.GetInt("HighScoreSpreeMode")){
							PlayerPrefs.SetInt("HighScoreSpreeMode", scoreSistem.curScore);
							
							if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GooglePlayManager.instance.submitScore("leaderboard_high_score_spree_mode", scoreSistem.curScore);
							}
							
						}
					}
					else{
						PlayerPrefs.SetInt("HighScoreSpreeMode", scoreSistem.curScore);
						
						if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GooglePlayManager.instance.submitScore("leaderboard_high_score_spree_mode", scoreSistem.curScore);
							}
							
					}
					
					if(PlayerPrefs.HasKey("MaxLevelSpreeMode")){
						if((levelsController.currentLevel-1)>PlayerPrefs.GetInt("MaxLevelSpreeMode")){
							PlayerPrefs.SetInt("MaxLevelSpreeMode", (levelsController.currentLevel-1));
						}
					}
					else{
						PlayerPrefs.SetInt("MaxLevelSpreeMode", (levelsController.currentLevel-1));
					}
					// Logs the stored value as read back after the update.
					print("MAX LEVEL SAVED: " + PlayerPrefs.GetInt("MaxLevelSpreeMode"));

					//Google Play Services
					if(!PlayerPrefs.HasKey("IsNeverBtnOn")){
						NGUITools.SetActive(GPSConnectionMenuPanel, true);
					}
					
					
				}
				// Level 12 below 950 is game over whether or not the target was met; the failure
				// branch above covers levels 1 to 11 only.
				if(levelsController.currentLevel==12 && scoreSistem.curScore<950){
					
					ShowInterstitial();
					statistic.WriteStatisticResults();
					
					timeCounter.startLvlTimeCount = false;
					
					NGUITools.SetActive(nextLvlPanel, true);
					
					pauseController.pauseOn=true;
					nextTargetLatin.SetActive(false);
					nextLvlTextGOLatin.transform.localScale = new Vector3(1.2f, 1.25f, 1);
					nextLvlTextGOLatin.transform.localPosition = new Vector3(0,157.28f,0);
					nextLvlTextLbl.text = gameOverText;
					nextLvlTextLbl.color = new Color(1, 0, 0,1);
					
					NGUITools.SetActive(pauseBtnGO, false);
					NGUITools.SetActive(forceScalePanel, false);
					
					NGUITools.SetActive(nextLvlBtn, false);
					NGUITools.SetActive(playAgainBtn, true);
			
					PrintResult();
					
					Invoke("StopTimeScale", 1f);
					GameObject[] ballsArr = GameObject.FindGameObjectsWithTag("Ball");
					foreach (GameObject ball in ballsArr){
						Destroy(ball);	
					}
					
					deltaScore+=2*levelsController.currentLevel;
					
					audio.PlayOneShot(horn);
					audio.PlayOneShot(automatGameOver);
					audio.PlayOneShot(foo);
					
					if(PlayerPrefs.HasKey("HighScoreSpreeMode")){
						if(scoreSistem.curScore > PlayerPrefs.GetInt("HighScoreSpreeMode")){
							PlayerPrefs.SetInt("HighScoreSpreeMode", scoreSistem.curScore);
							
							if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GooglePlayManager.instance.submitScore("leaderboard_high_score_spree_mode", scoreSistem.curScore);
							}
							
						}
					}
					else{
						PlayerPrefs.SetInt("HighScoreSpreeMode", scoreSistem.curScore);
						
						if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
								GooglePlayManager.instance.submitScore("leaderboard_high_score_spree_mode", scoreSistem.curScore);
							}
							
					}
				
					if(PlayerPrefs.HasKey("MaxLevelSpreeMode")){
						if((levelsController.currentLevel-1)>PlayerPrefs.GetInt("MaxLevelSpreeMode")){
							PlayerPrefs.SetInt("MaxLevelSpreeMode", (levelsController.currentLevel-1));
						}
					}
					else{
						PlayerPrefs.SetInt("MaxLevelSpreeMode", (levelsController.currentLevel-1));
					}

					//Google Play Services
					if(!PlayerPrefs.HasKey("IsNeverBtnOn")){
						NGUITools.SetActive(GPSConnectionMenuPanel, true);
					}

				}

				startStopGame=false;
			}
		}
		
	}
	
	/// <summary>
	/// NEXT LEVEL: closes the result panel and starts the next level; the score carries over.
	/// </summary>
	public void NextLevel(){
		NGUITools.SetActive(nextLvlPanel, false);
		NGUITools.SetActive(pauseBtnGO, true);
		NGUITools.SetActive(forceScalePanel, true);
		// Raised before StartLvl is called and before FixedUpdate next refreshes the 3D level
		// text.
		levelsController.currentLevel++;
		pauseController.pauseOn = false;
		// Calls queued while the ended level ran would find the timer still at 0 and end this one.
		CancelInvoke("StopGame");
		CancelInvoke("StopTimeScale");
		// Undoes the freeze from StopTimeScale, which the cancel above cannot undo once it has
		// fired.
		Time.timeScale = 1;
		timeCounter.startGetStTime = true;
		// Re-arms StopGame for the new level.
		startStopGame = true;
		transform.GetComponent<CreateNewBall>().CreateBall();
		transform.GetComponent<StartGame>().StartLvl();
	}
	
	/// <summary>
	/// PLAY AGAIN and RESTART: loads the current scene anew.
	/// </summary>
	public void PlayAgain(){
		// Time.timeScale is global and survives a scene load, so it is reset first, or the
		// reloaded scene would start frozen.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void GoToMainMenu(){
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}
	
	private void PlayAvationSound(){
		audio.PlayOneShot(avations);
	}
	
	private void PlayFooSound(){
		audio.PlayOneShot(foo);
	}

	private void Update () {
		// Queues one StopGame call per frame, to fire 10 seconds later on scaled time. While time
		// is frozen, the queued calls wait instead of firing.
		Invoke("StopGame", 10f);
	}
	
	
	
	
	//Level3d refresh
	private float lastTimeIteration = 0;
	private void FixedUpdate() {
		// FixedUpdate does not run while timeScale is 0, so the refresh pauses with the game and
		// resumes every delay (2) seconds afterwards.
		if(Time.fixedTime > lastTimeIteration){
			lvl3DtextMesh.text = levelsController.currentLevel.ToString();
			lastTimeIteration = (Time.fixedTime+delay);
		}
	}
	
}
