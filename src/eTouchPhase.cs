using System;

[Serializable]
public enum eTouchPhase
{
	NONE = 0, None = 0,
	DOWN = 1, BEGAN = 1, Began = 1,
	MOVE = 2,
	UP = 3, ENDED = 3, Ended = 3,
}
