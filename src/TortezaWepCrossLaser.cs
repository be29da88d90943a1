/*
 * Fires up to m_shot_num projectiles per extension. ExtendWep resets the shot counter and
 * backdates the last-fire time by m_delay_ofs. Each LaunchProjectile call that passes the base
 * check and the count cap spawns one projectile at the muzzle and spends one round.
 */
using UnityEngine;

[System.Serializable]
public class TortezaWepCrossLaser : BelvevexWepBase {

    public float m_delay_ofs=0f;
//  同時発射数
        public int	m_shot_num=1;
//  発射状態管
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
        m_shot_cnt=0;

 	   // Recording the last shot m_delay_ofs seconds early shifts the timing the base weapon works
 	   // from. For example, 0.5 makes the previous shot appear half a second older.
 	   m_lastFire = Time.time - m_delay_ofs;
    }
	public override bool	LaunchProjectile()
	{
		if(!base.LaunchProjectile())
		{
			return false;
	  	}
		// Once m_shot_cnt reaches m_shot_num, further calls fail until ExtendWep resets the
		// counter.
		if(m_shot_cnt>=m_shot_num)
		{
			return false;
		}
		m_lastFire = Time.time;
		
		// The counter advances before spawning, so with m_shot_num of 2 exactly two calls per
		// extension get through.
		m_shot_cnt++;
		// accuracyの実装は別コンポーネント化する必要はあり。
		Vector3 spawnPosition = m_spawnTrans.position;
	
		Quaternion	spawnRotation=m_spawnTrans.rotation;
		

		Vector3 spawnVelocity = m_spawnTrans.rotation	*	Vector3.forward;
		spawnVelocity.Normalize();

		spawnVelocity	*= m_muzzleVelocity;

        this.CreateSingleProjectile(spawnPosition, spawnRotation, spawnVelocity);

        // 発射エフェクトなどがある場合はシーン上に生成する
        if (m_fireEffect)
        {
            // Unlike the other weapons, this effect is not parented, so it stays where it spawned.
            GameObject effect = BelvevexObjectManager.InstantiateObject(
                        m_fireEffect,
                        spawnPosition, 
                        m_spawnTrans.rotation) as GameObject;
        }

		
		m_magAmmo-=1;
		if(m_magAmmo<=0)
			StartReload ();
		return true;

	}
}
