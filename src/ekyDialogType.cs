/*
 * Dialog kinds: a yes/no choice or a single OK.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyDialogType
{
	YesNo = 0,
	OK = 1,
}
