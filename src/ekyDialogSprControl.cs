/*
 * Dialog sprite slots: open, two buttons and fade; Num counts them.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyDialogSprControl
{
	Open = 0,
	Button01 = 1,
	Button02 = 2,
	Fade = 3,
	Num = 4,
}
