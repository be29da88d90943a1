/*
 * Two AI behaviour modes, attack and evade; num equals their count.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum eAIMode
{
	Attack = 0,
	Evade = 1,
	num = 2,
}
