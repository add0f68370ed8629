/*
 * Wraps every saved player value as a PlayerPrefs key with a default for first reads: levels start
 * at 1, first launch at 1, and other counts and flags at 0. Flags are stored as 1 or 0, so any
 * other stored number reads as false.
 */
using UnityEngine;

public static class PreferenceManager
{
    const string ESCAPE_LEVEL = "EscapeLevel";
    const string RIOT_LEVEL = "RiotLevel";
    const string COINS = "PlayerCoins";
    const string CASH = "PlayerCash";
    const string ITEM_BOUGHT = "ItemBought";
    const string ITEM_EQUIPPED = "ItemEquipped";
    const string LEVEL_STARS = "LevelStars";
    const string FIRST_LAUNCH = "FirstLaunch";
    const string RATED_US = "HasRatedUs";
    const string ADS_REMOVED = "AdsRemoved";
    const string CINEMATIC = "CineMaticHasPlayed";
    const string SUPER_MOVE_TUTORIAL = "SuperMoveTutorial";
    const string THIRD_LEVEL = "ThirdLevel";
    const string SURV_LAST = "SurvLast";
    const string SURV_MAX = "SurvivalMax";
    const int XP_PER_LEVEL_WON = 100;

    public static bool HasRatedUs
    {
        get { return PlayerPrefs.GetInt(RATED_US, 0) == 1; }
        set { PlayerPrefs.SetInt(RATED_US, value ? 1 : 0); }
    }

    public static bool AdsRemoved
    {
        get { return PlayerPrefs.GetInt(ADS_REMOVED, 0) == 1; }
        set { PlayerPrefs.SetInt(ADS_REMOVED, value ? 1 : 0); }
    }

    /// <summary>
    /// A default of 1 means level 1 is always open in both modes.
    /// </summary>
    public static int getEscapeLevel () { return PlayerPrefs.GetInt(ESCAPE_LEVEL, 1); }
    public static void setEscapeLevel (int level) { PlayerPrefs.SetInt(ESCAPE_LEVEL, level); }
    public static int getRiotLevel () { return PlayerPrefs.GetInt(RIOT_LEVEL, 1); }
    public static void setRiotLevel (int level) { PlayerPrefs.SetInt(RIOT_LEVEL, level); }

    /// <summary>
    /// Only ever raises the escape level, so replaying an earlier level never locks later ones.
    /// </summary>
    public static void setLevelUnlocked (int level)
    {
        if (getEscapeLevel() < level)
            setEscapeLevel(level);
    }

    /// <summary>
    /// The key is LevelStars followed by the level number, such as "LevelStars3"; item keys are
    /// built the same way, such as "ItemBought2".
    /// </summary>
    public static void setLevelStars (int level, int stars) { PlayerPrefs.SetInt(LEVEL_STARS + level, stars); }

    public static int getPlayerCoins () { return PlayerPrefs.GetInt(COINS, 0); }
    public static void decrementPlayerCoins (int coins) { PlayerPrefs.SetInt(COINS, getPlayerCoins() - coins); }
    public static int getPlayerCash () { return PlayerPrefs.GetInt(CASH, 0); }
    public static void setPlayerCash (int cash) { PlayerPrefs.SetInt(CASH, cash); }

    public static void setitemBought (int item) { PlayerPrefs.SetInt(ITEM_BOUGHT + item, 1); }
    public static bool getItemBought (int item) { return PlayerPrefs.GetInt(ITEM_BOUGHT + item, 0) == 1; }
    public static int getItemEquipped () { return PlayerPrefs.GetInt(ITEM_EQUIPPED, 0); }
    public static void setItemEquipped (int item) { PlayerPrefs.SetInt(ITEM_EQUIPPED, item); }
    /// <summary>
    /// The weapon equipped is the same saved value as the item equipped.
    /// </summary>
    public static int getWeaponEquipped () { return getItemEquipped(); }

    /// <summary>
    /// A fresh install reads as a first launch until setFirstLaunch stores 0.
    /// </summary>
    public static bool isFirstLaunch () { return PlayerPrefs.GetInt(FIRST_LAUNCH, 1) == 1; }
    public static void setFirstLaunch () { PlayerPrefs.SetInt(FIRST_LAUNCH, 0); }

    public static int getCineMaticHasPlayed () { return PlayerPrefs.GetInt(CINEMATIC, 0); }
    public static void SetCineMaticHasPlayed () { PlayerPrefs.SetInt(CINEMATIC, 1); }
    public static int getSuperMoveTutorial () { return PlayerPrefs.GetInt(SUPER_MOVE_TUTORIAL, 0); }
    public static int getThirdlevel () { return PlayerPrefs.GetInt(THIRD_LEVEL, 0); }
    public static void SetThirdlevel () { PlayerPrefs.SetInt(THIRD_LEVEL, 1); }

    public static int getSurvLast () { return PlayerPrefs.GetInt(SURV_LAST, 0); }
    public static void setSurvLast (int killed) { PlayerPrefs.SetInt(SURV_LAST, killed); }
    public static int getSurvivalMax () { return PlayerPrefs.GetInt(SURV_MAX, 0); }
    public static void setSurvivalMax (int killed) { PlayerPrefs.SetInt(SURV_MAX, killed); }

    // XP: 100 for each level completed in escape and riot mode; XP level n spans n * 100 XP.
    public static int getXP_LEVEL ()
    {
        int start = 0, end = 0;
        return getXP_LEVEL(ref start, ref end);
    }

    /// <summary>
    /// Each won level past the first, in either mode, adds 100 XP, and level n costs n * 100.
    /// Escape 4 and riot 2 give 400 XP: level 1 takes 100 and level 2 takes 200, leaving 100 of the
    /// 300 needed for level 3. So start is 100, end is 300, and the result is 3.
    /// </summary>
    public static int getXP_LEVEL (ref int start, ref int end)
    {
        int xp = (getEscapeLevel() - 1 + getRiotLevel() - 1) * XP_PER_LEVEL_WON;
        int level = 1;
        while (xp >= level * XP_PER_LEVEL_WON)
        {
            xp -= level * XP_PER_LEVEL_WON;
            level++;
        }
        start = xp;
        end = level * XP_PER_LEVEL_WON;
        return level;
    }
}
