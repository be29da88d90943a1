using System;

/// <summary>
/// The mode of a battle: the garage starts it under one name and BelvevexGame reads it under the
/// other.
/// </summary>
[Serializable]
public enum eGameMode
{
	eGM_STORY = 0,
	// Tournament fights: timed, with retry.
	TOURNAMENT_1 = 1, survival = 1,
	// The survival run: HP carried over from fight to fight, and a score.
	TOURNAMENT_2 = 2, karma_battle = 2,
	// The test drive.
	FREE = 3, battle = 3,
	// The tutorial and the first battle.
	SURVIVAL = 4, tutorial = 4,
	VS_COM = 5,
}
