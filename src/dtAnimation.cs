/*
 * Rewinds and plays this object's default animation, and reports whether anything is playing.
 */
using System;
using UnityEngine;

[Serializable]
public class dtAnimation : MonoBehaviour
{
	public virtual void Update()
	{
	}

	public virtual void AnimaPlay()
	{
		// Rewinds the state named "Take 001" to zero before playing.
		base.animation["Take 001"].time = 0f;
		base.animation.Play();
	}

	public virtual bool IsPlay()
	{
		return base.animation.isPlaying;
	}

	public virtual void Main()
	{
	}
}
