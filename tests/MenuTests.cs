/*
 * Checks the menu scene through typed commands: which screen animates in, which ads are logged,
 * the exit panel, the first-start grant, robot browsing and buying, the fire preview and the load
 * into gameplay. Each test begins with Game.Menu, so prefs start empty.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// A screen counts as in while its Animation plays the clip named after it plus "Anim"
    /// forwards; a stopped or reversed clip counts as out.
    /// </summary>
    static bool In(string screen)
    {
        var anim = Game.Find(screen).GetComponent<Animation>();
        return anim.isPlaying && anim[screen + "Anim"].speed > 0;
    }

    /// <summary>
    /// The fire button is present on robot selection and absent on the other two screens. Playing
    /// from the main menu logs AppLovin, and playing from robot selection logs an interstitial.
    /// From level selection, play shows loading and opens Constants.level.
    /// </summary>
    [Fact]
    public void ScreensComeInAndGoOut()
    {
        Game.Menu();
        Assert.Contains("AppLovin", Game.Log("tap PlayMainMenu"));
        Assert.True(In("RobotSelection") && !In("MainMenu"));
        Assert.NotNull(Game.Find("FireButton"));
        Game.Run("tap BackRobotSelection");
        Assert.True(In("MainMenu") && !In("RobotSelection"));
        Assert.Null(Game.Find("FireButton"));
        Assert.Contains("interstitial", Game.Log("tap PlayMainMenu", "tap PlayRobotSelection"));
        Assert.True(In("LevelSelection") && !In("RobotSelection"));
        Assert.Null(Game.Find("FireButton"));
        Game.Run("tap BackLevelSelection");
        Assert.True(In("RobotSelection") && !In("LevelSelection"));
        Assert.NotNull(Game.Find("FireButton"));
        var loading = Object.FindObjectOfType<MenuUIManager>().loading;
        Constants.level = 3;
        Game.Run("tap PlayLevelSelection");
        Assert.True(loading.activeSelf);
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.StartsWith("Level 3", Game.Text("ObjectiveText"));
    }

    /// <summary>
    /// Escape logs an AppLovin ad as the panel opens; Yes sets Application.quitting, which
    /// Game.Menu resets.
    /// </summary>
    [Fact]
    public void EscapeOpensTheExitPanelNoClosesItYesQuits()
    {
        Game.Menu();
        Assert.Null(Game.Find("ExitPanel"));
        Assert.Contains("AppLovin", Game.Log("key Escape"));
        Assert.NotNull(Game.Find("ExitPanel"));
        Game.Run("tap No");
        Assert.Null(Game.Find("ExitPanel"));
        Game.Run("key Escape", "tap Yes");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void RateUsAndMoreAppsInTheMenuAndTheLevel()
    {
        Game.Menu();
        Assert.Contains("rate us", Game.Log("tap RateUs"));
        Assert.Contains("more apps", Game.Log("tap MoreApps"));
        Game.Level(1);
        Assert.Contains("rate us", Game.Log("tap RateUs"));
    }

    /// <summary>
    /// Two Prev taps from Robot1 reach Robot5, and Next returns to Robot0, so browsing wraps. The
    /// owned Robot0 shows Play, and others show Buy with a price.
    /// </summary>
    [Fact]
    public void FirstStartGrantsCoinsAndRobot0AndBrowsingWrapsAround()
    {
        Game.Menu();
        Assert.Equal("10000", Game.Text("CashText"));
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.Robot0));
        Assert.NotNull(Game.Find("PlayButton"));
        Game.Run("tap NextRobot");
        Assert.NotNull(Game.Find("Robot1"));
        Assert.Null(Game.Find("Robot0"));
        Assert.Null(Game.Find("PlayButton"));
        Assert.NotNull(Game.Find("BuyButton"));
        Assert.Equal("5000", Game.Text("PriceText"));
        Game.Run("tap PrevRobot", "tap PrevRobot");
        Assert.NotNull(Game.Find("Robot5"));
        Assert.Equal("40000", Game.Text("PriceText"));
        Game.Run("tap NextRobot");
        Assert.NotNull(Game.Find("Robot0"));
        Assert.NotNull(Game.Find("PlayButton"));
    }

    /// <summary>
    /// Robot1 costs 5000, leaving 5000. The next robot stays unbought, and coins are unchanged.
    /// </summary>
    [Fact]
    public void BuyingNeedsEnoughCoins()
    {
        Game.Menu();
        Game.Run("tap NextRobot", "tap Buy");
        Assert.Equal(1, PlayerPrefs.GetInt("Robot1"));
        Assert.Equal(5000, Game.Coins);
        Assert.NotNull(Game.Find("PlayButton"));
        Assert.Equal("5000", Game.Text("CashText"));
        Game.Run("tap NextRobot", "tap Buy");
        Assert.Equal(0, PlayerPrefs.GetInt("Robot2"));
        Assert.Equal(5000, Game.Coins);
        Assert.NotNull(Game.Find("BuyButton"));
    }

    /// <summary>
    /// Letting go sets RobotViewAnim to speed −1 with its time at the clip length, and stops the
    /// gun sound.
    /// </summary>
    [Fact]
    public void HoldingFirePlaysTheCameraAndLaunchesWeaponsLettingGoRewinds()
    {
        Game.Menu();
        var view = Camera.main.GetComponent<Animation>()["RobotViewAnim"];
        var gun = Game.Find("MachineGun").GetComponent<AudioSource>();
        Game.Run("tap FireCheckDown", "wait 0.3");
        Assert.Equal(1, view.speed);
        Assert.True(gun.isPlaying);
        Game.Run("tap FireCheckUp", "wait 0.3");
        Assert.Equal(-1, view.speed);
        Assert.Equal(view.length, view.time);
        Assert.False(gun.isPlaying);
    }

    /// <summary>
    /// Tapping Play on robot selection loads GamePlay directly, without going through level
    /// selection.
    /// </summary>
    [Fact]
    public void PlayOnRobotSelectionLoadsGamePlay()
    {
        Game.Menu();
        Game.Run("tap PlayMainMenu", "tap Play");
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }
}
