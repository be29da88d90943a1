using System;

/// <summary>
/// The mode of a battle.
/// </summary>
[Serializable]
public enum eGameMode
{
	eGM_STORY = 0,
	// Tournament fights: timed, with retry.
	TOURNAMENT = 1,
	// The survival run: HP carried over from fight to fight, and a score.
	SURVIVAL = 2,
	// The test drive.
	FREE = 3,
	// The tutorial and the first battle.
	TUTORIAL = 4,
	VS_COM = 5,
}
