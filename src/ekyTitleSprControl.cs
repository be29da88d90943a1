/*
 * Title screen sprite slots: buttons, fades, title images and option selections.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyTitleSprControl
{
	StartButton = 0,
	OptionButton = 1,
	Fade = 2,
	Title = 3,
	Option_In = 4,
	Option_Sel_Back = 5,
	Option_Sel_Default = 6,
	Title2 = 7,
	FadeBG = 8,
	OpenFeint = 9,
}
