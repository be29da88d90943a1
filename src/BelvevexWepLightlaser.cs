/*
 * Laser weapon that uses the base state machine and magazine but leads moving targets over several
 * passes at muzzle speed. Each launch restarts the fire animation, attaches the muzzle effect to
 * the spawn point and starts the beam behind the muzzle.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexWepLightlaser : BelvevexWepBase
{
	//補正
	protected int m_calcLoopLimit;
	protected float m_trackMinDist;
	
	public BelvevexWepLightlaser() {
		m_calcLoopLimit = 5;
		m_trackMinDist = 0.1f;
	}
	
	//任意の対象をロックオン対象にする
	public override void  SetTarget (GameObject target)
	{
		// rayで決められた命中位置と、ターゲットの移動方向から推定知る止める点を算出
		if(target){
			m_bLockedOn = true;

			m_vecTarget = target.transform.position;
			Vector3 targetVelo = target.rigidbody.velocity;
			Vector3 vecBulletPos = m_spawnTrans.position;

			bool bContinue = true;
			// Each pass times the flight to the current aim point at m_muzzleVelocity and aims at
			// where the target will be by then. It stops when that point shifts by m_trackMinDist
			// or less, or after m_calcLoopLimit passes. Each pass also turns the arm.
			for (int i = 0; ; )
			{
				i++;
				Vector3 dirToTarget2 = (m_vecTarget - vecBulletPos) ;
				Vector3 dirToTarget = dirToTarget2.normalized;
				dirToTarget = dirToTarget2 * m_muzzleVelocity;
				//算出した射線から到達時間
				float estimatedTime = Vector3.Magnitude(vecBulletPos - m_vecTarget) / m_muzzleVelocity;
				//移動方向と到達時間から止まる場所を推測
				Vector3 newTargetPos = target.transform.position + (targetVelo * estimatedTime);
				
				if (estimatedTime < 0)	bContinue = false;
				else
				{
					float dist = Vector3.Magnitude(newTargetPos - m_vecTarget);

			      	//止める位置を算出
					SetVecTarget(newTargetPos);
					
					// 算出した位置のズレが少ない場合
					if (dist <= m_trackMinDist)		bContinue = false;
					// ループ回数が多い場合
					if(i >= m_calcLoopLimit)		bContinue = false;
				}
			
				if (bContinue == false)		break;
			}
		} else m_bLockedOn = false;
	}
	
	//----------------
	//action
	//----------------
	public override bool  LaunchProjectile ()
	{
		// call base
		if ( !base.LaunchProjectile() )	return false;
		
		m_lastFire = Time.time;
		// Rewinding before Play restarts the fire clip on every shot, even while it is still
		// playing.
		m_modelRoot.animation[m_animFire].time = 0;
		m_modelRoot.animation.Play(m_animFire);
		
		//leiser発射位置
		Vector3 vecPos = m_spawnTrans.position;
		Quaternion vecRot = m_spawnTrans.rotation;
		
		//砲筒の正面の方向
		Vector3 vecBullet = m_spawnTrans.rotation * Vector3.forward;
		// Normalized so the start offset is in world units: an m_spawnOffset of 2 starts the beam
		// 2 units behind the muzzle.
		vecBullet.Normalize();

        // 発射エフェクト生成
		if(m_fireEffect)
		{
			GameObject go = BelvevexObjectManager.InstantiateObject (m_fireEffect, vecPos, vecRot);
			go.transform.parent = m_spawnTrans;
		}
		
		//leiserスタート位置オフセット
		vecPos -= (vecBullet * m_spawnOffset);
		
		//弾速
		vecBullet *= m_muzzleVelocity;
		
		//弾生成
		CreateSingleProjectile(vecPos, vecRot, vecBullet);
			
		//残量を減らす
		--m_magAmmo;
		//残量０なら自動リロード
		if (m_magAmmo <= 0)	StartReload();
				
		return true;	
	}
	
	
	//-----------------------------------------------------
	//main
	//-----------------------------------------------------
	public override void  Main() {}
}
