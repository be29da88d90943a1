/*
 * Checks that a pilebunker with the override flag set takes its range, muzzle velocity, magazine
 * size, reload time, fire mode and arm from its weapon-table row.
 */
using UnityEngine;
using Xunit;

public class WeaponStatTests : GameTest
{
    [Fact]
    public void An_arm_weapon_takes_its_stats_from_its_own_row_of_the_weapon_table()
    {
        BelvevexWepBase pile = Load<BelvevexWepBase>(w => { w.m_type = eWeapon.pilebunker; w.m_overridePrefabStats = true; });

        Assert.Equal(20f, pile.GetRange());
        // The expected muzzle velocity is the table value 35 scaled by 3, that is 105.
        Assert.Equal(35f * 3f, pile.m_muzzleVelocity);
        Assert.Equal(8, pile.GetMagAmmo());
        Assert.Equal(7f, pile.m_reloadTime);
        Assert.False(pile.m_bHoldToFire);
        Assert.Equal(eArm.RIGHT, pile.m_modelArm);
    }
}
