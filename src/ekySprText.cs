/*
 * Text sprite slots: names, machine specs, tournament class and rank, list rows, result, event
 * message and six survival lines; Num is 19.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum ekySprText
{
	OtmName = 0,
	OtmNameTmp = 1,
	MachineName = 2,
	MachineSpec = 3,
	TnmtClass = 4,
	TnmtRank = 5,
	List01 = 6,
	List02 = 7,
	List03 = 8,
	List04 = 9,
	Result = 10,
	EventMessage = 11,
	MachineSpec2 = 12,
	Survival01 = 13,
	Survival02 = 14,
	Survival03 = 15,
	Survival04 = 16,
	Survival05 = 17,
	Survival06 = 18,
	Num = 19,
}
