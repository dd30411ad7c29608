/*
 * Names six weapon stats an upgrade can change, valued zero through five in declaration order.
 */
using UnityEngine;

namespace Manoeuvre
{
    public enum WeaponUpgradesTypes
    {
        ShootRange,
        FireRate,
        HearRange,
        Damage,
        MeleeAttackDistance,
        AmmoCapacity,
    }
}
