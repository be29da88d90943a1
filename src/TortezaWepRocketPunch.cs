/*
 * Fires a projectile that picks its own enemy through SetEnemyObj right after spawning. SetTarget
 * aims at a lead point, predicted from the target's rigidbody velocity and the flight time at
 * muzzle speed. LaunchProjectile restarts the fire animation from the beginning each shot. It
 * spawns one unit ahead of the muzzle, attaches an optional effect and spends one round.
 */
using UnityEngine;

[System.Serializable]
public class TortezaWepRocketPunch : BelvevexWepBase {

	public override void Awake()
	{
		Init();
	} 
	
	public override void Init()
	{
		base.Init();
	}

	
	// 照準目標を決定
	// 必要に応じてオーバーライド
	public override void SetTarget(GameObject target)
	{
		if(target != null)
		{
			m_bLockedOn = true;
			// The current position is stored first; the prediction below replaces it through
			// SetVecTarget.
			m_vecTarget = target.transform.position;
			// The target must have a rigidbody, because its velocity is read directly.
			Vector3	target_dir = target.rigidbody.velocity;
		
		// レーザーを使えばいらない処理だと思うが
			Vector3 s_pos=m_spawnTrans.position;
			
          Vector3 difVector;
          Vector3 velocity;
          float timePassed;
          Vector3 futurePosition;
          
          bool loop = true;
          int count = 0;
          // Both branches clear loop, so the prediction is computed in a single pass.
          while (loop)
          {
              count++;
              difVector = m_vecTarget - s_pos;
              velocity = difVector * m_muzzleVelocity;

              // 弾速と標的までの距離から、着弾までの予測時間を算出
              timePassed = Vector3.Magnitude(s_pos - m_vecTarget) / m_muzzleVelocity;

              // 弾を敵に命中させるためには、照準の位置を
              // 予測位置分、ずらしてやる必要がある
              // そのためには現在の敵の位置に目標の移動ベクトルを
              // 着弾までの予測時間で割ったものを
              // 掛けて、現在の位置を出してやらなければならない。
              futurePosition = target.transform.position + target_dir * timePassed;

              // A negative time can only come from a negative muzzle velocity, in which case the
              // stored aim point stays at the target's current position.
              if (timePassed >= 0f)
              {
                  // Checkに飛ばす
                  float check_value = Vector3.Magnitude(futurePosition - m_vecTarget);

                  SetVecTarget(futurePosition);

                  loop = false;
              }
              else
              {
                  loop = false;
              }

              // 弾速が0以下だとどうしようもない
          }
      }
      else m_bLockedOn = false;
  }

	public override bool	LaunchProjectile()
	{
		if(!base.LaunchProjectile())
		{
			return false;
	  	}
		
		m_lastFire = Time.time;
		
		// Rewinding to zero restarts the fire animation even if it is still playing from the last
		// shot.
		m_modelRoot.animation[m_animFire].time=0;
		m_modelRoot.animation.Play(m_animFire);

		// accuracyの実装は別コンポーネント化する必要はあり。
		Vector3 spawnPosition = m_spawnTrans.position;
	
        Vector3 spawnVelocity = m_spawnTrans.rotation	*	Vector3.forward;
		spawnVelocity.Normalize();
		
		// spawnVelocity is unit length here, so the spawn point lies exactly one unit ahead of the
		// muzzle.
		spawnPosition += spawnVelocity*1.0f;
		spawnVelocity	*= m_muzzleVelocity;
		
        GameObject proj = this.CreateSingleProjectile (spawnPosition, m_spawnTrans.rotation, spawnVelocity);
			// The projectile must carry TortezaProjRocketPunch to pick its enemy after spawning.
			if(proj!=null)
        ((TortezaProjRocketPunch)(proj.GetComponent(typeof(TortezaProjRocketPunch)))).SetEnemyObj();

        // 発射エフェクトなどがある場合はシーン上に生成する
        if (m_fireEffect)
        {
            GameObject effect = BelvevexObjectManager.InstantiateObject(
                        m_fireEffect,
                        spawnPosition, m_spawnTrans.rotation) as GameObject;
            effect.transform.parent = m_spawnTrans;
        }

		
		m_magAmmo-=1;
		if(m_magAmmo<=0)
        	StartReload ();

		return true;

	}
}
