using UnityEngine;

public class PlayerDestection : MonoBehaviour
{
    // script for enemy suppose to follow us

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// When the Player enters this trigger, the parent EnemyAi starts following the camera target.
    /// On levels 1 and 5 enemies already follow from Start.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        //if the object entered by the player , then it should follow the player 

        if (other.tag == "Player")
        {
            GetComponentInParent<EnemyAi>().follow = true;
            GetComponentInParent<EnemyAi>().target = Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target;
        }

    }
}
