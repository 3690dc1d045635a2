using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the in-level dialogs, the kill counter, rewards, unlocking and the timeScale freezes.
/// </summary>
public class GameUIController : MonoBehaviour
{
    //singletone
    public static GameUIController instance;
    //alla vailablar
    private AudioSource[] allAudioSources;
    //game pause dialogue
    public GameObject GamePausedDialogue;
    //game failed dialogue
    public GameObject GameFailedDialogue;
    //game complete dialogue
    public GameObject GameCompletedDialogue;
    //total taget text
    public Text totalTargetText;
    //oobjective dialogue
    public GameObject objectiveDialogue;
    //objectives of the scene
    public string[] objectives;
    //objective text
    public Text objectiveText;
    //time up dialogue
    public GameObject timeUpDialogue;
    //button sound
    public AudioClip buttonSound;
    //audiosource 
    public AudioSource audioSource;
    //touch controls auds
    public GameObject touchControls;
    //bomb alert
    public GameObject bombalertText;

    //having in the start setting most otyf the bools and getting the objective of the current scene and pausing the game for player to read th objective
    void Start()
    {
        // These static flags outlive scene loads, so each gameplay scene clears them before play.
        Constants.GamePaused = false;
        Constants.firePressed = false;
        Constants.RocketFirePressed = false;
        Constants.attackonBomb = false;
        instance = this;
        objectiveDialogue.SetActive(true);
        // objectives is indexed by the 1-based level and needs one entry per level.
        objectiveText.text = string.Empty + objectives[Constants.level - 1];
        AdsManager.instance.HideBanner();
        // Play stays frozen until OK() sets timeScale back to 1 after the objective is read.
        Time.timeScale = 0;
        Constants.killCounter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Shown as kills over total, for example "3/8".
        totalTargetText.text = string.Empty + Constants.killCounter + "/" + Constants.totalEnemies;
    }

    /// <summary>
    /// Method for firing checking
    /// </summary>
    /// <param name="t"> bool value</param>
    public void FireMachineGun(bool t)
    {
        // PlayerInputController reads this flag every physics step and fires while it stays true.
        Constants.firePressed = t;
    }

    /// <summary>
    /// Method for firing checking
    /// </summary>
    /// <param name="t"> bool value</param>
    public void FireRocketGun(bool t)
    {
        Constants.RocketFirePressed = t;
    }

    //misssed the shoot
    void MissedHeadShot()
    {

    }

    //wait for remove the shoot message
    IEnumerator waitForRemoveMsg()
    {
        yield return new WaitForSeconds(2f);
    }

    // head shot method
    void HeadShotFire()
    {
        Handheld.Vibrate();
        StartCoroutine(waitForRemoveMsg());
    }

    // Open the pause dialoige
    public void GamePaused()
    {
        GamePausedDialogue.SetActive(true);
        Constants.GamePaused = true;
        audioSource.PlayOneShot(buttonSound);
        Time.timeScale = 0;
    }
    // If player get dead, then game dialogue should suppose to appear
    public void GameFailed()
    {
        Constants.GameFailed = true;
        StartCoroutine(WaitForGameFailed());
    }
    //wait method
    IEnumerator WaitForGameFailed()
    {
        // Failing still pays 1000 to 4999 coins, because the int Random.Range excludes its
        // maximum. The coins are credited before the wait.
        PlayerPrefs.SetInt(Constants.totalCoins, PlayerPrefs.GetInt(Constants.totalCoins) + UnityEngine.Random.Range(1000, 5000));
        yield return new WaitForSeconds(2f);
        //if times up, then game fail dialogue and setting the bool true
        if (Constants.timeUp)
        {
            // A timeout shows the time-up dialog instead of the generic failed one.
            timeUpDialogue.SetActive(true);
        }
        else
        {
            GameFailedDialogue.SetActive(true);
        }
        //suppose to fail the level on the bomb alert
        if (Constants.attackonBomb)
        {
            bombalertText.SetActive(true);
        }
        else
        {
            bombalertText.SetActive(false);
        }

        //show unity ad and pause the game until the player do some achvementh
        AdsManager.instance.ShowUnityAd();
        // The game freezes behind the dialog and ad.
        Time.timeScale = 0;
    }

