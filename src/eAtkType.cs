/*
 * Attack sources left, right, special and both; num counts them, 4.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum eAtkType
{
	left = 0,
	right = 1,
	sp = 2,
	lr = 3,
	num = 4,
}
