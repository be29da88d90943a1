/*
 * A serializable list of a touch's phases: none, down, move and up.
 */
using System;

[Serializable]
public enum eTouchPhase
{
	NONE = 0,
	DOWN = 1,
	MOVE = 2,
	UP = 3,
}
