/*
 * Dialog text slots: the message and two button labels.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyDialogText
{
	Message = 0,
	Button01 = 1,
	Button02 = 2,
}
