/*
 * Plays impact clips on the ball's AudioSource, chosen by the exact name of what was hit. The
 * floor and front wall play ballHit1, and the ring plays ringHit02. Entering the bottom scoring
 * trigger plays grid02, and any other object makes no sound.
 */
using UnityEngine;

public class BallSounds : MonoBehaviour {

    public AudioClip ballHit1;
    public AudioClip ringHit02;
    public AudioClip grid02;
    void OnCollisionEnter(Collision col) {
        if (col.gameObject.name == "FloorPhysic") {
            audio.PlayOneShot(ballHit1);
        }

        else if (col.gameObject.name == "FrontWall")
        {
            audio.PlayOneShot(ballHit1);
        }
        else if (col.gameObject.name == "RingPhisical")
        {
            audio.PlayOneShot(ringHit02);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "BottomScoreCountMarker")
        {
            audio.PlayOneShot(grid02);
        }
    }

}
