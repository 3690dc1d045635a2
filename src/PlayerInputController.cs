using UnityEngine;
using HWRWeaponSystem;
using UnityEngine.UI;
/// <summary>
/// Spawns the chosen robot, gathers its launchers, and each physics step turns input into firing,
/// movement, animation flags and the health bar.
/// </summary>
public class PlayerInputController : MonoBehaviour
{
    //tags
    public string[] TargetTag = new string[] { "Enemy" };
    //player spawn points
    public Transform[] playerPositions;
    //rocket fire button
    public GameObject rocketFireButton;
    //for robot last
    public GameObject[] Robots;
    //player healtlhbar slider
    public Slider playerHealthSlider;
    //minimap
    public bl_MiniMap minimap;
    //animator
    public Animator PlayerAnimator;
    //horizontal input
    private float movementX;
    //vertical input
    private float movementY;
    //horizontal rotation input
    private float RotationX;
    //vertical rotation input
    private float RotationY;
    private bool once;
    //character comtroller
    private CharacterController controller;
    //singelton
    public static PlayerInputController instance;

    // called when player set up the finger
    public void StopMovement()
    {
        // Runs when the finger is lifted. It clears all inputs and leaves Idle as the only true
        // animation flag.
        once = true;
        movementX = 0;
        movementY = 0;
        RotationX = 0;
        RotationY = 0;
        Debug.Log("up movement");
        PlayerAnimator.SetBool("Walk", false);
        PlayerAnimator.SetBool("BackWalk", false);
        PlayerAnimator.SetBool("TurnRight", false);
        PlayerAnimator.SetBool("Idle", true);
        PlayerAnimator.SetBool("TurnLeft", false);
        PlayerAnimator.SetBool("WalkTurnRight", false);
        PlayerAnimator.SetBool("WalkTurnLeft", false);
    }
    //fire array of guns
    public WeaponLauncher[] weaponMachineGun;

    //fire array of rockets
    public WeaponLauncher[] weaponRocket;
    //not in use
    bool pressed = false;

    //following main cam target
    public UnityStandardAssets.Utility.SmoothFollow smoothFollowCam;
    //not in use
    bool testleft = false;
    //not in use
    bool testRight = false;
    //croosire preesed
    public Image crosshair;
    //audisource
    public AudioSource audiosource;
    //audiclip
    public AudioClip walkSound;

    //youknow by name this is speed controller
    public float speed = 6.0f;
    //jump speed
    public float jumpSpeed = 8.0F;
    //gravity
    public float gravity = 20.0F;
    //move direction
    private Vector3 moveDirection = Vector3.zero;

    //setting up the player , acording to player selection in the last scene , and setting ethe player spawn point , getting the all guns , according to the scene
    // Use this for initialization
    void Start()
    {

        // selectedRobots indexes this Robots array, so it must list robots in the same order as
        // RobotSelection. playerPositions is indexed by the 1-based level.
        Robots[Constants.selectedRobots].SetActive(true);
        minimap.m_Target =Robots[Constants.selectedRobots];
        controller = Robots[Constants.selectedRobots].GetComponent<CharacterController>();
        Robots[Constants.selectedRobots].transform.position = playerPositions[Constants.level - 1].transform.position;
        instance = this;
        Component[] wp = transform.gameObject.GetComponentsInChildren(typeof(WeaponLauncher));
        // FindGameObjectsWithTag returns only active objects, so the selected robot is activated
        // first to have its guns collected.
        GameObject[] AllMachinGun = GameObject.FindGameObjectsWithTag("MachineGun");
        GameObject[] AllLaucherObj = GameObject.FindGameObjectsWithTag("RocketGun");
        Debug.Log(AllMachinGun.Length + "    :::::    " + AllLaucherObj.Length);
        weaponMachineGun = new WeaponLauncher[AllMachinGun.Length];
        weaponRocket = new WeaponLauncher[AllLaucherObj.Length];
        for (int i = 0; i < AllMachinGun.Length; i++)
        {
              if(AllMachinGun[i].gameObject.tag == "MachineGun")
                {
                weaponMachineGun[i] = AllMachinGun[i].GetComponent<WeaponLauncher>();
                // Each launcher receives this script's TargetTag list.
                weaponMachineGun[i].TargetTag = TargetTag;
                }
            
        }
        for (int j = 0; j < AllLaucherObj.Length; j++)
        {
            if (AllLaucherObj[j].gameObject.tag == "RocketGun")
            {
                weaponRocket[j] = AllLaucherObj[j].GetComponent<WeaponLauncher>();
                weaponRocket[j].TargetTag = TargetTag;
            }
        }
        //if there is no gun, then rocket fire controller should be false
        if (AllLaucherObj.Length == 0)
        {
            // With no rocket launcher, the rocket button is hidden.
            rocketFireButton.SetActive(false);
        }
        else
        {
            //else true
            rocketFireButton.SetActive(true);
        }
        // The selected robot's Animator replaces any inspector value.
        PlayerAnimator = Robots[Constants.selectedRobots].GetComponent<Animator>();
        playerHealthSlider.maxValue = controller.gameObject.GetComponent<DamageManager>().HP;
        // The camera follows the robot's child "CameraFollowPoint", which enemies also use as
        // their target.
        smoothFollowCam.target = Robots[Constants.selectedRobots].transform.FindChild("CameraFollowPoint").transform;

        hitDirection.instance.target = Robots[Constants.selectedRobots].transform;
    }
    //not in use
    public void SetDownState()
    {
        Debug.Log(this.name);
        pressed = true;
    }

