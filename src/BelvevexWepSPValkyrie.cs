using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexWepSPValkyrie : BelvevexWepSPBase
{
	/// <summary>
	/// Must hold at least 12 entries, because the missile count indexes it directly from 0 to 11.
	/// </summary>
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
			// The counter is reset only after the base launch succeeds, which starts the salvo.
			this.m_missile_cnt = 0;
			return true;
		}
	}
	
	private void MissileCreate()
	{
		global::UnityEngine.Vector3 position = default(global::UnityEngine.Vector3);
		global::UnityEngine.Quaternion rotation = default(global::UnityEngine.Quaternion);
		if (this.m_projectile)
		{
			position = this.m_missileSpawnTrans[this.m_missile_cnt].position;
			rotation = this.m_missileSpawnTrans[this.m_missile_cnt].rotation;
			global::UnityEngine.Vector3 vector = this.m_missileSpawnTrans[this.m_missile_cnt].rotation * global::UnityEngine.Vector3.forward;
			vector.Normalize();
			vector *= this.m_muzzleVelocity;
			global::UnityEngine.GameObject gameObject = BelvevexObjectManager.InstantiateObject(this.m_projectile, position, rotation);
			if (gameObject)
			{
				((BelvevexProjBase)gameObject.GetComponent(typeof(BelvevexProjBase))).SetInitialVelocity(vector);
				((BelvevexProjBase)gameObject.GetComponent(typeof(BelvevexProjBase))).SetOwner(this.m_owner);
				((TortezaProjSPMissile)gameObject.GetComponent(typeof(TortezaProjSPMissile))).SetEnemyObj();
				((TortezaProjSPMissile)gameObject.GetComponent(typeof(TortezaProjSPMissile))).m_ramble = this.m_missile_cnt / 2;
			}
		}
		if (this.m_fireEffect)
		{
			global::UnityEngine.GameObject obj = BelvevexObjectManager.InstantiateObject(this.m_fireEffect, position, rotation);
			obj.transform.parent = this.m_missileSpawnTrans[this.m_missile_cnt];
		}
	}
	
	public override void Firing()
	{
		base.Firing();
		// Missile n is due at n times 0.05 seconds, and at most one missile spawns per frame, so a
		// slow frame delays the rest; missile 11 is due at 0.55 seconds.
		if (this.m_currFireTime >= this.m_missile_cnt * 0.05f)
		{
			// If m_fireTime is shorter than 0.55 seconds, the salvo can be cut short when the
			// weapon retracts.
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
