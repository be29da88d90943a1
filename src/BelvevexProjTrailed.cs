/*
 * Handles a projectile with a trail. OnCollide applies HP, knockback and BP damage to an object
 * carrying BelvevexOTMController, then disarms the shot and stops it. After that, Run counts time,
 * shrinks the trail, and calls Death once m_deathDelay has passed.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexProjTrailed : BelvevexProjBase
{
	
	public GameObject		m_body;
	public GameObject		m_trailEffect;	// 尾部エフェクト

	public float			m_deathDelay;	// 消失遅延時間

	protected float	m_currDeathTimer;	// 消失現在兼指定値


	/// <summary>
	/// 初期化
	/// </summary>
	public override void Init()
	{
		base.Init();
		
		collider.enabled = true;
	}
	
	
	/// <summary>
	/// 人格思考ルーチン
	/// </summary>
	public override void Run()
	{
		base.Run();
		
		if(!m_armed){
			m_currDeathTimer += Time.deltaTime;
			if(m_trailEffect){
				TrailRenderer	trail = (TrailRenderer)(m_trailEffect.GetComponent(typeof(TrailRenderer)));
				
				// The trail's time drops by the frame time, so its tail shortens while the death
				// timer rises.
				if(trail) trail.time -= Time.deltaTime;
			}
				
			if(m_currDeathTimer >= m_deathDelay){ // 消失処理
				Death();
			}			
		}		
	}
	
	public override void OnCollide ( GameObject @object, Vector3 position)
	{
		// 発砲中ではない場合なにもしない
		if(!m_armed)
			return;
		
		BelvevexOTMController otmCon        = (BelvevexOTMController)(@object.GetComponent(typeof(BelvevexOTMController)));
		
		if(otmCon){
			// オモチャ：ダメージ処理
			otmCon.TakeHPDamage(m_HPDamage);
			
			// オモチャ：ノックバック処理
			otmCon.TakeKnockback(m_knockback, position);
			
			// オモチャ：ＢＰダメージ
			otmCon.TakeBPDamage(m_BPDamage);
			
			if(m_owner == BelvevexGame.GetPlayer())
			{
				// The HUD entry is picked by offset from m_arm: value 0 gives 9, and value 1 gives
				// 10.
				int SliderNum = 8 + (int)m_arm + 1;
				
				BelvevexGame.GetHUD().play((kyHudList)SliderNum, 0f);
			}
			
			// SEを鳴らす
			if(m_playSoundOnHit)
			BelvevexGame.GetSoundManager().play((int)m_se_no,this.transform.position,false);
		}
		// 消失処理（中で使用モデル）
		m_armed = false;
		StopAll();
		
		// 当たった時の消失エフェクト
		if(m_deathEffect){
			GameObject	effect = BelvevexObjectManager.InstantiateObject(
																	m_deathEffect
																	, position
																	, this.transform.rotation);
			// Parenting the effect to the hit object makes it follow that object. A hit on
			// anything else leaves the effect at the impact point.
			if(otmCon)
				effect.transform.parent = @object.transform;
		}
		// Resetting here makes m_deathDelay count from this hit.
		m_currDeathTimer = 0;		
	}//OnColide
	
	///<summary>
	/// 消失処理
	///</summary>
	protected virtual void StopAll()
	{
	//移動停止
		rigidbody.velocity = new Vector3(0,0,0);
		rigidbody.angularVelocity = new Vector3(0,0,0);
		
		
	//行動停止
	collider.enabled = false;
		
	//使用モデル停止（見えなくする）
	if(m_body)	
		m_body.SetActiveRecursively(false);
	}//StopAll
	
	/// <summary>
	/// メイン処理
	/// </summary>
	public override void Main()
	{
	}
}
