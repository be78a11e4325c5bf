/*
 * Runs the Ready/Go intro before each level, then starts play. HideGoText sets
 * TimeCounter.startLvlTimeCount and, 0.8 s later, asks StartTutor to show the tutorial. StartLvl
 * schedules the texts with Invoke, using longer delays on level 1 than on other levels. On level
 * 1, one click before the Ready text appears switches to the short sequence.
 */
using UnityEngine;

public class StartGame : MonoBehaviour
{

    private GameObject readyText;
    private GameObject goText;
    private TimeCounter timeCounter;
    public GameObject readyTextLatin;
    public GameObject goTextLatin;
    private LevelsController levelsController;
    private float startLvlTime;
    private bool isUsedAbortStartAnim = false;

    void ShowReadyText()
    {
        NGUITools.SetActive(readyText, true);
    }

    void ShowGoText()
    {
        NGUITools.SetActive(goText, true);
        NGUITools.SetActive(readyText, false);
    }

    void HideGoText()
    {
        NGUITools.SetActive(goText, false);
        timeCounter.startLvlTimeCount = true;
        Invoke("StartShowTutor", 0.8f);
    }

    void StartShowTutor()
    {
        gameObject.GetComponent<StartTutor>().startShowTutor = true;
    }

     // Use this for initialization
     void Start()
     {
        
         levelsController = transform.GetComponent<LevelsController>();
         readyText = readyTextLatin;
         goText = goTextLatin;

        StartLvl();
        startLvlTime = Time.time;
    }

    public void StartLvl()
    {
        // Level 1 shows Ready at 4.4 s, Go at 5.9 s, and clears it at 6.7 s. Other levels show
        // Ready at once, Go at 1.5 s, and clear it at 2.3 s.
        if (levelsController.currentLevel == 1)
        {
            timeCounter = transform.GetComponent<TimeCounter>();
            Invoke("ShowReadyText", 4.4f);
            Invoke("ShowGoText", 5.9f);
            Invoke("HideGoText", 6.7f);
        }
        else
        {
            timeCounter = transform.GetComponent<TimeCounter>();
            NGUITools.SetActive(readyText, true);
            Invoke("ShowGoText", 1.5f);
            Invoke("HideGoText", 2.3f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The 4.4 s window ends when Ready would appear, and isUsedAbortStartAnim allows the skip
        // only once. Cancelling first keeps the long sequence's calls from firing afterwards.
        if (levelsController.currentLevel == 1 && (Time.time < startLvlTime + 4.4f) && Input.GetMouseButtonDown(0) && isUsedAbortStartAnim == false)
        {
            print("Touch SCREEN");
            CancelInvoke("ShowReadyText");
            CancelInvoke("ShowGoText");
            CancelInvoke("HideGoText");
            timeCounter = transform.GetComponent<TimeCounter>();
            NGUITools.SetActive(readyText, true);
            Invoke("ShowGoText", 1.5f);
            Invoke("HideGoText", 2.3f);
            isUsedAbortStartAnim = true; 
        }
    }
}
