/*
 * Missile-barrage special. A launch spends a round and resets the missile counter. Firing then
 * releases up to 12 missiles, one per call, the k-th once the fire timer reaches k times 0.05
 * seconds.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexWepSPValkyrie : BelvevexWepSPBase
{
	public Transform[] m_missileSpawnTrans;
	
	protected int m_missile_cnt;
	
	public BelvevexWepSPValkyrie()
	{
	}
	
	public override bool LaunchProjectile()
	{
		if (!base.LaunchProjectile())
		{
			return false;
		}
		else
		{
			this.m_magAmmo--;
			if (this.m_magAmmo <= 0)
			{
				base.StartReload();
			}
			this.m_missile_cnt = 0;
			return true;
		}
	}
	
	private void MissileCreate()
	{
		Vector3 position = default(Vector3);
		Quaternion rotation = default(Quaternion);
		if (this.m_projectile)
		{
			// m_missileSpawnTrans must hold at least 12 entries, since the counter runs from 0 to
			// 11.
			position = this.m_missileSpawnTrans[this.m_missile_cnt].position;
			rotation = this.m_missileSpawnTrans[this.m_missile_cnt].rotation;
			Vector3 velocity = this.m_missileSpawnTrans[this.m_missile_cnt].rotation * Vector3.forward;
			velocity.Normalize();
			velocity *= this.m_muzzleVelocity;
			GameObject shot = BelvevexObjectManager.InstantiateObject(this.m_projectile, position, rotation);
			// Integer division gives each pair of missiles the same m_ramble: counts 4 and 5 both
			// give 2.
			if (shot)
			{
				((BelvevexProjBase)shot.GetComponent(typeof(BelvevexProjBase))).SetInitialVelocity(velocity);
				((BelvevexProjBase)shot.GetComponent(typeof(BelvevexProjBase))).SetOwner(this.m_owner);
				((TortezaProjSPMissile)shot.GetComponent(typeof(TortezaProjSPMissile))).SetEnemyObj();
				((TortezaProjSPMissile)shot.GetComponent(typeof(TortezaProjSPMissile))).m_ramble = this.m_missile_cnt / 2;
			}
		}
		if (this.m_fireEffect)
		{
			GameObject obj = BelvevexObjectManager.InstantiateObject(this.m_fireEffect, position, rotation);
			obj.transform.parent = this.m_missileSpawnTrans[this.m_missile_cnt];
		}
	}
	
	public override void Firing()
	{
		base.Firing();
		// The base clamps the timer at m_fireTime, so missile k appears only if k times 0.05 does
		// not exceed it. A long frame still releases only one missile, and the rest follow on
		// later frames.
		if (this.m_currFireTime >= this.m_missile_cnt * 0.05f)
		{
			if (this.m_missile_cnt < 12)
			{
				this.MissileCreate();
				this.m_missile_cnt++;
			}
		}
	}
	
	public override void Main()
	{
	}
}
