/*
 * Reads and writes the level and exp kept in ILevelData. The requirement for level + 1 from the
 * app's level settings is the exp threshold of the current level. AddExp never raises the level
 * past 50, and LevelHelper turns exp into a 0 to 1 fraction of that threshold.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public const int maxLevel = 50;

    private ILevelData levelData
    {
        get { return DataFinder.Cached<ILevelData>(); }
    }

    public int level
    {
        get { return levelData.level; }
        private set { levelData.level = value; }
    }

    public int exp
    {
        get { return levelData.exp; }
        private set { levelData.exp = value; }
    }

    public bool isLevelMax
    {
        get { return level >= maxLevel; }
    }

    public int expForNextLevel
    {
        get { return LevelHelper.settings.GetExpForLevel(level + 1); }
    }

    public float expProgress
    {
        get { return LevelHelper.GetNormalizedExp(levelData); }
    }

    public void AddExp(int exp, out bool levelUp)
    {
        this.exp += exp;

        // Gains at most one level per call. Exp resets to 0 and any surplus is dropped: needing
        // 100, holding 90 and adding 30 gives level+1 with exp 0. At the max level exp only adds up.
        if (!isLevelMax && this.exp >= LevelHelper.settings.GetExpForLevel(this.level + 1))
        {
            this.level++;

            if (this.level > LevelManager.maxLevel)
                this.level = LevelManager.maxLevel;

            this.exp = 0;

            levelUp = true;
        }
        else
        {
            levelUp = false;
        }
    }

    public void SetLevelAndExp(int level, int exp)
    {
        this.level = level;
        // Keeps exp strictly below the next requirement: needing 100, an exp of 150 becomes 99 and
        // -5 becomes 0.
        this.exp = Mathf.Clamp(exp, 0, LevelHelper.settings.GetExpForLevel(level + 1) - 1);
    }
}

public static class LevelHelper
{
    public static LevelSettings settings
    {
        get { return AppSettingsManager.cachedSettings.levelSettings; }
    }

    public static float GetNormalizedExp(this ILevelData data)
    {
        // 45 exp of a 100 requirement gives 0.45; ratios outside 0 to 1 are clamped.
        return Mathf.Clamp01((float)data.exp / settings.GetExpForLevel(data.level + 1));
    }
}
