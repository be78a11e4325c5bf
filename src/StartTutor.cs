/*
 * Shows the tutorial when StartGame raises startShowTutor, if PlayerPrefs still marks it
 * available. It pauses the game with Time.timeScale = 0. StopTutorial hides it, stores 0 and
 * restores time.
 */
using UnityEngine;

public class StartTutor : MonoBehaviour
{
    public GameObject tutorGO;
    public GameObject tutorColliderGO;
    private bool isTutorAvailable;
    private PauseController pauseController;
    [HideInInspector]
    public bool startShowTutor;

    // Use this for initialization
    void Start()
    {
        isTutorAvailable = CheckTutorAvailability();
        pauseController = GameObject.Find("GameController").GetComponent<PauseController>();
        startShowTutor = false;
    }

    void StartTutorial()
    {
        print("startShowTutor: " + startShowTutor);
        // startShowTutor is cleared after one check, whether or not the tutorial was shown, so
        // each raise is handled once.
        if (startShowTutor == true)
        {
            isTutorAvailable = CheckTutorAvailability();
            if (isTutorAvailable == true)
            {
                NGUITools.SetActive(tutorGO, true);
                tutorColliderGO.SetActive(true);
                Time.timeScale = 0;
            }
            startShowTutor = false;
        }
    }

    void StopTutorial()
    {
        NGUITools.SetActive(tutorGO, false);
        tutorColliderGO.SetActive(false);
        PlayerPrefs.SetInt("TutorAvailability", 0);
        Time.timeScale = 1;
    }

    /// <summary>
    /// A missing key counts as available, a stored 1 is available, and any other stored value
    /// returns false.
    /// </summary>
    public bool CheckTutorAvailability()
    {
        int tutorAvailability = PlayerPrefs.GetInt("TutorAvailability");
        bool isTutorAvailable = false;
        if (PlayerPrefs.HasKey("TutorAvailability"))
        {
            if (tutorAvailability == 1)
            {
                isTutorAvailable = true;
            }
            else if (tutorAvailability == 0)
            {
                isTutorAvailable = false;
            }
        }
        else
        {
            isTutorAvailable = true;
        }
        return isTutorAvailable;
    }

    /// <summary>
    /// FixedUpdate does not run while timeScale is 0, so this polling pauses during the tutorial.
    /// </summary>
    void FixedUpdate()
    {
        StartTutorial();
    }
}
