/*
 * Drops one projectile straight down from 2 units below the muzzle each time the base weapon
 * permits a shot. It also spawns an optional effect turned to the muzzle's heading with pitch and
 * roll removed, then spends one round.
 */
using UnityEngine;

[System.Serializable]
public class TortezaWepHammer : BelvevexWepBase {

	public override void Awake()
	{
		Init();
	} 
	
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
		
		// Straight down regardless of where the weapon points, so muzzle orientation only affects
		// the effect.
		Vector3 spawnVelocity = new Vector3 (0, -1, 0);
		spawnVelocity.Normalize();
		// Pitch is cleared first, and the angles are re-read before clearing roll. Unity
		// re-derives Euler angles from the quaternion after each set, so roll is cleared from
		// fresh values, leaving only the heading.
		Vector3 angles = spawnRotation.eulerAngles;
		angles.x=0;
		spawnRotation.eulerAngles = angles;
		angles = spawnRotation.eulerAngles;
		angles.z=0;
		spawnRotation.eulerAngles = angles;
		// The direction is still unit length, so this places the spawn point exactly 2 units below
		// the muzzle.
		spawnPosition += spawnVelocity * 2.0f;
		spawnVelocity	*= m_muzzleVelocity;

        // The projectile gets identity rotation; the flattened rotation is used only for the
        // effect.
        GameObject proj = this.CreateSingleProjectile (spawnPosition, Quaternion.identity, spawnVelocity);

        // 発射エフェクトなどがある場合はシーン上に生成する
        if (m_fireEffect)
        {	

			GameObject	effect = BelvevexObjectManager.InstantiateObject(
                        m_fireEffect,
                        spawnPosition, spawnRotation)	as GameObject;

        }

		
		m_magAmmo-=1;
		// The magazine count can only fall by one per successful call, so the reload starts
		// exactly on the emptying shot.
		if(m_magAmmo<=0)
        	StartReload ();

		return true;

	}
}
