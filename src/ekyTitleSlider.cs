/*
 * Two title-screen option sliders, BGM and SE, indexed 0 and 1.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekyTitleSlider
{
	BGM = 0,
	SE = 1,
}
