/*
 * Dialog flow steps in order, from start through input to end.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyDialogFlow
{
	Start = 0,
	Start_In = 1,
	Input_Wait = 2,
	End_In = 3,
	End_Wait = 4,
	End = 5,
}
