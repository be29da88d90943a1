/*
 * Describes one timed action as an eAction kind with a start time, a duration, a vector and an
 * untyped payload; the static actionList holds two identical Move entries.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexActionScript {
	public eAction action;
	public float time;
	public float duration;
	public Vector3 vec;
	public object obj;

	public static BelvevexActionScript[] actionList = {
			new BelvevexActionScript(eAction.Move,0,10,new Vector3(1f,0,0),null),
			new BelvevexActionScript(eAction.Move,0,10,new Vector3(1f,0,0),null)
	};
	
	public BelvevexActionScript(eAction in_action, float in_time, float in_duration, Vector3 in_vec, object in_obj) {
		action = in_action;
		time = in_time;
		duration = in_duration;
		vec = in_vec;
		obj = in_obj;
	}
}
