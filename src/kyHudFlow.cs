/*
 * HUD flow steps: open, wait, input and end stages for pause, dialog, tutorial and result screens,
 * with Normal as 19.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum kyHudFlow
{
	PauseOpen = 0,
	PauseOpen_Wait = 1,
	Pause_Input = 2,
	PauseEnd = 3,
	PauseEnd_Wait = 4,
	DialogOpen = 5,
	DialogOpen_Wait = 6,
	Dialog_Input = 7,
	DialogEnd = 8,
	DialogEnd_Wait = 9,
	TutorialOpen = 10,
	TutorialOpen_Wait = 11,
	Tutorial_Input = 12,
	TutorialEnd = 13,
	TutorialEnd_Wait = 14,
	ResultOpen = 15,
	ResultOpen_Wait = 16,
	Result_Input = 17,
	ResultEnd = 18,
	Normal = 19,
}
