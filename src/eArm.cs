using System;

/// <summary>
/// Which arm holds a weapon. The HUD's hit marks are kyHudList 8 + arm + 1, so left is 0 and right
/// is 1; a projectile's unset arm, (eArm)(-1), gives the body mark.
/// </summary>
[Serializable]
public enum eArm
{
	LEFT = 0,
	RIGHT = 1,
	// The machine's own SP weapon.
	SPIRIT = 2,
	// No arm: the SP weapons' table rows and a weapon before its stats are read.
	None = 3,
}
