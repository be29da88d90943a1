/*
 * Garage screen flow steps, from start through input, naming, results and dialogs, to transitions
 * into game, test, title or tournament, ending at End.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyGarageFlow
{
	Start = 0,
	Start_In = 1,
	Start_InWait = 2,
	Input_In = 3,
	Input_Wait = 4,
	Select_Wait = 5,
	Next_In = 6,
	Next_InWait = 7,
	Name_In = 8,
	Name_Keyboard_In = 9,
	Name_End = 10,
	Name_EndWait = 11,
	Result_In = 12,
	Result_End = 13,
	Result_EndWait = 14,
	Game_In = 15,
	Game_Start = 16,
	Test_In = 17,
	Test_Start = 18,
	Title_In = 19,
	Title_Start = 20,
	Tournament_In = 21,
	Tournament_Start = 22,
	Tournament_Wait = 23,
	Dialog_In = 24,
	Dialog_Wait = 25,
	End = 26,
}
