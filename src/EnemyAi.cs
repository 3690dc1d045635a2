using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Chases the target with the NavMeshAgent once follow is set, and stops and idles inside
/// stopDistance.
/// </summary>
public class EnemyAi : MonoBehaviour
{
    public NavMeshAgent agent;
    public Transform target; //Player position
    public float distance;   //distance between agent and player
    public bool follow;      // if player come to near the enemy, if observe the player then enemy will be follow true,
    public float stopDistance = 20;

    // Use this for initialization
    void Start()
    {
        //on level one and level five the enemy follows automatically
        if (Constants.level == 1 || Constants.level == 5)
        {
            follow = true;
        }

        //target is player
        if (follow)
        {
            // The target is the camera's follow point on the player robot, the same transform
            // PlayerDestection assigns.
            target = Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target;
        }
        // Facing is updated every 5 seconds after a 1 second delay, not every step, so the enemy
        // turns in jumps.
        InvokeRepeating("LookAt", 1, 5);
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        //only if enemy is not dead
        if (!GetComponentInParent<HWRWeaponSystem.DamageManager>().isDead && target)
        {
            //getting distance between agent and player
            distance = Vector3.Distance(transform.position, target.transform.position);

            //if distance between agent and player is less than the stop distance, then agent will be stop else it will move towards the player
            if (distance < stopDistance)
            {
                // Inside stopDistance the agent halts. Idle and Walk are always set as a pair so
                // only one is true.
                agent.Stop();
                //play idle animation
                agent.GetComponent<Animator>().SetBool("Idle", true);
                agent.GetComponent<Animator>().SetBool("Walk", false);
            }
            else
            {
                agent.Resume();
                agent.SetDestination(target.position);
                //play walk animation
                agent.GetComponent<Animator>().SetBool("Idle", false);
                agent.GetComponent<Animator>().SetBool("Walk", true);
            }
        }
        else
        {
            //stop the agent
            agent.Stop();
        }
    }

    // if observe the player , then agent will be rotate toward the player
    void LookAt()
    {
        if (target)
        {
            transform.LookAt(target.transform.position);
        }
    }
}
