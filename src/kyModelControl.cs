/*
 * Rotates a model about the vertical axis from mouse input, writing the result to m_ModelControl
 * on each call to calc. Pressing Fire1 over m_Hit starts a drag that turns the model by horizontal
 * mouse motion. Releasing it starts a flick whose speed fades over one second. startTargetRotation
 * instead steps the angle toward a given value.
 */
using System;
using UnityEngine;

[Serializable]
public class kyModelControl : MonoBehaviour
{
	public Transform m_ModelControl;

	public float m_yRotation;

	public bool m_bHit;

	public bool m_bFlick;

	public float m_Accel;

	public Vector2 m_MouseStartPos;

	public float m_Delta;

	public bool m_Target;

	public float m_TargetRot;

	public kyPackSprObj m_Hit;

	public kyModelControl()
	{
	}

	public virtual void Start()
	{
		this.m_yRotation = 180f;
		this.m_Target = false;
	}

	public virtual void calc()
	{
		bool bIt = true;
		if (Input.GetButtonDown("Fire1") && this.m_Hit.isHit(Input.mousePosition) == bIt)
		{
			this.m_MouseStartPos.x = Input.mousePosition.x;
			this.m_MouseStartPos.y = Input.mousePosition.y;
			this.m_bHit = true;
		}
		if (this.m_bHit == bIt && Input.GetButtonUp("Fire1"))
		{
			this.m_bFlick = true;
			// Flick speed is the last frame's horizontal movement, because the drag step below
			// updates the start position every frame.
			this.m_Accel = this.m_MouseStartPos.x - Input.mousePosition.x;
			this.m_bHit = false;
		}
		if (this.m_bHit == bIt)
		{
			this.m_yRotation = this.m_yRotation + (this.m_MouseStartPos.x - Input.mousePosition.x);
			this.m_MouseStartPos.x = Input.mousePosition.x;
		}
		if (this.m_bFlick == bIt)
		{
			this.m_Delta += Time.deltaTime;
			// getDamp is applied to the already damped value, so the fade compounds and reaches
			// zero once a second has passed.
			this.m_Accel = this.getDamp(this.m_Accel, 1f, this.m_Delta);
			if (this.m_Accel == 0f)
			{
				this.m_bFlick = false;
				this.m_Delta = 0f;
			}
			this.m_yRotation = this.m_yRotation + this.m_Accel;
		}
		if (this.m_Target == bIt)
		{
			// Steps 5 degrees per call and snaps once within 10 degrees; the target is compared
			// without wrapping.
			if (this.m_TargetRot > this.m_yRotation)
			{
				this.m_yRotation = this.m_yRotation + 5f;
			}
			else
			{
				this.m_yRotation = this.m_yRotation - 5f;
			}
			if (Mathf.Abs(this.m_TargetRot - this.m_yRotation) < 10f)
			{
				this.m_yRotation = this.m_TargetRot;
				this.m_Target = false;
			}
		}
		// Wraps the angle back into 0 to 360 after drag, flick or target steps.
		if (this.m_yRotation < 0f)
		{
			this.m_yRotation = 360f + this.m_yRotation;
		}
		if (this.m_yRotation > 360f)
		{
			this.m_yRotation -= 360f;
		}
		this.m_ModelControl.eulerAngles = new Vector3(0f, this.m_yRotation, 0f);
	}

	public virtual float getDamp(float src, float time, float update)
	{
		// Linear fade: with time 1 and update 0.25, 75 percent of src is returned, and 0 once
		// update passes time.
		float damp = src * (time - update) / time;
		if (update > time)
		{
			damp = 0f;
		}
		return damp;
	}

	public virtual void startTargetRotation(float rot)
	{
		this.m_Target = true;
		this.m_TargetRot = rot;
	}

	public virtual void Main()
	{
		
	}
}
