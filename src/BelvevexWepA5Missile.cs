/*
 * Launches five missiles at once in a horizontal fan around the spawn point, spends five rounds,
 * and reloads when the magazine reaches zero or below.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexWepA5Missile : BelvevexWepBase
{
	//載せたミサイルを個々にだす角度
	public float		m_angleInterval;
	//通常時載せてるミサイルの円の半径(1〜)
	public float		m_arcRad;

	public BelvevexWepA5Missile() {
		m_angleInterval	= 20.0f;
		m_arcRad		= 1;
	}
	//-----------------------------------------------------
	//action
	//-----------------------------------------------------
	
	public override bool LaunchProjectile ()
	{
		//call base
		if ( base.LaunchProjectile() == false )
		{
			return false;
		}
		else
		{
			Vector3 spawnPos = m_spawnTrans.position;
			Quaternion spawnRot = m_spawnTrans.rotation;
			float	angle;
			Quaternion tmpRot;

			//エフェクト
			if (m_fireEffect)	BelvevexObjectManager.InstantiateObject (m_fireEffect, spawnPos, spawnRot);
			
			for(int count=0; count<5; count++)
			{
				// Counts 0 to 4 give angles of -40, -20, 0, 20 and 40 degrees with the default
				// interval; each missile starts m_arcRad along its own direction and flies that
				// way.
				angle = (count - 2) * m_angleInterval;
				//次ミサイルの情報を出す為の回転
				tmpRot = Quaternion.Euler(0, angle, 0);
				//発射口からみたミサイルの座標
				Vector3 ofs =  (m_spawnTrans.rotation * tmpRot * (Vector3.forward * m_arcRad));
				//ミサイル発射初期座標
				spawnPos = m_spawnTrans.position + ofs;
				//ミサイル発射初期角度
				spawnRot = m_spawnTrans.rotation * tmpRot;
				
				
				//ミサイルの速度ベクトル
				Vector3 vecVelo = spawnRot * Vector3.forward * m_muzzleVelocity;
				
				//弾生成
				CreateSingleProjectile(spawnPos, spawnRot, vecVelo);
			}

			//弾数減らす
			m_magAmmo -= 5;
			// Marks the volley as five shots, so for single-shot weapons with m_multiFire at most
			// five the base check refuses further launches until the next extend.
			m_fireCount = 5;
			//残量０なら自動リロード
			if (m_magAmmo <= 0)	StartReload();
			
			return true;
		}
	}
	
	
	//-----------------------------------------------------
	//main
	//-----------------------------------------------------
	public override void  Main (){}
}
