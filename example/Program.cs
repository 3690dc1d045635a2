// The start: lays out the Menu and GamePlay scenes and plays them with commands typed on standard
// input, one a line (see README.md), until the input ends or the game quits.
using System;
using UnityEngine;

PlayerPrefs.file = "robot-shooter.prefs";
Scenes.Start();
string line;
while (!Application.quitting && (line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}
