/*
 * After the base run, spins the optional back accessory about its local up axis at m_accRotSpd
 * degrees per second, stopping once the death animation has started.
 */
using System;
using UnityEngine;

[Serializable]
public class BelvevexOtm00 : BelvevexOtmBase
{
	public GameObject m_backAcc;

	public GameObject m_centerLaser;

	protected float m_accRotSpd;

	public BelvevexOtm00()
	{
		// 540 degrees per second is 1.5 turns per second.
		m_accRotSpd = 540;
	}

	public override void Awake()
	{
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Update()
	{
		Run();
	}

	protected override void Run()
	{
		base.Run();
		if (m_bDeathAnimStarted)
		{
			return;
		}
		if (m_backAcc)
		{
			m_backAcc.transform.Rotate(Vector3.up * m_accRotSpd * Time.deltaTime);
		}
	}	
}
