/*
 * Holds the shared score and multiplier, and copies curScore into the assigned TextMesh every
 * frame.
 */
using UnityEngine;

public class ScoreSistem : MonoBehaviour
{

    [HideInInspector]
    public int curScore;
    [HideInInspector]
    public int multipl;

    public GameObject score3Dtext;


    void Update()
    {
        score3Dtext.GetComponent<TextMesh>().text = curScore.ToString();
    }
}
