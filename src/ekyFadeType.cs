/*
 * Fade kinds: white or black, in or out, plus targeted white fades.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyFadeType
{
	White_In = 0,
	White_Out = 1,
	Black_In = 2,
	Black_Out = 3,
	White_In_Target = 4,
	White_Out_Target = 5,
}
