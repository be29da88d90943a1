using System;

/// <summary>
/// The eight machines, in the order of mtParams.otmStats and of their names at system text 16..23.
/// </summary>
[Serializable]
public enum eOTM
{
	MikaGarneff = 0,
	Serena = 1,
	Electra = 2,
	Kazahana = 3,
	TamamoSecond = 4,
	RedmoonLieseLotte = 5,
	Rappy = 6,
	Nia = 7,
}
