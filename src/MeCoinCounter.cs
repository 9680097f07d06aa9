/*
 * Tracks a level's coin and tips totals in static fields, clamping both at zero. Coin changes and
 * resets go to the in-game HUD's progress bar, which then recomputes stars from three thresholds
 * read from the level configuration. InitiateStarScores must run before star lookups, and before
 * coin updates while a UI root exists. Tips never reach the HUD.
 */
using UnityEngine;

public class MeCoinCounter{

    /*Coin*/
    private static int LevelCoinScore;
    private static int LevelTipsScore;
    private static int LevelCoinTipScore;

    /*Star*/
    private static float[] StarScorePoints;

    /*Which star earned*/
    public static int starsEarned = 0;
    public static MeCoinCounter instance;

    private static float starGridSize = 0.25f;

    public static void IncrementTipsScore(int Tips)
    {
        LevelTipsScore += Tips;

        if (LevelTipsScore < 0)  // make sure tips doesn't go -ve
            LevelTipsScore = 0;
    }

    public static void resetCoins()
    {
        LevelCoinScore = 0;
        LevelTipsScore = 0;
        SetCoinstoProgressBar(LevelCoinScore);
    }
    public static int getCurrentTips()
    {
        return LevelTipsScore;
    }
    public static int getCurrentCoins()
    {
        return LevelCoinScore;
    }

    public static void IncrementCoinScore(int Coins)
    {
        // Coin Score cannot be less than zero.

        LevelCoinScore += Coins;

        if (LevelCoinScore < 0)
        {
            LevelCoinScore = 0;
        }

        SetCoinstoProgressBar(LevelCoinScore);
    }

    public static void InitiateStarScores()
    {
        StarScorePoints = new float[3];
        StarScorePoints[0] = LevelConfigure.getInstance.OneStarCoinsValue;
        StarScorePoints[1] = LevelConfigure.getInstance.TwoStarCoinsValue;
        StarScorePoints[2] = LevelConfigure.getInstance.ThreeStarCoinsValue;
    }

    /// <summary>
    /// The index is zero-based, so 0 returns the one-star threshold; values outside 0 to 2 throw.
    /// </summary>
    public static float GetGoalValue(int stars)
    {
        return StarScorePoints[stars];
    }
    public static int GetStarsValue()
    {

        // The highest threshold is tested first: with thresholds 100, 200 and 300 and 250 coins,
        // index 2 fails, index 1 passes and 2 is returned; below 100 gives 0.
        for (int x = 2; x >= 0; x --)
        {
            if (LevelCoinScore >= StarScorePoints[x])
			return x+1;
        }
        return 0;
    }
    public static void SetUIstars()
    {
        UIRoot.root.hud.ingameHud.SetStarsObtained(GetStarsValue());
    }
    static void reSetStarProgressBar()
    {
        if (UIRoot.root != null)
            UIRoot.root.hud.SetUIStars();
    }
	private static void SetCoinstoProgressBar(float coins){

        if (UIRoot.root != null)
        {
            UIRoot.root.hud.ingameHud.SetStarProgress(coins);
            SetUIstars();
        }

    }
}
