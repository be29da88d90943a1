/*
 * Lays one mine per allowed call. Its rotation keeps only the muzzle's heading, while its velocity
 * follows the full muzzle direction. If a projectile was created, the mine's enemy transform is
 * optionally set through SetEnemyTrans, and its lifetime is copied from m_mineLife. An optional
 * effect is attached to the muzzle, and each shot spends one round.
 */
using UnityEngine;

[System.Serializable]
public class TortezaWepMine : BelvevexWepBase {

    public float m_up_vector=0.25f;
    /// <summary>
    /// When true, each new mine's SetEnemyTrans is called right after spawning.
    /// </summary>
    public bool		m_trans_set=true;

	/// <summary>
	/// Seconds written to each new mine's m_lifeTime.
	/// </summary>
	public	float	m_mineLife=5.0f;
	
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
		Debug.Log("extend");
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
		
		// Pitch is cleared, then the angles are re-read before clearing roll, so the mine sits
		// level on the muzzle's heading.
		Vector3 angles = spawnRotation.eulerAngles;
		angles.x=0;
		spawnRotation.eulerAngles = angles;
		angles = spawnRotation.eulerAngles;
		angles.z=0;
		spawnRotation.eulerAngles = angles;
	
		// This uses the unflattened muzzle rotation, so the mine can be thrown up or down even
		// though its own rotation is level.
		Vector3 spawnVelocity = m_spawnTrans.rotation	*	Vector3.forward;
		spawnVelocity.Normalize();

		spawnVelocity	*= m_muzzleVelocity;


        GameObject prj = this.CreateSingleProjectile (spawnPosition, spawnRotation, spawnVelocity);

			// The prefab must carry TortezaProjMine whenever a projectile is created.
			if(prj!=null)
			{
        		if (m_trans_set)
        			((TortezaProjMine)(prj.GetComponent (typeof(TortezaProjMine)))).SetEnemyTrans ();

        		((TortezaProjMine)(prj.GetComponent (typeof(TortezaProjMine)))).m_lifeTime=m_mineLife;
			}
        // 発射エフェクトなどがある場合はシーン上に生成する
        if (m_fireEffect)
        {

            GameObject effect = BelvevexObjectManager.InstantiateObject(
                        m_fireEffect,
                        spawnPosition, m_spawnTrans.rotation) as GameObject;
            // The effect uses the muzzle's full rotation, not the flattened one given to the mine.
            effect.transform.parent = m_spawnTrans;
        }

		
		m_magAmmo-=1;
		if(m_magAmmo<=0)
        	StartReload ();

		return true;

	}
}
