using System;

/// <summary>
/// A battle's result.
/// </summary>
[Serializable]
public enum eResult
{
	none = 0,
	win = 1,
	lose = 2,
	draw = 3,
}
