/*
 * Loops the named base animation on m_otmRoot. Each frame it tilts the whole body from the
 * movement vector, and it stops both once the death animation has started.
 */
using System;
using UnityEngine;

[Serializable]
public class BelvevexOtm03 : BelvevexOtmBase
{

	public GameObject m_base2;

	public string m_baseAnimation;
	// public:
	public BelvevexOtm03() {
	}
	public override void Awake() {
	}
	public override void Init() {
		base.Init();
		// Plays the animation through m_otmRoot's Animation component, so m_otmRoot needs one.
		m_otmRoot.animation.Play( m_baseAnimation );
	}
	public override void Update() {
		Run(); }
	protected override void Run() {
		base.Run();	

		if( m_bDeathAnimStarted ) return;

		// body
		if( m_bActiveAnims && !m_otmRoot.animation.IsPlaying( m_baseAnimation ) ){
			m_otmRoot.animation.Play( m_baseAnimation );
		}	
		float fX = m_maxBodyRot * m_vecMovement.z;
		Vector3 v = transform.localEulerAngles;
		
		v.x = fX;
		transform.localEulerAngles = v;
			
		// Roll is negated: with m_maxBodyRot 15 and x movement 1 the body rolls to -15 degrees.
		float fZ = -m_maxBodyRot * m_vecMovement.x;
		v = transform.localEulerAngles;
		v.z = fZ;
		transform.localEulerAngles = v;
	}
}
