using UnityEngine;

/// <summary>
/// Holds the transform that hits are shown relative to: the player's robot.
/// </summary>
public class hitDirection : MonoBehaviour
{
    //singletone, set in Awake because PlayerInputController reads it in its Start
    public static hitDirection instance;
    public Transform target;

    void Awake()
    {
        instance = this;
    }
}
