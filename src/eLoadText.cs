/*
 * Loading text variants: white, black and a load message.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum eLoadText
{
	LoadingWhite = 0,
	LoadingBlack = 1,
	LoadMessage = 2,
}
