/*
 * Gatling weapon whose Update does nothing, so the base state machine, extend animation and reload
 * countdown never run for it. Fire launches a bullet directly whenever m_fireDelay has passed.
 * SetTarget refines a lead point over several passes, and each pass also turns the arm through
 * SetVecTarget.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexWepGatling : BelvevexWepBase
{
	public float	m_bulletVelo;
	public float	m_spread;
	
	protected int	m_calcLoopLimit;
	
	protected float	m_trackMinDist;
	
	public BelvevexWepGatling() {
		m_calcLoopLimit = 5;
		m_trackMinDist = 0.1f;
	}
	//-----------------------------------------------------
	// init
	//-----------------------------------------------------
	public override void  Awake ()	{	Init(); }
	public override void  Init ()	{	base.Init(); }

	public override void  Update ()
	{
	}
	//-----------------------------------------------------
	// logic
	//-----------------------------------------------------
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
			// Each pass times the bullet's flight from the spawn point to the current aim point,
			// predicts where the target will be by then and aims there. It stops when the
			// prediction moves by m_trackMinDist or less, or after m_calcLoopLimit passes.
			// Example: a target at (20,0,0) moving at (0,0,5) with bullet speed 40 gets aimed at
			// (20,0,2.5) on pass one and about (20,0,2.52) on pass two, a shift under 0.1, so it
			// stops.
			for (int i = 0; ; )
			{
				i++;
				Vector3 dirToTarget2 = (m_vecTarget - vecBulletPos) ;
				Vector3 dirToTarget = dirToTarget2.normalized;
				dirToTarget = dirToTarget2 * m_bulletVelo;
				//算出した射線から到達時間
				float estimatedTime = Vector3.Magnitude(vecBulletPos - m_vecTarget) / m_bulletVelo;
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
	      	
		}	//if(target)
		else m_bLockedOn = false;
	}
	
	//-----------------------------------------------------
	//action
	//-----------------------------------------------------
	public override void Fire ()
	{
		if(Time.time - m_lastFire >= m_fireDelay){			// 発射間隔を固守
			m_lastFire = Time.time;
			Vector3 vecDirection = m_vecTarget - m_spawnTrans.position;		//向かう向き、
			// Bullets fly along the spawn point's forward axis, so their aim comes from the arm
			// rotation that SetTarget applied.
			vecDirection = (m_spawnTrans.rotation) * Vector3.forward;		//普通に前向き。
			vecDirection.Normalize();
			Vector3 pos = m_spawnTrans.position;

			//散って進ませてる
			pos.x += Random.Range(-1f, 1f) * m_spread;
			pos.y += Random.Range(-1f, 1f) * m_spread;
			
			vecDirection *= m_bulletVelo;

			//弾丸生成
			GameObject obj = BelvevexObjectManager.InstantiateObject (m_projectile, pos, Quaternion.identity);
			if (obj) {
				//something impulse
				// Through the shot, which keeps it as the launch velocity its homing and constant-speed checks read.
				((BelvevexProjBase)obj.GetComponent(typeof(BelvevexProjBase))).SetInitialVelocity(vecDirection);
				((BelvevexProjBase)obj.GetComponent(typeof(BelvevexProjBase))).SetOwner( m_owner );
			}
		}
	}
	
	
	//-----------------------------------------------------
	//main
	//-----------------------------------------------------
	public override void  Main (){}


}
