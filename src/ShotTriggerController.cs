/*
 * Tracks balls in the shot-zone trigger and spawns a replacement after one leaves. Enter and stay
 * events mark the zone as occupied. On exit, the flags are cleared and CreateBall runs 0.2 s
 * later. It spawns a ball at bornPos with a random rotation only if no ball has entered or stayed
 * since.
 */
using UnityEngine;

public class ShotTriggerController : MonoBehaviour
{
    private CreateNewBall createNewBall;

    [HideInInspector]
    public bool ballInShotZone;
    [HideInInspector]
    public bool ballStayInShotZone;
    public GameObject ballPrefab;
    private Vector3 bornPos = new Vector3(-1, 0.47f, -1.9f);
    public GameObject gameControllerGO;

    void Start()
    {
        createNewBall = gameControllerGO.GetComponent<CreateNewBall>();
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Ball")
        {
            // Also tells the ball itself, through its IsBallInShotTrigger component, that it is in
            // the zone.
            coll.gameObject.GetComponent<IsBallInShotTrigger>().ballInShotZone = true;
            ballInShotZone = true;
        }
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag == "Ball")
        {
            _CreateNewBall();
            coll.gameObject.GetComponent<IsBallInShotTrigger>().ballInShotZone = false;
            ballInShotZone = false;
            ballStayInShotZone = false;
        }
    }

    void OnTriggerStay(Collider coll)
    {
        if (coll.gameObject.tag == "Ball")
        {
            ballStayInShotZone = true;
        }
    }

    void _CreateNewBall()
    {
        Invoke("CreateBall", 0.2f);
    }

    void CreateBall()
    {
        // The 0.2 s delay lets another ball's enter or stay events set these flags first, so
        // nothing spawns while the zone is occupied.
        if (ballStayInShotZone == false && ballInShotZone == false)
        {
            float euler0 = Random.Range(0f, 90f);
            float euler1 = Random.Range(0f, 90f);
            float euler2 = Random.Range(0f, 90f);
            Vector3 eulerVect = new Vector3(euler0, euler1, euler2);
            GameObject newBall = Instantiate(ballPrefab, bornPos, Quaternion.Euler(eulerVect)) as GameObject;
        }
    }
}
