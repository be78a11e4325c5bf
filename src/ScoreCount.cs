/*
 * Scores one ball. Trigger markers track whether the ball fell through the hoop from the top, and
 * Update then awards points to the shared ScoreSistem and counts them in Statistic. Passing the
 * MultiplierTrigger records the shot and ends this component's scoring. Start must run first to
 * fetch the GameController components. Points depend on the loaded scene: in Game they depend on
 * the remaining time, and in SpreeModGame on multipl. During TimeCounter's extra-time period, a
 * score also adds seconds and spawns a label.
 */
using UnityEngine;

public class ScoreCount : MonoBehaviour
{
    private ScoreSistem scoreSistem;
    private CreateNewBall _createNewBall;
    private GoalRing goalRing;
    private Slider slider;
    private GameObject gameController;
    private bool getTopMarker = false;
    private bool getBotMarker = false;
    /// <summary>
    /// Set when this ball completes a goal. It is read at the MultiplierTrigger to choose the value
    /// written to ScoreSistem.multipl.
    /// </summary>
    private bool isThisGoalBall = false;
    private int multipl;
    private Statistic statistic;
    private TimeCounter timeCounter;
    private GameObject centralAnchor;
    public GameObject extraTimeLblPrefab;
    public AudioClip shotScoreSound;
    private GameObject constructLightPanel;
    private bool isInitCompl = false;
    private bool writeShootChoise = true;
    private int randShootVoice;
    private AudioClip curClip;
    public AudioClip goodJob;
    public AudioClip heyLookAtThat;
    public AudioClip nice;
    public AudioClip lightApplause;
    public AudioClip ohYes;
    public AudioClip ok;
    public AudioClip yeahILikeThisGame;
    public AudioClip youreGotIt;


    void Start()
    {
        gameController = GameObject.Find("GameController");
        scoreSistem = gameController.GetComponent<ScoreSistem>();
        _createNewBall = gameController.GetComponent<CreateNewBall>();
        goalRing = gameController.GetComponent<GoalRing>();
        slider = gameController.GetComponent<Slider>();
        statistic = gameController.GetComponent<Statistic>();
        timeCounter = gameController.GetComponent<TimeCounter>();
        centralAnchor = GameObject.Find("CenterAnchor");
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.name == "TopScoreCountMarker")
        {
            getTopMarker = true;
        }
        else if (coll.gameObject.name == "BottomScoreCountMarker" && getTopMarker == true)
            {
                // The bottom marker only counts after the top one, so a ball passing upward
                // through the hoop does not score.
                getBotMarker = true;
                isThisGoalBall = true;
                goalRing.startGoalRing = true;
            } else if (coll.gameObject.name == "MultiplierTrigger")
            {
                // writeShootChoise limits the shot count to one per ball, even if this trigger is
                // entered again.
                if (writeShootChoise == true)
                {
                    statistic.totalShootsInCurGame++;
                    writeShootChoise = false;
                }
                // Disabling stops Update, so this ball no longer runs Init or GiveScore after this
                // point.
                transform.GetComponent<ScoreCount>().enabled = false;
                // Writes 1 for a scored ball and 0 for a miss. In SpreeModGame this value is the
                // bonus GiveScore adds.
                if (isThisGoalBall)
                {
                    scoreSistem.multipl = 1;
                }
                else
                {
                    scoreSistem.multipl = 0;
                }
            }
    }

    void PlaySound()
    {
        // Invoked 0.8 s after the score sound. The voice clip only plays when multipl is 1.
        if (multipl == 1)
            audio.PlayOneShot(curClip);
    }

    void GiveScore()
    {
        if (Application.loadedLevelName == "Game")
        {
            if (getBotMarker == true)
            {
                // timeForShowing is an int, so more than 10 s left gives 2 points and 10 or fewer
                // gives 3. For example, 11 gives 2 and 10 gives 3.
                if (timeCounter.timeForShowing > 10)
                {
                    scoreSistem.curScore += 2;
                    print("2 POINS ADDED");
                }
                else if (timeCounter.timeForShowing < 11)
                {
                    scoreSistem.curScore += 3;
                    print("3 POINS ADDED");

                }
                statistic.successShootsInCurGame += 1;
                audio.PlayOneShot(shotScoreSound);
                Invoke("PlaySound", 0.8f);
                // Cleared so the same pass is scored in only one frame.
                getBotMarker = false;

                if (timeCounter.extraTimePeriod == true)
                {
                    // Adds up to 10 s without pushing the shown time past 40. At 28 s left it adds
                    // 10; at 35 s left it adds 5.
                    if (timeCounter.timeForShowing + 10 <= 40)
                    {
                        timeCounter.extraTime += 10;
                    }
                    else if (timeCounter.timeForShowing + 10 > 40)
                    {
                        timeCounter.extraTime += 40 - timeCounter.timeForShowing;

                    }
                    NGUITools.AddChild(centralAnchor, extraTimeLblPrefab);
                }
            }
        } else if (Application.loadedLevelName == "SpreeModGame")
        {
            if (getBotMarker == true)
            {
                // Spree scoring is 2 plus multipl: 3 when the stored multiplier is 1, and 2 when
                // it is 0.
                scoreSistem.curScore += 2 + (multipl);
                statistic.successShootsInCurGame += 1;
                audio.PlayOneShot(shotScoreSound);
                Invoke("PlaySound", 0.8f);
                getBotMarker = false;

                if (timeCounter.extraTimePeriod == true)
                {
                    if (timeCounter.timeForShowing + 10 <= 40)
                    {
                        timeCounter.extraTime += 10;
                    }
                    else if (timeCounter.timeForShowing + 10 > 40)
                    {
                        timeCounter.extraTime += 40 - timeCounter.timeForShowing;

                    }
                    NGUITools.AddChild(centralAnchor, extraTimeLblPrefab);
                }
            }
        }
    }

    void SetActivePanel()
    {
        constructLightPanel.SetActive(true);
    }

    void SetDiActivePanel()
    {
        constructLightPanel.SetActive(false);
    }

    void Init()
    {
        if (isInitCompl == false)
        {
            // Each time Init runs, multipl copies ScoreSistem.multipl; PlaySound and spree scoring
            // read this copy.
            multipl = scoreSistem.multipl;
            // Random.Range with int bounds excludes the maximum, giving 0 to 7, one value per
            // voice clip below.
            randShootVoice = Random.Range(0, 8);

            if (randShootVoice == 0)
                curClip = goodJob;
            else if (randShootVoice == 1)
                curClip = heyLookAtThat;
            else if (randShootVoice == 2)
                curClip = nice;
            else if (randShootVoice == 3)
                curClip = lightApplause;
            else if (randShootVoice == 4)
                curClip = ohYes;
            else if (randShootVoice == 5)
                curClip = ok;
            else if (randShootVoice == 6)
                curClip = yeahILikeThisGame;
            else if (randShootVoice == 7)
                curClip = youreGotIt;

            isInitCompl = false;
        }
    }

    void Update()
    {
        Init();
        GiveScore();
    }

}
