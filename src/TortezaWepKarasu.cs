/*
 * A revolver that fires up to m_multiFire shots per extension, with one projectile per allowed
 * call. Each later shot is aimed lower and spawned farther forward and lower than the last. The
 * projectile's m_ramble records its place in the sequence. ExtendWep resets m_shot_cnt and the
 * last-fire time, and every successful shot spends one round.
 */
using UnityEngine;

//四角いリボルバー　同時５発
[System.Serializable]
public class TortezaWepKarasu : BelvevexWepBase {

	/// <summary>
	/// Shots fired since the last ExtendWep. It sets the angle, the offset and the m_ramble of the
	/// next projectile.
	/// </summary>
	public	int	m_shot_cnt;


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
        
		m_lastFire = Time.time;
    }

  	public override bool	LaunchProjectile()
	{
		if(!base.LaunchProjectile())
		{
			return false;
		}
		
		// With m_multiFire of 5, calls 6 onward fail until the weapon is extended again.
		if(m_shot_cnt>=m_multiFire)
	  	{
	  		return false;
		}
		
		m_lastFire = Time.time;
		
	
		
		
		
		// accuracyの実装は別コンポーネント化する必要はあり。
		Vector3 spawnPosition = m_spawnTrans.position;
		
		Quaternion	spawnRotation=m_spawnTrans.rotation;
		

		Vector3 spawnVelocity=new Vector3();
		GameObject prj=null;
		// The loop body runs exactly once per call.
		for(int i=0;i<1;i++)
		{
			// The vertical aim drops by 0.035 per shot. Shot 0 tilts slightly up (0.035), shot 1
			// is level, and shot 2 tilts down (-0.035).
			spawnVelocity=m_spawnTrans.rotation	*	
				new Vector3(0,(-0.035f*(float)m_shot_cnt) + 0.035f ,1);
			spawnVelocity.Normalize();
			
			// The spawn moves 6 units per shot index along the aim, and 0.75 down per index. Shot
			// 2 spawns about 12 units ahead and 1.5 lower.
			spawnPosition	+=	spawnVelocity*(6.0f*(float)m_shot_cnt);
			spawnPosition.y-=0.75f*(float)m_shot_cnt;
			
			spawnVelocity	*= m_muzzleVelocity;
			
			prj=this.CreateSingleProjectile(spawnPosition, spawnRotation, spawnVelocity);
			if(prj!=null) 
			((TortezaProjRocketPunch)(prj.GetComponent(typeof(TortezaProjRocketPunch)))).m_ramble=m_shot_cnt-1;		
		}


        // 発射エフェクトなどがある場合はシーン上に生成する
        if (m_fireEffect != null)
        {
            GameObject effect = BelvevexObjectManager.InstantiateObject(
                        m_fireEffect,
                        spawnPosition, spawnRotation) as GameObject;
            // The effect spawns at the shifted spawn point, not at the muzzle, and is then
            // attached to the muzzle.
            effect.transform.parent = m_spawnTrans;
        }

		
		m_magAmmo-=1;
		// Incremented after the spawn, so the offsets above use the pre-shot count.
		m_shot_cnt++;
		if(m_magAmmo<=0)
		{
			StartReload ();
			Debug.Log("reload");
		}	
		return true;

	}
}
