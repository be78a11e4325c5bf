/*
 * Runs the tutorial's practice throw. Start marks the tutorial available, fetches components from
 * MainCamera and GameController, and starts the level timer after 5 s. Update watches touches: a
 * press while impulseCtrl.isItBall is true arms tutorStart. A later release with posFingerUp.y
 * above 0.8 stores the tutorial as done and hides tutorGO.
 */
using UnityEngine;

public class TutorExecution : MonoBehaviour
{
    private bool isMouseDown;
    private ImpulseAndAngleController impulseCtrl;
    private Vector2 startTouchPos;
    private bool tutorStart;
    private TimeCounter timeCounterScr;
    private StartTutor startTutor;
    private bool isTutorAvailable;

    void Start()
    {
        PlayerPrefs.SetInt("TutorAvailability", 1);
        GameObject camera = GameObject.Find("MainCamera");
        impulseCtrl = camera.GetComponent<ImpulseAndAngleController>();
        startTutor = camera.GetComponent<StartTutor>();
        // The key was just set to 1, so this check returns true.
        isTutorAvailable = startTutor.CheckTutorAvailability();
        GameObject gameControl = GameObject.Find("GameController");
        timeCounterScr = gameControl.GetComponent<TimeCounter>();
        Invoke("TutorCompleteSetToFalse", 5.0f);

    }

    void TutorCompleteSetToFalse()
    {
        timeCounterScr.startLvlTimeCount = true;
    }

    void TutorTouchListener()
    {
        if (isTutorAvailable == true)
        {
            if (Input.GetMouseButtonUp(0) && tutorStart == true && impulseCtrl.posFingerUp.y > 0.8f)
            {
                PlayerPrefs.SetInt("TutorAvailability", 0);
                tutorStart = false;
                startTutor.tutorGO.SetActive(false);
            }

            if (Input.GetMouseButton(0) && impulseCtrl.isItBall == true)
            {
                tutorStart = true;
            }
        }
    }

    void Update()
    {
        TutorTouchListener();
    }
}
