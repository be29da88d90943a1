/*
 * Extends the base update so that a second base spins about its z axis at a current speed, and two
 * head drills spin in opposite directions about y. SetBase2RotFactor scales only the second base's
 * current speed.
 */
using System;
using UnityEngine;

[Serializable]
public class TortezaOtm02 : BelvevexOtmBase
{
	public GameObject m_base2;

	public float m_base2RotSpeed;

	public GameObject m_headDrillL;

	public GameObject m_headDrillR;

	protected float m_base2CurrSpeed;

	public TortezaOtm02()
	{
	}

	public override void Awake()
	{
	}

	public override void Init()
	{
		base.Init();
		// Starts at factor 1 until SetBase2RotFactor is called.
		m_base2CurrSpeed = m_base2RotSpeed;
	}

	public override void Update()
	{
		Run();
	}

	protected override void Run()
	{
		base.Run();
	}

	protected override void BaseUpdate()
	{
		base.BaseUpdate();
		if (m_base2)
		{
			float fZ = m_base2.transform.localEulerAngles.z + m_base2CurrSpeed * Time.deltaTime;
			Vector3 angles = m_base2.transform.localEulerAngles;
			angles.z = fZ;
			m_base2.transform.localEulerAngles = angles;
		}
		if (m_headDrillL)
		{
			// The drills use the configured m_base2RotSpeed, so the factor does not affect them.
			// Left subtracts and right adds, which turns them opposite ways.
			float fZ = m_headDrillL.transform.localEulerAngles.y - m_base2RotSpeed * Time.deltaTime;
			Vector3 angles = m_headDrillL.transform.localEulerAngles;
			angles.y = fZ;
			m_headDrillL.transform.localEulerAngles = angles;
		}
		if (m_headDrillR)
		{
			float fZ = m_headDrillR.transform.localEulerAngles.y + m_base2RotSpeed * Time.deltaTime;
			Vector3 angles = m_headDrillR.transform.localEulerAngles;
			angles.y = fZ;
			m_headDrillR.transform.localEulerAngles = angles;
		}
	}

	public virtual void SetBase2RotFactor(float factor)
	{
		// With speed 90 and factor 0.5 the base turns at 45 degrees per second; factor 0 stops it.
		m_base2CurrSpeed = m_base2RotSpeed * factor;
	}
}
