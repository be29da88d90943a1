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
		this.m_trackMinDist = (float)0.1;
	}
	
	public override bool LaunchProjectile()
	{
		if (!base.LaunchProjectile())
		{
			return false;
		}
		else
		{
			// Refire timing is measured from this moment, so it is stamped only once the base
			// checks have passed.
			this.m_lastFire = global::UnityEngine.Time.time;
			// Rewinding to zero restarts the fire clip on every shot even when the previous one is
			// still playing.
			this.m_modelRoot.animation[this.m_animFire].time = (float)0;
			this.m_modelRoot.animation.Play(this.m_animFire);
			global::UnityEngine.Vector3 position = this.m_spawnTrans.position;
			global::UnityEngine.Quaternion rotation = this.m_spawnTrans.rotation;
			global::UnityEngine.Vector3 vector = this.m_spawnTrans.rotation * global::UnityEngine.Vector3.forward;
			vector.Normalize();
			// The direction is normalized first so the projectile speed equals m_muzzleVelocity
			// whatever the spawn rotation holds.
			vector *= this.m_muzzleVelocity;
			global::UnityEngine.GameObject gameObject = BelvevexObjectManager.InstantiateObject(this.m_projectile, position, rotation);
			if (gameObject)
			{
				((BelvevexProjBase)gameObject.GetComponent(typeof(BelvevexProjBase))).SetInitialVelocity(vector);
				((BelvevexProjBase)gameObject.GetComponent(typeof(BelvevexProjBase))).SetOwner(this.m_owner);
			}
			if (this.m_fireEffect)
			{
				global::UnityEngine.GameObject gameObject2 = BelvevexObjectManager.InstantiateObject(this.m_fireEffect, position, rotation);
				// Parenting the flash to the spawn point keeps it on the muzzle while the gun
				// moves.
				gameObject2.transform.parent = this.m_spawnTrans;
			}
			this.m_magAmmo--;
			// The reload starts on the shot that empties the magazine, so no extra trigger pull is
			// needed to begin it.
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
