/*
 * Fires a three-shot volley from one extend, one shot per barrel. Before each shot the spawn point
 * moves to the barrel for the current count, and the shot waits until the fire animation has run
 * count × m_fireInterval seconds, so shots leave at 0, 0.26 and 0.52 s. Each launched shell spends
 * one round, and the weapon reloads when the magazine reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexWep3Bazooka : BelvevexWepBase
{
	protected float		m_fireInterval;		// 撃ち始めから次に撃つまでの時間
	
	public BelvevexWep3Bazooka() {
		m_fireInterval = 0.26f;
	}
	//--------------------
	//init
	//--------------------
	public override void  Awake ()	{	Init(); }
	public override void  Init ()	{	base.Init();	}
	
	
	//--------------------
	//action
	//--------------------
	public override void  ExtendWep (){
		base.ExtendWep ();
		// Restarts the volley at the first barrel; the base launch check raises this count on each
		// shot that passes.
		m_fireCount = 0;
	}
	public override bool  LaunchProjectile ()
	{
		//発射砲台
		if      (m_fireCount == 0)		m_spawnTrans.localPosition = new Vector3(0.3f,   0, -0.3f);
		else if (m_fireCount == 1)		m_spawnTrans.localPosition = new Vector3(0,      0, 0);
		else if (m_fireCount == 2)		m_spawnTrans.localPosition = new Vector3(-0.3f,  0, -0.3f);
		
		// 時間経過の確認
		if ( m_modelRoot.animation[m_animFire].time < m_fireCount * m_fireInterval )	return false;	
		if (  m_bReloading )																return false;	//reload
		
		
		//call base
		if ( base.LaunchProjectile() == false )
		{
			return false;
		}
		else
		{
			//発射位置
			Vector3 vecPos = m_spawnTrans.position;
			Vector3 vec3Velo = m_spawnTrans.rotation * Vector3.forward * m_muzzleVelocity;
			Quaternion rotation = m_spawnTrans.rotation;
			//発射
			CreateSingleProjectile(vecPos, rotation, vec3Velo);
			
			//発射エフェクト生成
			if (m_fireEffect)
			{
				GameObject go = BelvevexObjectManager.InstantiateObject (m_fireEffect, vecPos, rotation);
				go.transform.parent = m_spawnTrans;	//発射口に親子付け
			}
			
			//弾残量減少
			m_magAmmo--;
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
