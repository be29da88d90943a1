using System;

/// <summary>
/// Arm weapons 0..18 in the order of BelvevexGameLoader.m_wepName; the number indexes
/// mtParams.wepStats, the weapon texts (system text 32+w and 67+w) and the ArmFlag bits. SP, the
/// machine's own weapon, is 19 (system text 51).
/// </summary>
[Serializable]
public enum eWeapon
{
	lightlaser = 0,
	bazooka = 1,
	machinegun = 2,
	grenade = 3,
	beamrifle = 4,
	missile = 5,
	karasu = 6,
	bowgun = 7,
	magnum = 8,
	pilebunker = 9,
	cannon = 10,
	mine = 11,
	crosslaser = 12,
	deathframe = 13,
	pulselaser = 14,
	rocketpunch = 15,
	hammer = 16,
	mechapitcher = 17,
	megapon = 18,
	SP = 19,
}

