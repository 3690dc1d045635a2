using UnityEngine;

namespace HWRWeaponSystem
{
    /// <summary>
    /// Holds one static ObjectPoolManager shared by all callers. It stays null until assigned.
    /// </summary>
    public static class WeaponSystem
    {
        ///only use ObjectPool Manager

        public static ObjectPoolManager Pool;

    }
}
