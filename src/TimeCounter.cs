/*
 * Counts the 40-second level timer down in fixed steps once startLvlTimeCount is set, showing
 * whole seconds on Time3Dtext. The first counting step records startTime and resets extraTime.
 * ScoreCount adds extraTime later to extend the countdown. extraTimePeriod mirrors
 * NextLvl.startExtraTimeCalc each step.
 */
using UnityEngine;

public class TimeCounter : MonoBehaviour
{
    private const int totalLvlTime = 40;
    [HideInInspector]
    public bool startLvlTimeCount;
    private GameObject time3Dtext;
    private TextMesh timeTextMesh;
    private float startTime;
    [HideInInspector]
    public bool startGetStTime = true;
    [HideInInspector]
    public int timeForShowing;
    [HideInInspector]
    public int extraTime;
    private NextLvl nextLvl;
    [HideInInspector]
    public bool extraTimePeriod;


    void CountTime()
    {

        if (startLvlTimeCount == true)
        {
            GetStartTime();
            // For example, with 10 extra seconds and 12.7 s elapsed, the shown time is (40 + 10) -
            // 12 = 38.
            timeForShowing = (totalLvlTime + extraTime) - (Mathf.FloorToInt(Time.fixedTime - startTime));
            timeTextMesh.text = timeForShowing.ToString();
        }
    }

    void GetStartTime()
    {
        if (startGetStTime == true)
        {
            startTime = Time.fixedTime;
            startGetStTime = false;
            extraTime = 0;
        }
    }

    // Use this for initialization
    void Start()
    {
        time3Dtext = GameObject.Find("Time3Dtext");
        timeTextMesh = time3Dtext.GetComponent<TextMesh>();
        nextLvl = transform.GetComponent<NextLvl>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        extraTimePeriod = nextLvl.startExtraTimeCalc;
        CountTime();
    }
}
