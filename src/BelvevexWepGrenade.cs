/*
 * Grenade weapon that tilts its arm up by a ballistic elevation angle for the target's horizontal
 * distance. On launch it fires one shell along the spawn point's forward axis and spends a round,
 * reloading at zero.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexWepGrenade : BelvevexWepBase
{
	//-----------------------------------------------------
	//logic
	//-----------------------------------------------------
	//parabola вcalc
	public override void  SetVecTarget ( Vector3 vec  )
	{
        Vector3 tdir = vec - m_spawnTrans.position;		    //向かう向きベクトル
		float mag = Vector3.Magnitude(new Vector2(tdir.x, tdir.z));	//向き無視しう距離

		// 定数（この武器、初速、重力で放物線がどのように射出されるかの定数）
		float sppow2    = m_muzzleVelocity * m_muzzleVelocity; 
		float gravity   = -Physics.gravity.y;
		float grav = gravity;
		// The angle calculation uses scene gravity plus 150 rather than Physics.gravity alone.
		grav += 150;						//100程度で飛ぶと良いか？
		// Discriminant of the standard launch-angle formula v⁴ − g(g·x² + 2·y·v²); a negative
		// value means the speed cannot reach the point, and the code falls back to 45 degrees.
		float Squreroot = (m_muzzleVelocity * m_muzzleVelocity) * (m_muzzleVelocity * m_muzzleVelocity) - grav * (grav * mag * mag + 2 * tdir.y * sppow2);

		float RadElevationAngle = 0;
		
		// 平方根が０以上、つまり弾速が足りているのか
		if (Squreroot >= 0) {
			// Taking the minus root picks the lower, flatter of the two possible arcs.
			RadElevationAngle = (sppow2 - Mathf.Sqrt(Squreroot)) / (grav * mag); //仰角に値を入れる(誰が仰角やねん。)
            RadElevationAngle = Mathf.Atan(RadElevationAngle);
		}
		else	RadElevationAngle = 45 * Mathf.Deg2Rad;		//45度良いとかむかし習わなかったっけ？
		
		//y3次元上に抽出して、角度で位置する点を返す
		vec.y = transform.position.y + Mathf.Tan(RadElevationAngle) * mag;	
		
        base.SetVecTarget(vec);
    }	
	
	//-----------------------------------------------------
	//action
	//-----------------------------------------------------
	public override bool  LaunchProjectile ()
	{
		// call base
		if ( !base.LaunchProjectile() )	return false;
		
		if (Time.time - m_lastFire < m_fireDelay)	return false;
		m_lastFire = Time.time;
		
		//発射位置
		Vector3 vecPos = m_spawnTrans.position;
		
		//砲筒の正面の方向
		Vector3 vecBullet = m_spawnTrans.rotation * Vector3.forward;
		vecBullet *= m_muzzleVelocity;
		
		//弾生成
		CreateSingleProjectile(vecPos, Quaternion.identity, vecBullet);
		

		if (m_fireEffect)
		{
			GameObject go = BelvevexObjectManager.InstantiateObject (m_fireEffect, vecPos, m_spawnTrans.rotation);
			go.transform.parent = m_spawnTrans;
		}

		
		//弾数を減らす
		--m_magAmmo;
		//残弾０なら自動リロード
		if (m_magAmmo <= 0)	StartReload();
		
		return true;
	}
	
	
	//-----------------------------------------------------
	//main
	//-----------------------------------------------------
	public override void  Main (){}

}
