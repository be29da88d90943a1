/*
 * Event identifiers spaced 100 apart from Rookie_1 to Survival_1; Num, 1601, is one past the last.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyEvent
{
	Init = 0,
	Rookie_1 = 100,
	Rookie_2 = 200,
	Hope_1 = 300,
	Hope_2 = 400,
	Elite_1 = 500,
	Elite_2 = 600,
	Elite_3 = 700,
	Ace_1 = 800,
	Ace_2 = 900,
	Ace_3 = 1000,
	Grand_1 = 1100,
	Grand_2 = 1200,
	Master_1 = 1300,
	Master_2 = 1400,
	Master_3 = 1500,
	Survival_1 = 1600,
	Num = 1601,
}
