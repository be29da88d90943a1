/*
 * Colour regions body, left and right; num counts them, 3.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum edtColorArea
{
	body = 0,
	left = 1,
	right = 2,
	num = 3,
}
