/*
 * Cuts frame ranges from AnimationClips into named clips on this object's Animation component.
 * Callers then drive each clip by a pair of clip index and entry index. Awake must run before the
 * other methods, because they look clips up by the names it sets. Each play method first copies
 * the entry's wmode onto the whole component, then starts the clip by name.
 */
using System;
using UnityEngine;

[Serializable]
public class TortezaAnimaManager : MonoBehaviour
{
	public TortezaAnimaClipData[] anima_data;

	public virtual void Awake()
	{
		for (int i = 0; i < anima_data.Length; i++)
		{
			for (int j = 0; j < anima_data[i].anima_add_data.Length; j++)
			{
				// Unnamed entries get "anima" followed by the clip index and entry index, e.g.
				// clip 1, entry 2 becomes "anima1_2", so no two entries share a name.
				if (anima_data[i].anima_add_data[j].name == string.Empty)
				{
					anima_data[i].anima_add_data[j].name = "anima" + i + "_" + j;
				}
				// Each entry becomes a separate clip from start_frame to end_frame, with loop_mode
				// passed as AddClip's last argument.
				base.animation.AddClip(anima_data[i].anima_clip, anima_data[i].anima_add_data[j].name, anima_data[i].anima_add_data[j].start_frame, anima_data[i].anima_add_data[j].end_frame, anima_data[i].anima_add_data[j].loop_mode);
			}
		}
	}

	public virtual void PlayAnima(int clip_no, int add_no)
	{
		base.animation.wrapMode = anima_data[clip_no].anima_add_data[add_no].wmode;
		base.animation.Play(anima_data[clip_no].anima_add_data[add_no].name);
	}

	public virtual void CrossFadeAnima(int clip_no, int add_no)
	{
		base.animation.wrapMode = anima_data[clip_no].anima_add_data[add_no].wmode;
		base.animation.CrossFade(anima_data[clip_no].anima_add_data[add_no].name);
	}

	public virtual void PlayQueuedAnima(int clip_no, int add_no)
	{
		base.animation.wrapMode = anima_data[clip_no].anima_add_data[add_no].wmode;
		base.animation.PlayQueued(anima_data[clip_no].anima_add_data[add_no].name);
	}

	public virtual void CrossFadeQueuedAnima(int clip_no, int add_no)
	{
		base.animation.wrapMode = anima_data[clip_no].anima_add_data[add_no].wmode;
		base.animation.CrossFadeQueued(anima_data[clip_no].anima_add_data[add_no].name);
	}

	public virtual bool IsPlayAnima(int clip_no, int add_no)
	{
		return base.animation.IsPlaying(anima_data[clip_no].anima_add_data[add_no].name);
	}

	public virtual void StopAnima(int clip_no, int add_no)
	{
		// A negative index in either argument stops every animation on the component instead of a
		// single clip.
		if (clip_no >= 0 && add_no >= 0)
		{
			base.animation.Stop(anima_data[clip_no].anima_add_data[add_no].name);
		}
		else
		{
			base.animation.Stop();
		}
	}

	public virtual void SpeedAnima(int clip_no, int add_no, double sp)
	{
		// This sets the playback speed of the entry's AnimationState; a negative value plays it
		// backwards.
		base.animation[anima_data[clip_no].anima_add_data[add_no].name].speed = (float)sp;
	}

	public virtual void TimeAnima(int clip_no, int add_no, double time)
	{
		base.animation[anima_data[clip_no].anima_add_data[add_no].name].time = (float)time;
	}

	public virtual double LengthAnima(int clip_no, int add_no)
	{
		// Returns the length in seconds of the cut clip's state.
		return base.animation[anima_data[clip_no].anima_add_data[add_no].name].length;
	}

	public virtual void BackAnima(int clip_no, int add_no)
	{
		// Sets the state to run backwards from its end, with speed -1 and time at the length. It
		// does not start playback.
		base.animation[anima_data[clip_no].anima_add_data[add_no].name].speed = -1f;
		base.animation[anima_data[clip_no].anima_add_data[add_no].name].time = base.animation[anima_data[clip_no].anima_add_data[add_no].name].length;
	}

	public virtual void Main()
	{
	}
}
