/*
 * Colour owners: the player and three enemies; num counts them, 4.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum edtColorOwnerType
{
	player = 0,
	enemy1 = 1,
	enemy2 = 2,
	enemy3 = 3,
	num = 4,
}