    //after fire controller pressed
    public void SetUpState()
    {
        pressed = false;
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        //oin fie controller, get the machingun and fire
        if (Constants.firePressed && weaponMachineGun.Length!=0)
        {
            // One randomly chosen launcher fires per physics step while the button is held. The
            // int Random.Range excludes its maximum, so the index stays in range.
            int randomMachinGun = Random.Range(0, weaponMachineGun.Length);
            weaponMachineGun[randomMachinGun].Shoot();
        }
        //oin rocket fire controller, get the rocket and fire
        if (Constants.RocketFirePressed && weaponRocket.Length!=0 )
        {
            int randomRocket = Random.Range(0, weaponRocket.Length);
            weaponRocket[randomRocket].Shoot();
        }
        //geting inputs
        movementX = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
        movementY = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");

        // Turning comes from the CnControls axes and movement from CrossPlatformInput.
        RotationX = CnControls.CnInputManager.GetAxis("Mouse X");
        RotationY =  CnControls.CnInputManager.GetAxis("Mouse Y");
      

        //if player pressed UP , then only play the given animations
        if (movementY >0)
        {
            // The walk sound restarts only after the previous one finishes, so plays never
            // overlap.
            if (!audiosource.isPlaying)
            {
                audiosource.PlayOneShot(walkSound);
            }
            PlayerAnimator.SetBool("Idle", false);

            PlayerAnimator.SetBool("Walk", true);
            PlayerAnimator.SetBool("BackWalk", false);
            // Movement is along the robot's local z. RotationX only sets animation flags here.
            moveDirection = controller.transform.TransformDirection(new Vector3(0f, 0, 1f));
            if (RotationX >0)
            {
                PlayerAnimator.SetBool("WalkTurnRight", true);
                PlayerAnimator.SetBool("WalkTurnLeft", false);
            }
            if (RotationX < 0)
            {
                PlayerAnimator.SetBool("WalkTurnLeft", true);
                PlayerAnimator.SetBool("WalkTurnRight", false);
            }
            if (RotationX == 0)
            {
                PlayerAnimator.SetBool("WalkTurnRight", false);
                PlayerAnimator.SetBool("WalkTurnLeft", false);
            }
        }
        //if player pressed down , then only play the given animations
        else if (movementY <0)
        {
            if (!audiosource.isPlaying)
            {
                audiosource.PlayOneShot(walkSound);
            }
            PlayerAnimator.SetBool("Idle", false);
            PlayerAnimator.SetBool("Walk", false);
            PlayerAnimator.SetBool("BackWalk", true);
            moveDirection = controller.transform.TransformDirection(new Vector3(0f, 0, -1f));
        }
        else
       { 
            //if player pressed neither up nor down, then idle animation will be played
            PlayerAnimator.SetBool("Idle", true);
            PlayerAnimator.SetBool("Walk", false);
            PlayerAnimator.SetBool("BackWalk", false);
            // With no input, horizontal motion stops.
            moveDirection = Vector3.zero;
        }
        if (RotationX < 0)
        {
            PlayerAnimator.SetBool("TurnLeft", true);
            PlayerAnimator.SetBool("Idle", false);
            PlayerAnimator.SetBool("TurnRight", false);
        }
       
        if (RotationX >0)
        {
            PlayerAnimator.SetBool("TurnRight", true);
            PlayerAnimator.SetBool("Idle", false);
            PlayerAnimator.SetBool("TurnLeft", false);
        }

        if (Input.GetButton("Jump"))
        {
            // In FixedUpdate, Time.deltaTime is the fixed step. speed scales the whole vector,
            // vertical included. At 0.02 s a forward step moves 1 × 0.02 × 6 = 0.12 units, and
            // gravity makes y -0.4 before scaling.
            moveDirection.y = jumpSpeed;
        }
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime * speed);
        // The health bar follows the robot's DamageManager HP every step.
        playerHealthSlider.value = controller.gameObject.GetComponent<DamageManager>().HP;
        // The flag check makes the fail sequence, with its coin payout, start once.
        if (!Constants.GameFailed)
        {
            //if player got 0 hp, then it suppose to show fail dialogue
            if (playerHealthSlider.value <= 0)
            {
                Constants.GameFailed = true;
                GameUIController.instance.GameFailed();
            }
        }
    }
}
