/*
 * Four diagonal movement directions; num equals their count, 4.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum edtAnimaMove
{
	left_down = 0,
	right_down = 1,
	left_up = 2,
	right_up = 3,
	num = 4,
}
