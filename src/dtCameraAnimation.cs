using System;
using UnityEngine;

[Serializable]
public class dtCameraAnimation : MonoBehaviour
{
	public Transform target;

	public virtual void LateUpdate()
	{
		// Runs after Update so that it aims at the target's position for this frame.
		base.transform.LookAt(target);
	}

	public virtual void Main()
	{
	}
}
