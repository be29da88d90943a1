/*
 * Digit sprites Zero to Nine; Num counts them, 10.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekySprNumber
{
	Zero = 0,
	One = 1,
	Two = 2,
	Three = 3,
	Four = 4,
	Five = 5,
	Six = 6,
	Seven = 7,
	Eight = 8,
	Nine = 9,
	Num = 10,
}
