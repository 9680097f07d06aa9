/*
 * Opens the trophy popup and switches it between its trophies and daily-goal sections.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITrophy : UIBaseProperty
{
    public GameObject collectpopup;
    public GameObject dailyGoalBlock;
    public GameObject TrophiesBlock;

    public void OpenTrophyPopup()
    {
        Show();
        dailyGoalBlock.SetActive(false);
        TrophiesBlock.SetActive(true);
    }
    /// <summary>
    /// Only swaps the sections; unlike OpenTrophyPopup, it does not call Show.
    /// </summary>
    public void OpenDailyBouns()
    {
        dailyGoalBlock.SetActive(true);
        TrophiesBlock.SetActive(false);
    }
}
