/*
 * Fires up to m_shot_num projectiles per extension, straight along the muzzle. ExtendWep resets
 * the shot counter and the last-fire time. Each call that passes the base check and the count cap
 * spawns one projectile, attaches an optional effect to the muzzle and spends one round.
 */
using UnityEngine;

[System.Serializable]
public class TortezaWepPileBunker : BelvevexWepBase {


        
//  同時発射数
        public int	m_shot_num=1;
//  発射状態管理
        private int	m_shot_cnt=0;
    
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
        
        // Zeroing the count here is what re-arms the weapon for another set of shots.
        m_shot_cnt=0;

	   m_lastFire = Time.time;
    }

	public override bool	LaunchProjectile()
	{
		if(!base.LaunchProjectile())
		{
			return false;
	  	}
		// With the default m_shot_num of 1, only the first allowed call after an extension fires.
		if(m_shot_cnt>=m_shot_num)
		{
			return false;
		}
		
		m_lastFire = Time.time;
		
		// Counted before spawning, so a call that passes the cap always consumes one slot.
		m_shot_cnt++;
		// accuracyの実装は別コンポーネント化する必要はあり。
		Vector3 spawnPosition = m_spawnTrans.position;
		
		Quaternion	spawnRotation=m_spawnTrans.rotation;
		

		// The spawn point is not offset, so the projectile starts exactly at the muzzle.
		Vector3 spawnVelocity = m_spawnTrans.rotation	*	Vector3.forward;
		spawnVelocity.Normalize();
		
		spawnVelocity	*= m_muzzleVelocity;

        this.CreateSingleProjectile(
                    spawnPosition, spawnRotation, spawnVelocity);

        // 発射エフェクトなどがある場合はシーン上に生成する
        if (m_fireEffect)
        {
            GameObject effect = BelvevexObjectManager.InstantiateObject(
                        m_fireEffect,
                        spawnPosition, 
                        m_spawnTrans.rotation) as GameObject;
            effect.transform.parent = m_spawnTrans;
        }

		
		m_magAmmo-=1;
		// The reload starts on the shot that brings the magazine to zero or below.
		if(m_magAmmo<=0)
			StartReload ();
		return true;

	}
}
