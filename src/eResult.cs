using System;

/// <summary>
/// A battle's result: the battle writes one spelling and the garage reads the other.
/// </summary>
[Serializable]
public enum eResult
{
	none = 0, NONE = 0, unknown = 0,
	win = 1, victory = 1,
	lose = 2,
	draw = 3,
}
