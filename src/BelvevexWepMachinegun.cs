/*
 * Fires one projectile per successful launch. Once the base check passes, it records the fire
 * time, restarts the fire animation and spawns a projectile moving along the muzzle's forward
 * axis. It adds an optional muzzle effect parented to the spawn point, then spends one round and
 * starts a reload when the magazine empties.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexWepMachinegun : BelvevexWepBase
{
	public float m_bulletVelo;
	
	public float m_spread;
	
	protected int m_calcLoopLimit;
	
	protected float m_trackMinDist;
	
	public BelvevexWepMachinegun()
	{
		this.m_calcLoopLimit = 5;
		this.m_trackMinDist = 0.1f;
	}
	
	public override bool LaunchProjectile()
	{
		if (!base.LaunchProjectile())
		{
			return false;
		}
		else
		{
			this.m_lastFire = Time.time;
			// Rewinding to zero restarts the fire animation on every shot, even if the previous
			// one is still playing.
			this.m_modelRoot.animation[this.m_animFire].time = 0f;
			this.m_modelRoot.animation.Play(this.m_animFire);
			Vector3 position = this.m_spawnTrans.position;
			Quaternion rotation = this.m_spawnTrans.rotation;
			Vector3 velocity = this.m_spawnTrans.rotation * Vector3.forward;
			velocity.Normalize();
			// The unit direction is scaled so the velocity's length equals m_muzzleVelocity, for
			// example 50.
			velocity *= this.m_muzzleVelocity;
			GameObject shot = BelvevexObjectManager.InstantiateObject(this.m_projectile, position, rotation);
			if (shot)
			{
				((BelvevexProjBase)shot.GetComponent(typeof(BelvevexProjBase))).SetInitialVelocity(velocity);
				((BelvevexProjBase)shot.GetComponent(typeof(BelvevexProjBase))).SetOwner(this.m_owner);
			}
			if (this.m_fireEffect)
			{
				GameObject effect = BelvevexObjectManager.InstantiateObject(this.m_fireEffect, position, rotation);
				effect.transform.parent = this.m_spawnTrans;
			}
			this.m_magAmmo--;
			if (this.m_magAmmo <= 0)
			{
				base.StartReload();
			}
			return true;
		}
	}
	
	public override void Main()
	{
	}
}
