/*
 * Acts as the tutorial's close button. Enter and exit events track whether the pointer is over
 * this collider. A release while over it sends StopTutorial to the GameController object.
 */
using UnityEngine;

public class StopTutorBtb : MonoBehaviour
{

    private bool isBtnPressedOn;
    private bool isBtnOver;
    private bool isBtnPressedOff;


    void OnMouseDown()
    {
    }

    void OnMouseUp()
    {
        if (isBtnOver == true)
        {
            print("isBtnPressedOff");
            GameObject.Find("GameController").SendMessage("StopTutorial", SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnMouseEnter()
    {
        isBtnOver = true;
    }

    void OnMouseExit()
    {
        isBtnOver = false;
    }
}
