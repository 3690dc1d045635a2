using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour
{
    private Slider hs;
    // Use this for initialization
    void Start()
    {
        //healthbar for enemys
        hs = GetComponent<Slider>();
        hs.maxValue = GetComponentInParent<HWRWeaponSystem.DamageManager>().HP;
    }

    // Update is called once per frame
    void Update()
    {
        // Mirrors the parent's HP every frame. At zero or below, the bar hides itself.
        hs.value = GetComponentInParent<HWRWeaponSystem.DamageManager>().HP;
        if (hs.value <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
