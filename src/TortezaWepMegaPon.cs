/*
 * Fires one projectile per allowed call. It starts 2 units above the muzzle, moves horizontally
 * along the muzzle's heading, and is rotated to that heading with pitch and roll removed. The
 * optional effect shares that rotation and is attached to the muzzle, and each shot spends one
 * round.
 */
using UnityEngine;

[System.Serializable]
public class TortezaWepMegaPon : BelvevexWepBase {

	public override void Awake()
	{
		Init();
	} 
	
	// 装備時の初期化
	public override void Init()
	{
		base.Init();
	}


	public override void ExtendWep()
    {

        m_wepState = eWepState.Extend;

        if (m_modelRoot.animation[m_animExtend])
        {
            if (m_bReverseExtend)
            	m_modelRoot.animation[m_animExtend].speed = 1.0f;
                m_modelRoot.animation.Play(m_animExtend);
            
        }
        
		// Resetting the last-fire time on extension gives the base weapon a fresh time reference
		// for the next shot.
		m_lastFire = Time.time;
    }

  	public override bool	LaunchProjectile()
	{
		if(!base.LaunchProjectile())
		{
			return false;
		}
		
		m_lastFire = Time.time;
		
		// accuracyの実装は別コンポーネント化する必要はあり。
		Vector3 spawnPosition = m_spawnTrans.position;
		
		Quaternion	spawnRotation=m_spawnTrans.rotation;
		
		
		Vector3 spawnVelocity = m_spawnTrans.rotation	*	Vector3.forward;
		// Clearing the vertical component keeps the shot level. For a muzzle pitched 30 degrees,
		// the horizontal direction is then rescaled to full muzzle speed by the normalise and
		// multiply.
		spawnVelocity.y=0;
		spawnVelocity.Normalize();
		// Only the spawn point is raised; the velocity stays level.
		spawnPosition.y+=2.0f;

		spawnVelocity	*= m_muzzleVelocity;
		
			Quaternion rot=m_spawnTrans.rotation;
			// Pitch is cleared, then the angles are re-read before clearing roll. Setting Euler
			// angles re-derives them from the quaternion, so roll is cleared from the fresh values
			// and only the heading is left.
			Vector3 angles=rot.eulerAngles;
			angles.x=0;
			rot.eulerAngles=angles;
			angles=rot.eulerAngles;
			angles.z=0;
			rot.eulerAngles=angles;
		
		// Both the projectile and the effect use this heading-only rotation.
		GameObject	proj=this.CreateSingleProjectile(spawnPosition, rot, spawnVelocity);


        // 発射エフェクトなどがある場合はシーン上に生成する
        if (m_fireEffect)
        {
            GameObject effect = BelvevexObjectManager.InstantiateObject(
                        m_fireEffect,
                        spawnPosition, 
                        rot) as GameObject;
            effect.transform.parent = m_spawnTrans;
        }

		
		m_magAmmo-=1;
		if(m_magAmmo<=0)
			StartReload ();
		return true;

	}
}
