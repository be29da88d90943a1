/*
 * Top-level scenes the game moves between: title, garage and game.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum GameLevel
{
	Title = 0,
	Garage = 1,
	Game = 2,
}
