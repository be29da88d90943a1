/*
 * Replaces the base update with a tilt of the base driven by the movement vector: pitch comes from
 * the z movement and roll from the x movement.
 */
using System;
using UnityEngine;

[Serializable]
public class BelvevexOtm01 : BelvevexOtmBase
{

	// public:
	public BelvevexOtm01() {
	}
	public override void Awake() {
	}
	public override void Init() {
		base.Init(); }
	public override void Update() {
		Run(); }
	protected override void Run() {
		base.Run();
	}

	protected override void BaseUpdate() {
		if( m_base ){
			// Angles are set outright, not added: with m_maxBaseRot 20 and z movement 0.5 the base
			// pitches to exactly 10 degrees.
			float fX = m_maxBaseRot * m_vecMovement.z;
			Vector3 v = m_base.transform.localEulerAngles;

			 v.x = fX;
			 m_base.transform.localEulerAngles = v;

			 float fZ = m_maxBaseRot * m_vecMovement.x;
			 v = m_base.transform.localEulerAngles;
			 v.z = fZ;
			 m_base.transform.localEulerAngles = v;
		}
	}
}
