using UnityEngine;

/// <summary>
/// Enables the selected level's objective object and sets the enemy total shown by the kill
/// counter.
/// </summary>
public class LevelHandler : MonoBehaviour
{
    //level objectives as i said its level control handler
    public GameObject[] levelObjectives;
    //singletone
    public static LevelHandler instance;
    //bomb
    public GameObject plantedBomb;

    //at start setting the level objectives depending on the level that player have selected and setting the totalenemy
    void Start()
    {
        // The index is the 1-based level, so levelObjectives needs one entry per level.
        levelObjectives[Constants.level - 1].SetActive(true);
        plantedBomb.SetActive(false);
        instance = this;
        // Cleared here as well as in GameUIController, so either script's Start leaves it at zero.
        Constants.killCounter = 0;
        
        if (Constants.level==1)
        {
            // For example, level 3 starts showing "0/8".
            Constants.totalEnemies = 4;
        }
        if (Constants.level==2)
        {
            Constants.totalEnemies = 5;
        }
        if (Constants.level == 3)
        {
            Constants.totalEnemies = 8;
        }
        if (Constants.level == 4)
        {
            Constants.totalEnemies = 6;
        }
        if (Constants.level == 5)
        {
            Constants.totalEnemies = 9;
        }
        if (Constants.level == 6)
        {
            Constants.totalEnemies = 11;
        }
        if (Constants.level == 7)
        {
            Constants.totalEnemies = 8;
        }
        if (Constants.level == 8)
        {
            Constants.totalEnemies = 6;
        }
        if (Constants.level == 9)
        {
            Constants.totalEnemies = 13;
        }
        if (Constants.level == 10)
        {
            Constants.totalEnemies = 6;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    //on the level number 2 showing the planted bomb
    public void ShowLevelCompleteObjective(int levelnumber)
    {
        // The planted bomb appears only on level 2.
        if (Constants.level==2)
        {
            plantedBomb.SetActive(true);
        }
    }
}
