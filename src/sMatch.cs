using System;

/// <summary>
/// One match of mtMatch.match: the enemy's machine and its left and right weapons. The AI level and
/// the name label the row only; the shown name and the AI come from other tables.
/// </summary>
[Serializable]
public struct sMatch
{
	public eOTM enemyOTM;
	public eWeapon enemyArmLeft;
	public eWeapon enemyArmRight;

	public sMatch(eOTM otm, eWeapon armLeft, eWeapon armRight, eAILevel level, string name)
	{
		enemyOTM = otm;
		enemyArmLeft = armLeft;
		enemyArmRight = armRight;
	}
}
