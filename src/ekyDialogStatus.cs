/*
 * Dialog status: still open or one of two buttons pushed; Num is 3.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyDialogStatus
{
	NowOpen = 0,
	PushButton01 = 1,
	PushButton02 = 2,
	Num = 3,
}
