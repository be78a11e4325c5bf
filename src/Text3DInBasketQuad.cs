/*
 * Sets this TextMesh's caption from the scene name at start. Game and MainMenu get one caption and
 * SpreeModGame another; other scenes keep the existing text.
 */
using UnityEngine;

public class Text3DInBasketQuad : MonoBehaviour
{
    private TextMesh textMesh;

    // Use this for initialization
    void Start()
    {
        textMesh = gameObject.GetComponent<TextMesh>();
        if (Application.loadedLevelName == "Game" || Application.loadedLevelName == "MainMenu")
        {
            textMesh.text = "ARCADE BASKETBALL";
        }
        else if (Application.loadedLevelName == "SpreeModGame")
        {
            textMesh.text = "SPREE MODE GAME";
        }
        
    }
}
