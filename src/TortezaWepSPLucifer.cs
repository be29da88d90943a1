/*
 * A special weapon that releases a timed volley of missiles from a set of spawn points.
 * LaunchProjectile only spends a round and resets m_missile_cnt. Each later Firing call releases
 * at most one missile, once the fire time passes that missile's slot, until m_missile_num have
 * gone out. Every missile gets velocity, owner and enemy from its spawn point, plays the fire
 * sound and may spawn an effect.
 */
using UnityEngine;

[System.Serializable]
public class TortezaWepSPLucifer : BelvevexWepSPBase {
	// 発射する子機ミサイルのスポーン可能位置
	public Transform[]	m_missileSpawnTrans;

	protected int 	m_missile_cnt=0;
	public	int	m_missile_num=0;
	// 子機ミサイル発射間隔
	public	float	m_missile_itv=0;


	public override bool LaunchProjectile()
	{
			
	
		if(!base.LaunchProjectile())
		{
			return false;
  		}
		m_magAmmo-=1;
		if(m_magAmmo<=0)
			StartReload ();
	
		
		// Resetting here starts a new volley from the first spawn point.
		m_missile_cnt=0;

		return true;
	}


	private void MissileCreate()
	{
		Vector3 spawnPosition = new Vector3 ();
		Quaternion	spawnRotation = new Quaternion ();
		// Projectileがセットされてたら投射処理を
		
		if(m_projectile != null)
		{
			
			// accuracyの実装は別コンポーネント化する必要はあり。
				spawnPosition = m_missileSpawnTrans[m_missile_cnt].position;
	
		
				spawnRotation=m_missileSpawnTrans[m_missile_cnt].rotation;
		
			
				// Normalising then scaling gives muzzle speed along the spawn point's forward.
				Vector3 spawnVelocity = m_missileSpawnTrans[m_missile_cnt].rotation* Vector3.forward;
				spawnVelocity.Normalize();
			
				spawnVelocity	*= m_muzzleVelocity;
				// Zeroing y after scaling shortens the horizontal speed. A spawn point pitched 30
				// degrees keeps about 0.87 of muzzle speed.
				spawnVelocity.y=0;

				// Only pitch is cleared, so the missile keeps any roll from its spawn point.
				Vector3 angles = spawnRotation.eulerAngles;
				angles.x=0;
				spawnRotation.eulerAngles = angles;
				
        			GameObject proj = BelvevexObjectManager.InstantiateObject(
                        		m_projectile, spawnPosition, spawnRotation) as GameObject;

			if(proj!=null)
			{


            			((BelvevexProjBase)(proj.GetComponent(typeof(BelvevexProjBase)))).SetInitialVelocity(spawnVelocity);
            			((BelvevexProjBase)(proj.GetComponent(typeof(BelvevexProjBase)))).SetOwner(m_owner);

				((BelvevexProjBase)(proj.GetComponent(typeof(BelvevexProjBase)))).SetEnemyObj();
				}			


        // ミサイル発射SE鳴らす
			m_sound_manager.play((int)m_se_no, transform.position, false);


        }
        //発射エフェクトなどがある場合はシーン上に生成する
		
     	if(m_fireEffect)
     	{
            GameObject effect = BelvevexObjectManager.InstantiateObject(
                        m_fireEffect,
                        spawnPosition, spawnRotation) as GameObject;
            
            // The effect is attached to the same spawn point the missile used, so it follows that
            // point.
            effect.transform.parent = m_missileSpawnTrans[m_missile_cnt];
            
     	}
  
	}
	
	public override void Firing()
	{
		base.Firing();
		
		// Missile i is due once the fire time reaches i times m_missile_itv plus m_fireDelay. With
		// an interval of 0.2 and a delay of 0.5, missiles leave at 0.5, 0.7, 0.9 and so on.
		if(m_currFireTime>=(float)m_missile_cnt*m_missile_itv+m_fireDelay)
			if(m_missile_cnt<m_missile_num)
			{
				MissileCreate();
				// Only one missile per call is released, so a long frame delays later missiles
				// rather than firing them together.
				m_missile_cnt+=1;
			}

	}
}
