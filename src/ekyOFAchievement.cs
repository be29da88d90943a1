/*
 * Achievement slots: first clear, all clear, and Otm00 to Otm07 clears; Num counts them, 10.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyOFAchievement
{
	First_Clear = 0,
	ALL_Clear = 1,
	Otm00_Clear = 2,
	Otm01_Clear = 3,
	Otm02_Clear = 4,
	Otm03_Clear = 5,
	Otm04_Clear = 6,
	Otm05_Clear = 7,
	Otm06_Clear = 8,
	Otm07_Clear = 9,
	Num = 10,
}