    // if player have completed the scene,then game complete dialogue will be appear
    public void GameCompleted()
    {
        Constants.GameCompleted = true;
        StartCoroutine(WaitForGameCompleted());
    }

    //wait for game completed
    IEnumerator WaitForGameCompleted()
    {
        yield return new WaitForSeconds(2f);
        //getting false bools and open the complete dialogue and suffling the coins , unlocktinng the level and showng the unity ad
        GameCompletedDialogue.SetActive(true);
        Constants.GameCompleted = true;
        // A win pays 15000 to 19999 coins.
        PlayerPrefs.SetInt(Constants.totalCoins, PlayerPrefs.GetInt(Constants.totalCoins) + UnityEngine.Random.Range(15000, 20000));
        // Progress advances only when the highest unlocked level is beaten. With LastLevelUnLock
        // at 3, finishing level 3 stores 4 and sets "Level3" to 1, while replaying level 2 pays
        // coins only.
        if (Constants.level == PlayerPrefs.GetInt(Constants.LastLevelUnLock))
        {
            PlayerPrefs.SetInt(Constants.LastLevelUnLock, PlayerPrefs.GetInt(Constants.LastLevelUnLock) + 1);
            string r = "Level" + Constants.level;
            PlayerPrefs.SetInt(r, 1);
        }
        AdsManager.instance.ShowUnityAd();
        Time.timeScale = 0;
    }

    //on RESUME button pressed happen
    public void Resume()
    {
        GamePausedDialogue.SetActive(false);
        Constants.GamePaused = false;
        audioSource.PlayOneShot(buttonSound);
        Time.timeScale = 1;
    }

    //on HOME Button pressed happen

    public void Home()
    {
        Time.timeScale = 1;
        audioSource.PlayOneShot(buttonSound);
        // LoadScene takes effect at the end of the frame, so the ad call below still runs.
        SceneManager.LoadScene("Menu");

        //in case of upaused the game then suppose to show chartboost add
        if (Constants.GamePaused)
        {
          
            AdsManager.instance.ShowChartBoost();
        }

    }
    //on Restart button pressed happen
    public void Restart()
    {
        audioSource.PlayOneShot(buttonSound);
        SceneManager.LoadScene(Application.loadedLevelName);
    }
    //on NEXT button pressed happen

    public void Next()
    {
        audioSource.PlayOneShot(buttonSound);
        // Next loads levels 2 through 10; after level 10 it returns to the menu, where Play replays
        // level 10 and the menu runs unfrozen.
        if (Constants.level < 10)
        {
            Constants.level++;
            SceneManager.LoadScene("GamePlay");
        }
        else
        {
            Time.timeScale = 1;
            SceneManager.LoadScene("Menu");
        }
    }
    //on OK button pressed happen

    public void OK()
    {
        audioSource.PlayOneShot(buttonSound);
        objectiveDialogue.SetActive(false);
        Time.timeScale = 1;
    }
    //on RateUs button pressed happen
    public void RateUs()
    {
        audioSource.PlayOneShot(buttonSound);
        AdsManager.instance.RateUs();
    }

    //alert message showing

    void AlertMessgaeShow()
    {
        StartCoroutine(waitForMessgae());
    }

    IEnumerator waitForMessgae()
    {
        yield return new WaitForSeconds(4f);
    }
    //mute off
    public void allSoundOn()
    {
        // Only AudioSources that exist at this moment are changed.
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        // The AudioListener on the object named "Main Camera" is toggled too.
        GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled = true;
        for (int i = 0; i < allAudioSources.Length; ++i)
        {
            allAudioSources[i].mute = false;
        }
    }

    //mute ON
    public void allSoundOff()
    {
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled = false;
        for (int i = 0; i < allAudioSources.Length; ++i)
        {
            allAudioSources[i].mute = true;
        }

    }

    private void OnEnable()
    {

    }
    private void OnDisable()
    {

    }
}
