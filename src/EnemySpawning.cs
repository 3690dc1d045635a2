using UnityEngine;

public class EnemySpawning : MonoBehaviour
{
    //enemy spawn points
    public GameObject[] LevelBaseEnemies;
    //enemy
    public GameObject enemyPrefab;
    private int counter;

    // Use this for initialization
    void Start()
    {
        //spawn the enemy depending on the level
        while (counter<LevelBaseEnemies[Constants.level-1].transform.childCount)
        {
            // Constants.level is 1-based. One enemy spawns at each child of that level's spawn
            // root, with no rotation.
            Instantiate(enemyPrefab, LevelBaseEnemies[Constants.level - 1].transform.GetChild(counter).transform.position, Quaternion.identity);
            counter++;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
