using System;

/// <summary>
/// The four stages, in the order of BelvevexPrefabLoader.m_stages and of their names at system
/// text 12..15. The tournaments name three of them and the survival table three.
/// </summary>
[Serializable]
public enum eStage
{
	AIR_PALACE = 0,
	COVER_RAIN = 1,
	HOME_GROUND = 2,
	EarthMercury = 3,
}
