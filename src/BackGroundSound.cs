/*
 * Enables the assigned AudioSource 2.5 s after the first Update. The flag stops later frames from
 * scheduling it again.
 */
using UnityEngine;


public class BackGroundSound : MonoBehaviour
{
    public AudioSource audioSource;
    private bool isInitCompl = false;

    void PlaySound()
    {
        audioSource.enabled = true;
    }

    void Update()
    {
        if (isInitCompl == false)
        {
            Invoke("PlaySound", 2.5f);
            isInitCompl = true;
        }
    }

}
