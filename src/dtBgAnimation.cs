/*
 * Spins this object around the world origin about the world y axis at rot_speed degrees per
 * second.
 */
using System;
using UnityEngine;

[Serializable]
public class dtBgAnimation : MonoBehaviour
{
	public double rot_speed;

	public dtBgAnimation()
	{
		rot_speed = 1.0;
	}

	public virtual void Update()
	{
		base.transform.RotateAround(Vector3.zero, Vector3.up, (float)(rot_speed * Time.deltaTime));
	}

	public virtual void Main()
	{
	}
}
