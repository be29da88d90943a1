/*
 * Tilts the base from the movement vector instead of the base update. After all updates each frame
 * it swings every oar about y in a sine wave, with alternating direction and a phase lag per pair
 * of oars.
 */
using System;
using UnityEngine;

[Serializable]
public class TortezaOtm05 : BelvevexOtmBase
{
	public Transform[] m_oar;

	// public:
	public TortezaOtm05() {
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

	public virtual void LateUpdate(){
		Transform tra= null;
		float fOffOar = 0;
		
		// oar
		fOffOar = 0;
		// Trace: oar 0 gets amplitude 30 and oar 1 gets -30. After each odd index the phase grows
		// by 0.5 and the amplitude shrinks by 5, so oars 2 and 3 get 25 and -25. The period is pi
		// seconds.
		int speed = 30;
		for( int i = 0; i < m_oar.Length; i++ ){
			float fY = Mathf.Sin(Time.time*2+fOffOar)*speed;
			Vector3 v = m_oar[i].localEulerAngles;
			v.y = fY;
			m_oar[i].localEulerAngles = v;
			speed *= -1;

			if( i%2 == 1){
				fOffOar += 0.5f;
				speed -= 5;
			}
		}
	}
}
