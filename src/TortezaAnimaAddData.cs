/*
 * Describes one named frame range cut from a clip, with its loop flag and wrap mode.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TortezaAnimaAddData : UnityScript.Lang.Array
{
	public string name;

	public int start_frame;

	public int end_frame;

	public bool loop_mode;

	public WrapMode wmode;
}
