using UnityEngine;

/// <summary>
/// Moves from the main menu to robot selection to level selection, animating the new screen in and
/// playing the old one backwards.
/// </summary>
public class MenuUIManager : MonoBehaviour {

    //Different canvas that we have
    public GameObject mainMenuBg;
    public GameObject robotSelectionBg;
    public GameObject robotSelectionBgFireButton;
    public GameObject levelSelectionBg;

    //Animation component
    public Animation anim;

    //Loading GameObject
    public GameObject loading;

    //Exit pop up
    public GameObject exitPanel;

    //Button sounds
    public AudioClip buttonSound;
    public AudioSource aud;
	// Use this for initialization
	void Start ()
    {  
        //get audio source component
        aud = GetComponent<AudioSource>();
        exitPanel.SetActive(false);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // On Android the back button reports as Escape. Each press opens the exit panel and shows
        // an AppLovin ad.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //if user press on escape key, then show the appolvin on exit panel 
            exitPanel.SetActive(true);
            AdsManager.instance.ShowAppLovin();
        }
	}

    #region Common Methods

    //say yes

    public void Yes()
    {
        aud.PlayOneShot(buttonSound);
        Application.Quit();
    }

    //say no
    public void No()
    {
        aud.PlayOneShot(buttonSound);
        exitPanel.SetActive(false);
    }

    //on play button pressed show applovin ad
    public void PlayMainMenu()
    {
        aud.PlayOneShot(buttonSound);
        playAnimation(robotSelectionBg, mainMenuBg);
        // The fire button belongs only to the robot selection screen and is shown and hidden with
        // it.
        robotSelectionBgFireButton.SetActive(true);
        AdsManager.instance.ShowAppLovin();
    }

    // Back to Robot Selection Canvas
    public void BackRobotSelection()
    {
        aud.PlayOneShot(buttonSound);
        playAnimation(mainMenuBg, robotSelectionBg);
        robotSelectionBgFireButton.SetActive(false);
    }

    // Robot Selection Play Button
    public void PlayRobotSelection()
    {
        aud.PlayOneShot(buttonSound);
        playAnimation(levelSelectionBg, robotSelectionBg);
        robotSelectionBgFireButton.SetActive(false);
        AdsManager.instance.ShowInterstitial();
    }
    //Back to robot selection
    public void BackLevelSelection()
    {
        aud.PlayOneShot(buttonSound);
        playAnimation(robotSelectionBg, levelSelectionBg);
        robotSelectionBgFireButton.SetActive(true);
    }

    // Level Selection Play Button
    public void PlayLevelSelection()
    {
        aud.PlayOneShot(buttonSound);
        loading.SetActive(true);
        // The loading overlay is enabled before the load so it shows while GamePlay loads.
        Application.LoadLevel("GamePlay");
    }
    //plays the forward object's animation and the reverse object's animation backwards
    void playAnimation(GameObject forwardObject, GameObject reverseObject)
    {
        // A null object skips its half.
        if (forwardObject)
        {
            // anim is overwritten on each call and ends up holding the last object's Animation.
            anim = forwardObject.GetComponent<Animation>();
            anim[anim.clip.name].speed = 1;
            anim.Play();
        }
        if (reverseObject)
        {
            anim = reverseObject.GetComponent<Animation>();
            // Reversing starts at the clip's end. For a 0.5 s clip, time is set to 0.5 and speed
            // to -1 so it runs back to 0. Starting from 0 with speed -1 would end at once.
            anim[anim.clip.name].time = anim[anim.clip.name].length;
            anim[anim.clip.name].speed = -1;
            anim.Play();
        }
    }

    #endregion

    #region Register Methods on specified events

    //on ratus button pressed
    public void RateUs()
    {
        aud.PlayOneShot(buttonSound);
        AdsManager.instance.RateUs();
    }

    //on moreapps buttons pressed

    public void MoreApps()
    {
        aud.PlayOneShot(buttonSound);
        AdsManager.instance.MoreApps();
    }

    #endregion

}
