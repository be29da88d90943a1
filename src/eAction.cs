/*
 * Action kinds: movement, three attacks and jump, numbered 0 to 4.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum eAction
{
	Move = 0,
	Atk1 = 1,
	Atk2 = 2,
	Atk3 = 3,
	Jump = 4,
}
