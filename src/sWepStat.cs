using System;

/// <summary>
/// One weapon's stats, a row of mtParams.wepStats or spWepStats. The rows fit the weapon texts: the
/// pile bunker (row 9) has the most HP damage and the shortest range, the bazooka, A5 missiles and
/// shuriken fire 3, 5 and 3 at once, and the light laser, machine gun and pulse laser fire
/// automatically.
/// </summary>
[Serializable]
public struct sWepStat
{
	public float range;
	public float speed;
	public float hpDamage;
	public float bpDamage;
	public int ammo;
	public int multifire;
	// Seconds.
	public float reloadTime;
	public eKnockback knockback;
	public bool automatic;
	public bool homing;
	// The homing turn rate; 0 where homing is false.
	public float angularVelo;
	public bool autoAim;
	// The arm the weapon's model is built for; on the other arm it is mirrored.
	public eArm modelArm;

	// The flag before modelArm is not read by the game.
	public sWepStat(float range, float speed, float hpDamage, float bpDamage, int ammo, int multifire, float reloadTime, eKnockback knockback, bool automatic, bool homing, float angularVelo, bool autoAim, bool unread, eArm modelArm)
	{
		this.range = range;
		this.speed = speed;
		this.hpDamage = hpDamage;
		this.bpDamage = bpDamage;
		this.ammo = ammo;
		this.multifire = multifire;
		this.reloadTime = reloadTime;
		this.knockback = knockback;
		this.automatic = automatic;
		this.homing = homing;
		this.angularVelo = angularVelo;
		this.autoAim = autoAim;
		this.modelArm = modelArm;
	}
}
