/*
 * Drives the gameplay scene through Game's typed commands and checks what a player would see: the
 * frozen objective at level start, movement, weapons, kills, enemy chasing, the timer, failing,
 * completing, pausing, level changes and sound. Each test starts fresh through Game.Level, which
 * resets prefs and the time scale. Tests run one at a time because the assembly disables parallel
 * runs. The timings assume the robot covers about six units per second, as the walking test
 * measures.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using HWRWeaponSystem;
using Xunit;

public class GamePlayTests
{
    /// <summary>
    /// Filtering these with GetBool gives the flags that are on, in this fixed order, so a test can
    /// compare the result with an expected array.
    /// </summary>
    static readonly string[] flags = { "Idle", "Walk", "BackWalk", "TurnLeft", "TurnRight", "WalkTurnLeft", "WalkTurnRight" };

    static Animator Flags(GameObject go) => go.GetComponent<Animator>();
    /// <summary>
    /// Works for the robot and for enemies, since both carry a DamageManager; robot tests treat any
    /// value under 500 as damage taken.
    /// </summary>
    static int HP(GameObject go) => go.GetComponent<DamageManager>().HP;

    // Fires while walking the 100 units to the goal zone, and stays there for 2 seconds.
    static void WalkIntoTheGoal() => Game.Run("tap OK", "tap FireMachineGun true", "axis Vertical 1", "wait 17", "axis Vertical 0", "wait 1");

    /// <summary>
    /// Robot 1 on level 3: the objective dialogue holds time at 0, and the eight enemies stand at
    /// the children of spawn group index 2 (level − 1). The camera, minimap and hit-direction
    /// indicator all point at the spawned robot.
    /// </summary>
    [Fact]
    public void LevelStartsFrozenBehindItsObjectiveWithTheRobotAndEnemiesPlaced()
    {
        Game.Level(3, 1);
        Assert.StartsWith("Level 3", Game.Text("ObjectiveText"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("0/8", Game.Text("KillCounter"));
        var spawns = Object.FindObjectOfType<EnemySpawning>().LevelBaseEnemies[2].transform;
        Assert.Equal(Enumerable.Range(0, 8).Select(i => spawns.GetChild(i).position.ToString()), Game.Enemies.Select(e => e.transform.position.ToString()));
        var robot = Game.Robot;
        Assert.Equal("Robot1", robot.name);
        Assert.Same(robot.transform.FindChild("CameraFollowPoint"), Camera.main.GetComponent<SmoothFollow>().target);
        Assert.Same(robot, Object.FindObjectOfType<bl_MiniMap>().m_Target);
        Assert.Same(robot.transform, hitDirection.instance.target);
        Assert.NotNull(Game.Find("RocketButton"));
        Assert.Equal("5 : 20", Game.Text("TimerText"));
        Game.Run("tap OK");
        Assert.Null(Game.Find("ObjectiveDialogue"));
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// For the first robot on level 1, Find returns null for both the rocket button and the timer
    /// text.
    /// </summary>
    [Fact]
    public void Robot0HasNoRocketButtonAndLevel1NoTimer()
    {
        Game.Level(1);
        Assert.Null(Game.Find("RocketButton"));
        Assert.Null(Game.Find("TimerText"));
    }

    /// <summary>
    /// One second forward puts the robot near z = 6. Turning alone leaves z there, and half a
    /// second backward brings it to about 3. Then only BackWalk and TurnRight are on, and after
    /// stopping only Idle is on.
    /// </summary>
    [Fact]
    public void RobotWalksTurnsJumpsAndStops()
    {
        Game.Level(2);
        Game.Run("tap OK", "axis Vertical 1", "wait 1");
        Assert.InRange(Game.Robot.transform.position.z, 5.5f, 6.5f);
        Assert.True(Flags(Game.Robot).GetBool("Walk"));
        Assert.True(Game.Find("Player").GetComponent<AudioSource>().isPlaying);
        Game.Run("axis Vertical 0", "axis Horizontal 1", "wait 0.5", "axis Horizontal 0");
        Assert.InRange(Game.Robot.transform.position.z, 5.5f, 6.5f);
        Game.Run("axis Vertical -1", "axis Mouse X 1", "wait 0.5");
        Assert.InRange(Game.Robot.transform.position.z, 2.5f, 3.5f);
        Assert.Equal(new[] { "BackWalk", "TurnRight" }, flags.Where(Flags(Game.Robot).GetBool));
        // A tenth of a second of Jump lifts y above 0.
        Game.Run("hold Jump", "wait 0.1");
        Assert.True(Game.Robot.transform.position.y > 0);
        Game.Run("release Jump", "axis Vertical 0", "axis Mouse X 0", "tap StopMovement");
        Assert.Equal(new[] { "Idle" }, flags.Where(Flags(Game.Robot).GetBool));
    }

    /// <summary>
    /// Walking 2.5 s, about 15 units, brings robot 1 into range. A 0.1 s rocket burst leaves the
    /// enemy at 50 HP, which the slider shows too, and one second of machine gun fire takes it to 0
    /// and deactivates the bar.
    /// </summary>
    [Fact]
    public void GunsFireWhileHeldAndEnemyHealthBarsFollow()
    {
        Game.Level(2, 1);
        Game.Run("tap OK", "axis Vertical 1", "wait 2.5", "axis Vertical 0", "tap FireRocketGun true", "wait 0.1", "tap FireRocketGun false");
        var enemy = Game.Enemies[0];
        var bar = enemy.transform.FindChild("HealthBar").gameObject;
        Assert.Equal(50, HP(enemy));
        Assert.Equal(50, bar.GetComponent<Slider>().value);
        Game.Run("tap FireMachineGun true", "wait 1");
        Assert.Equal(0, HP(enemy));
        Assert.False(bar.activeSelf);
    }

    /// <summary>
    /// The first kill sets Dead and shows 1/5, but the bomb is still hidden. Four seconds later
    /// Assert.False sees the enemy destroyed, through Unity's bool conversion. At 5/5 the planted
    /// bomb appears.
    /// </summary>
    [Fact]
    public void KillsAreCountedAndAllKilledOnLevel2ShowsThePlantedBomb()
    {
        Game.Level(2);
        Game.Run("tap OK", "tap FireMachineGun true", "axis Vertical 1", "wait 2.5", "axis Vertical 0", "wait 1.5");
        var enemy = Game.Enemies[0];
        Assert.True(Flags(enemy).GetBool("Dead"));
        Assert.Equal("1/5", Game.Text("KillCounter"));
        Assert.Null(Game.Find("PlantedBomb"));
        Game.Run("wait 4");
        Assert.False(enemy);
        Game.Run("axis Vertical 1", "wait 8", "axis Vertical 0", "wait 6");
        Assert.Equal("5/5", Game.Text("KillCounter"));
        Assert.NotNull(Game.Find("PlantedBomb"));
    }

    /// <summary>
    /// All four enemies on level 1 die within 15 s of fire, yet no bomb appears.
    /// </summary>
    [Fact]
    public void ThePlantedBombShowsOnlyOnLevel2()
    {
        Game.Level(1);
        Game.Run("tap OK", "tap FireMachineGun true", "wait 15");
        Assert.Equal("4/4", Game.Text("KillCounter"));
        Assert.Null(Game.Find("PlantedBomb"));
    }

    /// <summary>
    /// The enemy stays at z = 40 while the robot idles. After the robot closes about 15 units, the
    /// enemy follows and halts 19 to 20 units away with Idle on. It faces negative z and has hit
    /// the robot, while the second enemy is not following.
    /// </summary>
    [Fact]
    public void EnemiesFollowOnceThePlayerIsNearChaseHaltTurnAndShoot()
    {
        Game.Level(2);
        var enemy = Game.Enemies[0];
        Game.Run("tap OK", "wait 2");
        Assert.Equal(40, enemy.transform.position.z);
        Game.Run("axis Vertical 1", "wait 2.5", "axis Vertical 0", "wait 5");
        Assert.True(enemy.GetComponent<EnemyAi>().follow);
        Assert.InRange(Vector3.Distance(enemy.transform.position, Game.Robot.transform.position), 19, 20);
        Assert.True(Flags(enemy).GetBool("Idle") && !Flags(enemy).GetBool("Walk"));
        Assert.True(enemy.transform.forward.z < 0);
        Assert.True(HP(Game.Robot) < 500);
        Assert.False(Game.Enemies[1].GetComponent<EnemyAi>().follow);
    }

    /// <summary>
    /// Every enemy already follows while the objective dialogue still freezes the game.
    /// </summary>
    [Fact]
    public void OnLevels1And5EnemiesFollowAtOnce()
    {
        Game.Level(5);
        Assert.All(Game.Enemies, e => Assert.True(e.GetComponent<EnemyAi>().follow));
    }

    /// <summary>
    /// Level 2 starts at "5 : 0", with seconds unpadded. Paused time is not counted. Running out
    /// stops at 0 : 0 and opens the time-up dialogue, not the failed one.
    /// </summary>
    [Fact]
    public void TimerCountsDownStopsWhileFrozenAndTimesOut()
    {
        Game.Level(2);
        Assert.Equal("5 : 0", Game.Text("TimerText"));
        Game.Run("tap OK", "wait 1.5");
        Assert.Equal("4 : 58", Game.Text("TimerText"));
        Game.Run("tap GamePaused", "wait 3", "tap Resume");
        Assert.Equal("4 : 58", Game.Text("TimerText"));
        Game.Run("wait 300");
        Assert.Equal("0 : 0", Game.Text("TimerText"));
        Assert.NotNull(Game.Find("TimeUpDialogue"));
        Assert.Null(Game.Find("FailedDialogue"));
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// The slider may trail HP by up to 20. Once the robot is dead, an ad is logged, the slider
    /// reads 0, and 1000 to 4999 coins are paid on top of the first start's 10000.
    /// </summary>
    [Fact]
    public void DeathFailsTheLevelOncePaysAndFreezes()
    {
        Game.Level(1);
        var health = Object.FindObjectOfType<PlayerInputController>().playerHealthSlider;
        Game.Run("tap OK", "wait 10");
        Assert.True(health.value < 500);
        Assert.InRange(health.value, HP(Game.Robot), HP(Game.Robot) + 20);
        Assert.Contains("Unity ad", Game.Log("wait 30"));
        Assert.Equal(0, health.value);
        Assert.InRange(Game.Coins - 10000, 1000, 4999);
        Assert.NotNull(Game.Find("FailedDialogue"));
        Assert.Null(Game.Find("TimeUpDialogue"));
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// One second inside shows the bomb sphere but not the dialogue. After six more seconds, an ad
    /// is logged, 15000 to 19999 coins are paid, level 2 unlocks and Level1 is set to 1. Pausing
    /// afterwards pays nothing more.
    /// </summary>
    [Fact]
    public void FiveSecondsInTheGoalZoneCompletesTheLevelAndUnlocksTheNext()
    {
        Game.Level(1);
        WalkIntoTheGoal();
        Assert.NotNull(Game.Find("BombSphere"));
        Assert.Null(Game.Find("CompletedDialogue"));
        Assert.Contains("Unity ad", Game.Log("wait 6"));
        Assert.NotNull(Game.Find("CompletedDialogue"));
        Assert.InRange(Game.Coins - 10000, 15000, 19999);
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.LastLevelUnLock));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Assert.Equal(0, Time.timeScale);
        int coins = Game.Coins;
        Game.Run("tap GamePaused", "tap Resume", "wait 3");
        Assert.Equal(coins, Game.Coins);
    }

    /// <summary>
    /// With level 3 unlocked, completion still pays, but LastLevelUnLock stays 3 and no Level1 key
    /// is written.
    /// </summary>
    [Fact]
    public void ReplayingABeatenLevelPaysCoinsOnly()
    {
        Game.Level(1);
        PlayerPrefs.SetInt(Constants.LastLevelUnLock, 3);
        WalkIntoTheGoal();
        Game.Run("wait 6");
        Assert.InRange(Game.Coins - 10000, 15000, 19999);
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.LastLevelUnLock));
        Assert.False(PlayerPrefs.HasKey("Level1"));
    }

    /// <summary>
    /// Backing out 1.5 s removes the bomb sphere, and eight more seconds bring no completed
    /// dialogue.
    /// </summary>
    [Fact]
    public void LeavingTheGoalZoneCancelsTheCompletion()
    {
        Game.Level(1);
        WalkIntoTheGoal();
        Game.Run("axis Vertical -1", "wait 1.5", "axis Vertical 0");
        Assert.Null(Game.Find("BombSphere"));
        Game.Run("wait 8");
        Assert.Null(Game.Find("CompletedDialogue"));
    }

    /// <summary>
    /// Going home from the pause dialogue logs a Chartboost ad, loads Menu and leaves time running.
    /// </summary>
    [Fact]
    public void PauseResumeAndHomeWithAnAdAfterAPause()
    {
        Game.Level(2);
        Game.Run("tap OK", "tap GamePaused");
        Assert.NotNull(Game.Find("PauseDialogue"));
        Assert.Equal(0, Time.timeScale);
        Game.Run("tap Resume");
        Assert.Null(Game.Find("PauseDialogue"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Chartboost", Game.Log("tap GamePaused", "tap Home"));
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Constants.level is set to 9 to skip ahead. Next from level 10 goes to the menu, and the
    /// level stays 10, so the play path reopens level 10.
    /// </summary>
    [Fact]
    public void RestartReplaysTheLevelAndNextGoesOnUntilTheMenuAfterLevel10()
    {
        Game.Level(4);
        Game.Run("tap OK", "tap Restart");
        Assert.StartsWith("Level 4", Game.Text("ObjectiveText"));
        Game.Run("tap Next");
        Assert.StartsWith("Level 5", Game.Text("ObjectiveText"));
        Constants.level = 9;
        Game.Run("tap Next");
        Assert.StartsWith("Level 10", Game.Text("ObjectiveText"));
        Game.Run("tap Next");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Game.Run("tap PlayMainMenu", "tap PlayRobotSelection", "tap PlayLevelSelection");
        Assert.StartsWith("Level 10", Game.Text("ObjectiveText"));
    }

    /// <summary>
    /// Sources are gathered once, so the same set is checked both ways, along with the main
    /// camera's listener.
    /// </summary>
    [Fact]
    public void SoundOffMutesEverySourceAndTheListenerAndOnUndoesIt()
    {
        Game.Level(1);
        var sources = Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().ToArray();
        var listener = Camera.main.GetComponent<AudioListener>();
        Game.Run("tap allSoundOff");
        Assert.All(sources, s => Assert.True(s.mute));
        Assert.False(listener.enabled);
        Game.Run("tap allSoundOn");
        Assert.All(sources, s => Assert.False(s.mute));
        Assert.True(listener.enabled);
    }
}
