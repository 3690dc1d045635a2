using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the start's own scenes with its typed commands, as a player would.
static class Game
{
    public static void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Commands.Run(line);
        }
    }

    // What the game logs while the commands run.
    public static string Log(params string[] lines)
    {
        var was = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Run(lines);
        }
        finally
        {
            Console.SetOut(was);
        }
        return log.ToString();
    }

    // A first start, at the main menu.
    public static void Menu()
    {
        PlayerPrefs.DeleteAll();
        Application.quitting = false;
        Time.timeScale = 1;
        Run("axis Horizontal 0", "axis Vertical 0", "axis Mouse X 0", "release Jump");
        Constants.level = 1;
        Scenes.Start();
    }

    // A level with a robot chosen on robot selection; its objective is showing.
    public static void Level(int level, int robot = 0)
    {
        Menu();
        for (int i = 0; i < robot; i++)
        {
            Run("tap NextRobot");
        }
        Constants.level = level;
        Run("tap PlayLevelSelection");
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static string Text(string name) => Find(name).GetComponent<Text>().text;
    public static int Coins => PlayerPrefs.GetInt(Constants.totalCoins);
    public static GameObject Robot => GameObject.FindGameObjectsWithTag("Player")[0];
    public static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");
}
