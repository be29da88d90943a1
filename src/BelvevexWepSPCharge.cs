/*
 * Charge special. A successful launch puts the owner into a dash with direct velocity, locked
 * rotation and knockback immunity, with a projectile attached to the muzzle for m_fireTime. Firing
 * then drives horizontal movement each frame until the fire ends and the owner's flags are
 * restored.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexWepSPCharge : BelvevexWepSPBase
{
	public BelvevexWepSPCharge()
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
			this.m_ownerOTM.EndKnockback();
			this.m_ownerOTM.SetLimitVelo(false);
			this.m_ownerOTM.SetDirectVelo(true);
			this.m_ownerOTM.SetFreezeRot(true);
			this.m_ownerOTM.SetKnockbackImmune(true);
			Vector3 position = default(Vector3);
			Quaternion rotation = default(Quaternion);
			if (this.m_projectile)
			{
				position = this.m_spawnTrans.position;
				rotation = this.m_spawnTrans.rotation;
				Vector3 velocity = this.m_spawnTrans.rotation * Vector3.forward;
				velocity.Normalize();
				GameObject shot = BelvevexObjectManager.InstantiateObject(this.m_projectile, position, rotation);
				if (shot)
				{
					((BelvevexProjBase)shot.GetComponent(typeof(BelvevexProjBase))).SetOwner(this.m_owner);
					// Parented to the muzzle and given a lifetime equal to m_fireTime, the shot
					// travels with the machine for the whole fire period.
					shot.transform.parent = this.m_spawnTrans;
					((BelvevexProjBase)shot.GetComponent(typeof(BelvevexProjBase))).m_lifeTime = this.m_fireTime;
				}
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
	
	public override void Firing()
	{
		base.Firing();
		Vector3 currentMovCommand = this.m_ownerOTM.GetCurrentMovCommand();
		this.m_ownerOTM.MoveHor(2f, currentMovCommand.x * 2f);
		Vector3 velocity = this.m_owner.rigidbody.velocity;
		// Zeroing the vertical velocity every frame keeps the dash level.
		velocity.y = 0f;
		this.m_owner.rigidbody.velocity = velocity;
		if (!this.m_modelRoot.animation.IsPlaying(this.m_animFire))
		{
			// These conditions match the base retract test, so the flags set at launch are
			// reversed in the frame retraction begins. Velocity also drops to a tenth, so (4,0,6)
			// becomes (0.4,0,0.6).
			if (this.m_currFireTime >= this.m_fireTime)
			{
				this.m_owner.rigidbody.velocity = this.m_owner.rigidbody.velocity * 0.1f;
				this.m_ownerOTM.SetLimitVelo(true);
				this.m_ownerOTM.SetDirectVelo(false);
				this.m_ownerOTM.SetFreezeRot(false);
				this.m_ownerOTM.SetKnockbackImmune(false);
			}
		}
	}
	
	public override void Main()
	{
	}
}
