/*
 * Weapon phases that BelvevexWepSPBase.Update switches on every frame.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum eWepState
{
	Idle = 0,
	Extend = 1,
	Fire = 2,
	Retract = 3,
}
