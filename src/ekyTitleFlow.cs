/*
 * Title screen flow steps: fade-in and input, then game start, options with default and back,
 * sound toggles, restart and end.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyTitleFlow
{
	Start = 0,
	FadeIn_Wait = 1,
	Start_In = 2,
	Input_In = 3,
	Input_Wait = 4,
	Game_In = 5,
	Option_In = 6,
	OpenFeint_In = 7,
	SoundOn_In = 8,
	SoundOff_In = 9,
	Game_Start = 10,
	Option_Start = 11,
	Option_Input = 12,
	Option_Defaut_In = 13,
	Option_Back_In = 14,
	Option_Back_Wait = 15,
	Restart_Wait = 16,
	End = 17,
}
