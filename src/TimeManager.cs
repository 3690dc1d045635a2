using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Counts down the level time. At 0:00 it fails the level as a timeout.
/// </summary>
public class TimeManager : MonoBehaviour
{
    //level time
    public float levelTime;
    //timer
    private float timer;
    //minutes counter
    private int minutes;
    //second counter
    private int seconds;
    //time string
    private string timeNow;
    //time text
    public Text timerText;
    //time text dialogue
    public Text timeTextObjectiveDialogue;

    // at start setting the time depending on the level of the scene
    void Start()
    {
        //at level 1 , no time onit
        if (Constants.level == 1)
        {
            // Level 1 has no time limit because deactivating the object stops Update. The rest of
            // Start still runs.
            gameObject.SetActive(false);
            levelTime = 120;
        }
        //2 level
        else if (Constants.level == 2)
        {
            levelTime = 300;
        }
        //3 level
        else if (Constants.level == 3)
        {
            levelTime = 320;
        }//4 level
        else if (Constants.level == 4)
        {
            levelTime = 400;
        }//5 level
        else if (Constants.level == 5)
        {
            levelTime = 400;
        }//6 level
        else if (Constants.level == 6)
        {
            levelTime = 420;
        }//7 level
        else if (Constants.level == 7)
        {
            levelTime = 430;
        }
        //8 level
        else if (Constants.level == 8)
        {
            levelTime = 440;
        }
        //9 level
        else if (Constants.level == 9)
        {
            levelTime = 450;
        }
        //10 level
        else if (Constants.level == 10)
        {
            levelTime = 400;
        }
        // For example, 320 seconds gives 5 minutes 20 seconds.
        timer = levelTime;
        minutes = (int)timer / 60;
        seconds = (int)timer % 60;
        // These static flags outlive scene loads, so they are cleared for each level.
        Constants.GameFailed = false;
        Constants.timeUp = false;
    }

    //after thios checkin bool if game is not fail and time is not out, then timer will be decreesed
    void Update()
    {
        if (!Constants.GameFailed)
        {
            if (!Constants.timeUp)
            {
                // Scaled time is used, so timeScale 0 during pauses and dialogs stops the clock.
                timer -= Time.deltaTime;
                minutes = (int)timer / 60;
                seconds = (int)timer % 60;
            }
        }

        if (!Constants.timeUp)
        {
            // The int casts truncate, so time-up fires with under a second left. A timer of 0.7
            // reads 0:00.
            if (minutes == 0 && seconds == 0)
            {
                Constants.timeUp = true;
                GameUIController.instance.GameFailed();
            }
        }
        // Seconds are not zero-padded, so 65 seconds shows "1 : 5".
        timerText.text = minutes + " : " + seconds;
    }
}
