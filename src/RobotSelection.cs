using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using HWRWeaponSystem;

/// <summary>
/// Cycles through robots and buys them with totalCoins. Ownership is stored under the key "Robot"
/// plus the index, where 1 means owned.
/// </summary>
public class RobotSelection : MonoBehaviour
{
    //weapon controller
    public WeaponController wc;

    //robot prefa array
    public GameObject[] Robots;

    //priceofthe robots
    public int[] RobotsPrices;

    //counnter
    private int counter;
    //permition to fire
    bool fire;

    //cam animtion
    public Animation cameraAnim;

    //play button
    public GameObject playButton;
    //buy buttons
    public GameObject buyButton;
    //total cash text
    public Text totalCashText;
    //price text
    public Text priceText;

    int random;

    // after start set all the robots on false
    void Start()
    {
        for (int i = 0; i < Robots.Length; i++)
        {
            Robots[i].SetActive(false);
        }
        // counter starts at 0, so the first robot is shown and selected.
        Robots[counter].SetActive(true);
        Constants.selectedRobots = counter;
        //suppose to open the buttons and some kindea settings for each robots
        if (!PlayerPrefs.HasKey(Constants.Robot0))
        {
            // A missing Robot0 key marks a first run. It grants 10000 coins and owns only robot 0.
            PlayerPrefs.SetInt(Constants.totalCoins, 10000);
            Debug.Log("pref set");
            PlayerPrefs.SetInt(Constants.Robot0, 1);
            PlayerPrefs.SetInt(Constants.Robot1, 0);
            PlayerPrefs.SetInt(Constants.Robot2, 0);
            PlayerPrefs.SetInt(Constants.Robot3, 0);
            PlayerPrefs.SetInt(Constants.Robot4, 0);
            PlayerPrefs.SetInt(Constants.Robot5, 0);
            PlayerPrefs.SetInt(Constants.LastLevelUnLock, 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        totalCashText.text = string.Empty + PlayerPrefs.GetInt(Constants.totalCoins);
        priceText.text = string.Empty + RobotsPrices[Constants.selectedRobots];
        if (fire)
        {
            // While fire is held, a random weapon launches every frame. The int Random.Range keeps
            // the index below Length.
            random = Random.Range(0, wc.WeaponLists.Length);
            wc.LaunchWeapon(random);
        }
    }

   
    //firecheck button down
    public void FireCheckDown()
    {
        // The controller is looked up on each press because the visible robot may have changed.
        wc = FindObjectOfType<WeaponController>();
        cameraAnim["RobotViewAnim"].speed = 1;
        cameraAnim.Play();
        fire = true;
    }

    //firechek button up
    public void FireCheckUp()
    {
        cameraAnim["RobotViewAnim"].speed = -1;
        // The camera animation rewinds from its end with speed -1.
        cameraAnim["RobotViewAnim"].time = cameraAnim["RobotViewAnim"].length;
        cameraAnim.Play();
        fire = false;
    }

    //next button
    public void NextRobot()
    {
        for (int i = 0; i < Robots.Length; i++)
        {
            Robots[i].SetActive(false);
        }
        // Wraps around, so with 6 robots index 5 goes to 0.
        if (counter < Robots.Length - 1)
        {
            counter++;
        }
        else
        {
            counter = 0;
        }

        //by using arrya
        Constants.selectedRobots = counter;
        //suppose to show the buy button or play buttons
        string r = "Robot" + counter;
        // A missing key reads as 0, so the robot counts as unowned and shows the buy button.
        if (PlayerPrefs.GetInt(r) == 1)
        {
            playButton.SetActive(true);
            buyButton.SetActive(false);
        }
        else
        {
            buyButton.SetActive(true);
            playButton.SetActive(false);
        }
        Robots[counter].SetActive(true);
    }

    //prev button
    public void PrevRobot()
    {
        for (int i = 0; i < Robots.Length; i++)
        {
            Robots[i].SetActive(false);
        }
        if (counter > 0)
        {
            counter--;
        }
        else
        {
            // Index 0 wraps to the last robot.
            counter = Robots.Length - 1;
        }
        Debug.Log(counter);
        //by using arrya
        Constants.selectedRobots = counter;
        Robots[counter].SetActive(true);
        //suppose to show the buy button or play buttons
        string r = "Robot" + counter;
        if (PlayerPrefs.GetInt(r) == 1)
        {
            playButton.SetActive(true);
            buyButton.SetActive(false);
        }
        else
        {
            buyButton.SetActive(true);
            playButton.SetActive(false);
        }
        Debug.Log(PlayerPrefs.GetInt(r) + "   :   " + r);
    }

    //play
    public void Play()
    {
        Application.LoadLevel("GamePlay");
    }

    //buy
    public void Buy()
    {
        // RobotsPrices must follow the order of Robots. With 10000 coins, an 8000 robot leaves
        // 2000. With too few coins nothing happens.
        if (RobotsPrices[Constants.selectedRobots] <= PlayerPrefs.GetInt(Constants.totalCoins))
        {
            string r = "Robot" + counter;
            Debug.Log(Constants.selectedRobots + "    :    " + r);
            PlayerPrefs.SetInt(r, 1);
            PlayerPrefs.SetInt(Constants.totalCoins, PlayerPrefs.GetInt(Constants.totalCoins) - RobotsPrices[Constants.selectedRobots]);
            playButton.SetActive(true);
            buyButton.SetActive(false);
        }
    }
}
