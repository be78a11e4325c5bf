/*
 * Counts shots and successful shots for the current game; ScoreCount increments both. When
 * WriteStatisticResults is called, it adds them to running totals in PlayerPrefs and saves.
 */
using UnityEngine;

public class Statistic : MonoBehaviour
{
    [HideInInspector]
    public int totalShootsInCurGame;
    [HideInInspector]
    public int successShootsInCurGame;

    public void WriteStatisticResults()
    {
        // A missing key is written as this game's count rather than added to. Each call adds the
        // current counts again, so calling it twice adds the same game twice.
        if (PlayerPrefs.HasKey("TotalShoots"))
        {
            int curTotalShootsPlPrefs = PlayerPrefs.GetInt("TotalShoots");
            curTotalShootsPlPrefs += totalShootsInCurGame;
            PlayerPrefs.SetInt("TotalShoots", curTotalShootsPlPrefs);
        }
        else
        {
            PlayerPrefs.SetInt("TotalShoots", totalShootsInCurGame);
        }

        if (PlayerPrefs.HasKey("TotalSuccessShoots"))
        {
            int curSuccessShootsInCurGame = PlayerPrefs.GetInt("TotalSuccessShoots");
            curSuccessShootsInCurGame += successShootsInCurGame;
            PlayerPrefs.SetInt("TotalSuccessShoots", curSuccessShootsInCurGame);
        }
        else
        {
            PlayerPrefs.SetInt("TotalSuccessShoots", successShootsInCurGame);
        }
        PlayerPrefs.Save();
    }
}
