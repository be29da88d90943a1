/*
 * HUD gauge slots: BP, both arms, body and HP.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum kyHudGauge
{
	BP = 0,
	ArmsL = 1,
	ArmsR = 2,
	Body = 3,
	HP = 4,
}
