/*
 * Selection modes for machine, garage, customisation, arms, name, event, tournament, spec, weapon
 * and results.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekySelectFlow
{
	MachineSel = 0,
	GarageSel = 1,
	CustomSel = 2,
	TourSel = 3,
	ArmLSel = 4,
	ArmRSel = 5,
	NameSel = 6,
	EventSel = 7,
	TnmtSel = 8,
	SpecSel = 9,
	WeaponSel = 10,
	ResultTnmtSel = 11,
	ResultSurvivalSel = 12,
}
