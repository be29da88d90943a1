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

	// The machines' default weapons, under the two names the tables use (mtDefaultWeps and
	// BelvevexGameInfo; mtMatch). Garage.getEventArmIndex gives machine k every pair of weapons
	// 0-1, 2-3, ... except the pair 2k, 2k+1 as story rewards, so that pair is the one it starts
	// with: left 2k, right 2k+1, as mtDefaultWeps lists them.
	Wep_Lock = 0, GatlingGun = 0,
	Wep_Flyer = 1, MachineGun = 1,
	Wep_Lock_Lv2 = 2, MachineCanon = 2,
	Wep_TripleHominglaser = 3, RapidCanon = 3,
	Wep_kaminari = 4, TwinCanon = 4,
	Wep_Barrel = 5, LaserCanon = 5,
	Wep_Arrow = 6, TwinPile = 6,
	wep_uojisyoku = 7, GatlingPile = 7,
	Wep_Dragon = 8, ChainGun = 8,
	Wep_LSaber = 9, MissileLauncher = 9,
	Wep_Sylph = 10, HeavyCanon = 10,
	Wep_Tripod = 11, BurstCanon = 11,
	Wep_Lvl1Bolt = 12, HighMachineCanon = 12,
	wep_sonicbullet = 13, HighTwinCanon = 13,
	Wep_Lighityou = 14, VulcanCanon = 14,
	Wep_Helmet = 15, HighVulcanCanon = 15,
}
