/*
 * Two colour types; num equals their count, 2.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum edtColorType
{
	type1 = 0,
	type2 = 1,
	num = 2,
}
