/*
 * Special UI screens by number; None is 0.
 */
using UnityEngine;

public enum SpecialUI
{
    None=0,
    UpgradeRoleUI=1,
    UpgradeCarUI=2,
    GiftBagUI=3,
    RoleUI=4,
    CarUI=5,
}
