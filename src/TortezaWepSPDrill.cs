/*
 * A special drill that links the weapon's phases to the owner's TortezaOtm02 rotation factor and
 * to the base height. Charge sets the factor to 1 plus the charge progress, Firing sets it to 0,
 * and StopFire restores it to 1. While firing, the base sinks from -2 to -3 as the fire time runs.
 * While the retract animation plays, the base rises back at half a unit per second.
 */
using UnityEngine;

[System.Serializable]
public class TortezaWepSPDrill : BelvevexWepSPBase {
	/// <summary>
	/// Seconds into the retract phase. Firing resets it to zero once the fire time is used up.
	/// </summary>
	protected	float	m_currRetractTime=0f;
	

	public override void StopFire()
	{
		base.StopFire();

	
		((TortezaOtm02)(this.m_ownerOTM.m_OTM.GetComponent(typeof(TortezaOtm02)))).SetBase2RotFactor(1f);

	}
	// 魂ののゲージチャージフェイズ
	protected override void Charge()
	{
		
		base.Charge();
		((TortezaOtm02)(this.m_ownerOTM.m_OTM.GetComponent(typeof(TortezaOtm02)))).SetBase2RotFactor(1+this.m_ownerOTM.GetChargeDone());
	}
	public override bool LaunchProjectile()
	{

			// Declared before the projectile check, so the effect below spawns at the origin with
			// an all-zero quaternion when no projectile prefab is set.
			Vector3 spawnPosition = new Vector3();
			Quaternion	spawnRotation = new Quaternion();
		
		if(!base.LaunchProjectile())
		{
			return false;
  		}
  		// Projectileがセットされてたら投射処理を
		if(m_projectile != null)
		{
		
			// accuracyの実装は別コンポーネント化する必要はあり。
			spawnPosition = m_spawnTrans.position;
	
			spawnRotation=m_spawnTrans.rotation;
		

			Vector3 spawnVelocity = m_spawnTrans.rotation	*	Vector3.forward;
			spawnVelocity.Normalize();


			spawnVelocity	*= m_muzzleVelocity;
			// The projectile is created directly rather than through CreateSingleProjectile. This
			// is why velocity, owner and enemy are all set by hand below.
			GameObject proj = BelvevexObjectManager.InstantiateObject(
                        m_projectile, spawnPosition, spawnRotation) as GameObject;

			// The prefab must carry both BelvevexProjBase and TortezaProjSPDrill.
			if(proj!=null)
			{


            ((BelvevexProjBase)(proj.GetComponent(typeof(BelvevexProjBase)))).SetInitialVelocity(spawnVelocity);
            ((BelvevexProjBase)(proj.GetComponent(typeof(BelvevexProjBase)))).SetOwner(m_owner);

			((TortezaProjSPDrill)(proj.GetComponent(typeof(TortezaProjSPDrill)))).SetEnemyObj();
			}

        }
        // 発射エフェクトなどがある場合はシーン上に生成する
        if (m_fireEffect)
        {
            GameObject effect = BelvevexObjectManager.InstantiateObject(
                                     m_fireEffect,
                                     spawnPosition, spawnRotation) as GameObject;
//プレハブの場合で生成した場合親を設定し直す

            effect.transform.parent = m_spawnTrans;
        }

        m_magAmmo -= 1;
        if (m_magAmmo <= 0)
            StartReload ();

        return true;
    }

	public override void Firing()
	{
		base.Firing();
		((TortezaOtm02)(this.m_ownerOTM.m_OTM.GetComponent(typeof(TortezaOtm02)))).SetBase2RotFactor(0f);
		// Fire progress from 0 to 1. At halfway, the base height becomes -2.5, and at the end it
		// becomes -3.
		float	sinkweight=m_currFireTime/m_fireTime;
				((BelvevexOtmBase)GetComponent(typeof(BelvevexOtmBase))).SetBaseHeight(-sinkweight-2);

		// The retract timer restarts only once firing has fully elapsed, so Retracting always
		// begins counting from zero.
		if(m_currFireTime>=m_fireTime)
			m_currRetractTime=0.0f;

	}
	public override void Retracting()
	{

			// The timer runs every call, even when the animation check below fails.
			m_currRetractTime+=Time.deltaTime;
		
		if(m_modelRoot.animation.IsPlaying(m_animRetract))
		{
			// Rises from -3 toward -2 at half a unit per second. After one second the height is
			// -2.5, and it reaches -2 after two seconds.
			float	extendweight=m_currRetractTime/2f;
				((BelvevexOtmBase)GetComponent(typeof(BelvevexOtmBase))).SetBaseHeight(-2+(-1+extendweight));

		}

	}

}
