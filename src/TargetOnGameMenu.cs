/*
 * Blinks this text and keeps it showing NextLvl's nextTargetTextPublic. Every 4 s of fixed time,
 * it hides and shows twice in 0.3 s steps, and every 1.5 s it refreshes the text.
 */
using UnityEngine;

public class TargetOnGameMenu : MonoBehaviour
{
    private NextLvl nextLvlScript;
    private TextMesh textMesh;
    private float lastIterationTime2;
    private float delay = 4.0f;
    /// <summary>
    /// Starts at 4, so the first blink waits until fixed time passes 4 s. The refresh starts at
    /// once because lastIterationTime2 starts at 0.
    /// </summary>
    private float lastIterationTime = 4.0f;
    private float delay2 = 1.5f;

    void HideText()
    {
        gameObject.renderer.enabled = false;
    }

    void ShowText()
    {
        gameObject.renderer.enabled = true;
    }

    
    void Start()
    {
        nextLvlScript = GameObject.Find("GameController").GetComponent<NextLvl>();
        textMesh = gameObject.GetComponent<TextMesh>();
    }

    void FixedUpdate()
    {
        if (Time.fixedTime > lastIterationTime)
        {
            HideText();
            Invoke("ShowText", 0.3f);
            Invoke("HideText", 0.6f);
            Invoke("ShowText", 0.9f);
            lastIterationTime = Time.fixedTime + delay;
        }

        if (Time.fixedTime > lastIterationTime2)
        {
            textMesh.text = nextLvlScript.nextTargetTextPublic.ToString();
            lastIterationTime2 = Time.fixedTime + delay2;
        }
    }
}
