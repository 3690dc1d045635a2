using UnityEngine;
namespace HWRWeaponSystem
{
    /// <summary>
    /// On death, marks the DamageManager dead, plays Dead, counts the kill, credits MoneyPlus and
    /// ScorePlus to a BuyMenu if one exists, and destroys the object.
    /// </summary>
    public class PlayerDead : MonoBehaviour
    {
        
        //dissolve mayterial for ternt versions
        public Material dissolveMaterial;
        //score player
        public int ScorePlus = 1;
        //mone points
        public int MoneyPlus = 20;

        //not in use
        private float k = 8f;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        //suppose to give points on player death
        public void OnDead()
        {
            GetComponent<DamageManager>().isDead = true;
            GetComponent<Animator>().SetBool("Dead", true);
            BuyMenu buy = (BuyMenu)FindObjectOfType(typeof(BuyMenu));
            if (buy)
            {
                buy.Money += MoneyPlus;
                buy.Score += ScorePlus;
            }
            //count the kill, and once all the level's enemies are dead show its complete objective
            Constants.killCounter++;
            if (Constants.killCounter == Constants.totalEnemies)
            {
                LevelHandler.instance.ShowLevelCompleteObjective(Constants.level);
            }
            // The 4 second delay leaves the Dead animation time to play.
            Destroy(gameObject, 4f);
        }
    }
}
