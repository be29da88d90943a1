using System;

/// <summary>
/// The slots of BelvevexGUIManager.m_guiObjects, in the order of BelvevexGUIManager.eButton: aim is
/// the pointer, slot 11, which BelvevexPlayer reads as GetGUIButton(11).
/// </summary>
[Serializable]
public enum eGUIButton
{
	zoom = 0,
	left = 1,
	right = 2,
	body = 3,
	jump = 4,
	search = 5,
	recover = 6,
	pause = 7,
	stick = 8,
	pad = 9,
	edge = 10,
	aim = 11,
}
