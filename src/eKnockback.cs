using System;

/// <summary>
/// Knockback kinds; each indexes a row of mtParams.knockbackStat and one of the garage's four
/// knockback texts.
/// </summary>
[Serializable]
public enum eKnockback
{
	Normal = 0,
	Suction = 1,
	Expansion = 2,
	Strong = 3,
}
