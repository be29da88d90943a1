/*
 * Pairs one AnimationClip with the frame ranges to cut from it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TortezaAnimaClipData : UnityScript.Lang.Array
{
	public TortezaAnimaAddData[] anima_add_data;

	public AnimationClip anima_clip;
}
