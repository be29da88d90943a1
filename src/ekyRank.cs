/*
 * Ranks numbered from Rookie (0) to Master (5), then Survival (6).
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyRank
{
	Rookie = 0,
	Hope = 1,
	Elite = 2,
	Ace = 3,
	Grand = 4,
	Master = 5,
	Survival = 6,
}
