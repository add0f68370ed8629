/// <summary>
/// Shared tags, modes and game-wide state held in static fields that scripts read and write
/// directly. reset clears the per-mission fields, while choices made in the menu, such as mode,
/// level and player, survive it.
/// </summary>
public static class Constants
{
    public enum GAME_MODE { CLASSIC, RIOT, SURVIVAL, ESCAPE }
    public enum Android_Scene { MENU, GAMEPLAY }

    public const string TANK3D_TAG_PLAYER = "Player";
    public const string TANK3D_TAG_ENEMY = "EnemyTank";
    public const string TAG_PLAYER_POSITION = "PlayerPosition";
    public const string TANK3D_TAG_ESCAPE_CHECKPOINT = "EscapeCheckpoint";
    public const string TANK3D_TAG_File = "File";

    public const string Password = "4721";
    public const string APST_IOS_AVENGERS_APP_LINK = "YOUR_STORE_APP_LINK";

    /// <summary>
    /// A fresh run starts in escape mode on level 1.
    /// </summary>
    public static GAME_MODE SelectedGameMode = GAME_MODE.ESCAPE;
    public static Android_Scene Current_Scene = Android_Scene.MENU;
    public static int Selected_Level = 1;
    public static int SelectedPlayer;
    public static int level;
    public static bool isFirstGameLaunch = true;
    public static bool OnNextPressed;
    public static bool menuFromTutorial;
    public static bool retryWithPromoTank;
    public static bool hasPlayedWithPromo;
    public static string IAPEventFlowString;

    // per mission
    public static bool IsGamePause;
    public static bool isGameOver;
    public static bool BeginPressed;
    public static bool AttackEnabled = true;
    public static bool isAttackStart;
    public static bool ColorChangedVariable = true;
    public static bool GuardKeyLevel;
    public static bool KeyEquipped;
    public static bool firsttimedoorunlocked;
    public static int FileCutRemains;
    public static int cashcollected;
    public static int lastSurvKilled;
    public static int StarsEarned;

    /// <summary>
    /// Sets every field below the per mission mark back to its starting value: flags false except
    /// AttackEnabled and ColorChangedVariable, and counters zero.
    /// </summary>
    public static void reset ()
    {
        IsGamePause = false;
        isGameOver = false;
        BeginPressed = false;
        AttackEnabled = true;
        isAttackStart = false;
        ColorChangedVariable = true;
        GuardKeyLevel = false;
        KeyEquipped = false;
        firsttimedoorunlocked = false;
        FileCutRemains = 0;
        cashcollected = 0;
        lastSurvKilled = 0;
        StarsEarned = 0;
    }

    public static string Return_Game_Mode ()
    {
        // Returns the mode's name, such as "ESCAPE".
        return SelectedGameMode.ToString();
    }
}
