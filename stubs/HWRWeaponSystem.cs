// Stand-in for the HWR weapon system package: the classes and members the game calls, written
// from their callers. Launchers hit the nearest target outright; there are no bullets or pools.
using UnityEngine;

namespace HWRWeaponSystem
{
    public class DamageManager : MonoBehaviour
    {
        public int HP = 100;
        public bool isDead;

        // At 0 HP or below the object dies, through its PlayerDead where it has one.
        public void ApplyDamage(int damage)
        {
            if (HP <= 0)
            {
                return;
            }
            HP -= damage;
            var dead = GetComponent<PlayerDead>();
            if (HP <= 0 && dead)
            {
                dead.OnDead();
            }
        }
    }

    public class WeaponLauncher : MonoBehaviour
    {
        public string[] TargetTag = new string[0];
        public int Damage = 10;
        public float Range = 30, FireRate = 0.1f;
        // Fires by itself at whatever target comes in range, as the enemies' guns do.
        public bool AutoFire;
        public AudioClip Sound;
        float next;

        void FixedUpdate()
        {
            if (AutoFire && Target())
            {
                Shoot();
            }
        }

        // At most once a FireRate: plays the sound and damages the nearest live target in range.
        public void Shoot()
        {
            var owner = GetComponentInParent<DamageManager>();
            if (Time.time < next || (owner && owner.HP <= 0))
            {
                return;
            }
            next = Time.time + FireRate;
            var audio = GetComponent<AudioSource>();
            if (audio)
            {
                audio.PlayOneShot(Sound);
            }
            var target = Target();
            if (target)
            {
                target.ApplyDamage(Damage);
            }
        }

        DamageManager Target()
        {
            DamageManager nearest = null;
            float best = Range;
            foreach (var tag in TargetTag)
            {
                foreach (var go in GameObject.FindGameObjectsWithTag(tag))
                {
                    var dm = go.GetComponent<DamageManager>();
                    float d = Vector3.Distance(transform.position, go.transform.position);
                    if (dm && !dm.isDead && dm.HP > 0 && d <= best)
                    {
                        nearest = dm;
                        best = d;
                    }
                }
            }
            return nearest;
        }
    }

    public class WeaponController : MonoBehaviour
    {
        public WeaponLauncher[] WeaponLists;

        public void LaunchWeapon(int index) => WeaponLists[index].Shoot();
    }

    public class ObjectPoolManager : MonoBehaviour
    {
    }

    public class BuyMenu : MonoBehaviour
    {
        public int Money, Score;
    }
}
