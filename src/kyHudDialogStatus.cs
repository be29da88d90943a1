/*
 * HUD dialog status: open or one of four pushes; Num is 5.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum kyHudDialogStatus
{
	NowOpen = 0,
	Push01 = 1,
	Push02 = 2,
	Push03 = 3,
	Push04 = 4,
	Num = 5,
}
