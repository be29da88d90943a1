/*
 * A flamethrower that fires up to m_shot_num level projectiles per extension. ExtendWep resets the
 * shot counter and the last-fire time. Each allowed LaunchProjectile call spawns a flame
 * projectile moving horizontally along the muzzle's heading and calls its ShotInit. It then spawns
 * an optional effect attached to the muzzle and spends one round.
 */
using UnityEngine;


[System.Serializable]
public class TortezaWepFlame : BelvevexWepBase {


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
        // Resetting here is the only way m_shot_cnt returns to zero, so each extension grants a
        // fresh set of shots.
        m_shot_cnt=0;

	   m_lastFire = Time.time;
    }

	public override bool	LaunchProjectile()
	{

		if(!base.LaunchProjectile())
		{
			return false;
	  	}
		// The cap is checked after the base check, so a refused call still goes through the base
		// weapon's own test first.
		if(m_shot_cnt>=m_shot_num)
		{
			return false;
		}

		
		m_lastFire = Time.time;
		
		m_shot_cnt++;		
			
		
		// accuracyの実装は別コンポーネント化する必要はあり。
		Vector3 spawnPosition = m_spawnTrans.position;
		
	
        Vector3 spawnVelocity = m_spawnTrans.rotation	*	Vector3.forward;
		// Dropping the vertical part keeps flames level. A forward of (0, 0.6, 0.8) becomes (0, 0,
		// 0.8), then (0, 0, 1) after normalising, so it travels at full muzzle speed. A muzzle
		// pointing straight up leaves a zero vector, which Normalize keeps at zero.
		spawnVelocity.y=0;
		spawnVelocity.Normalize();

		spawnVelocity	*= m_muzzleVelocity;

        // The prefab must carry TortezaProjFlame, and ShotInit must run after the projectile is
        // created.
        GameObject prj = this.CreateSingleProjectile (spawnPosition, Quaternion.identity, spawnVelocity);
        ((TortezaProjFlame)(prj.GetComponent (typeof(TortezaProjFlame)))).ShotInit ();

        // 発射エフェクトなどがある場合はシーン上に生成する
        if (m_fireEffect)
        {
            GameObject effect = BelvevexObjectManager.InstantiateObject(
                        m_fireEffect,
                        spawnPosition, 
                        m_spawnTrans.rotation) as GameObject;
            // The effect follows the muzzle, while the flame projectile uses identity rotation and
            // moves only by its velocity.
            effect.transform.parent = m_spawnTrans;
        }

		
		m_magAmmo-=1;
		if(m_magAmmo<=0)
			StartReload ();
		return true;

	}
}
