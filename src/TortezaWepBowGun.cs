/*
 * Fires a single projectile straight along the muzzle per call, after the base weapon allows it.
 * It then spends one round and starts a reload when the magazine is empty.
 */
using UnityEngine;

[System.Serializable]
public class TortezaWepBowGun : BelvevexWepBase {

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
		

		Vector3 spawnVelocity = m_spawnTrans.rotation	*	Vector3.forward;
		spawnVelocity.Normalize();
		
		// spawnVelocity is still unit length here, so the projectile appears exactly 3 units in
		// front of the muzzle.
		spawnPosition += spawnVelocity * 3.0f;
		spawnVelocity	*= m_muzzleVelocity;

        this.CreateSingleProjectile(spawnPosition, spawnRotation, spawnVelocity);

        // 発射エフェクトなどがある場合はシーン上に生成する
        if (m_fireEffect)
        {
            GameObject effect = BelvevexObjectManager.InstantiateObject(m_fireEffect,
                                           spawnPosition, spawnRotation) as GameObject;
            // Parenting the effect to the muzzle makes it follow the weapon as it moves.
            effect.transform.parent = m_spawnTrans;
        }


		
		m_magAmmo-=1;
		// Checking for zero or below means the reload starts on the shot that empties the
		// magazine.
		if(m_magAmmo<=0)
		{
        		StartReload ();
			Debug.Log("reload");
		}	
		return true;

	}
}
