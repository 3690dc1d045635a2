/// <summary>
/// Game state shared across scenes, and the PlayerPrefs keys.
/// </summary>
public static class Constants
{
    //1-based level being played
    public static int level = 1;
    public static int selectedRobots;
    public static int killCounter;
    public static int totalEnemies;

    public static bool GamePaused;
    public static bool GameFailed;
    public static bool GameCompleted;
    public static bool timeUp;
    public static bool firePressed;
    public static bool RocketFirePressed;
    public static bool attackonBomb;

    //PlayerPrefs keys; robot ownership is also read as "Robot" + index
    public const string totalCoins = "totalCoins";
    public const string LastLevelUnLock = "LastLevelUnLock";
    public const string Robot0 = "Robot0";
    public const string Robot1 = "Robot1";
    public const string Robot2 = "Robot2";
    public const string Robot3 = "Robot3";
    public const string Robot4 = "Robot4";
    public const string Robot5 = "Robot5";
}
