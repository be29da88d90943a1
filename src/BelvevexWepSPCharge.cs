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
			// Knockback is ended first so the dash velocity is not mixed with a pending knockback
			// push.
			this.m_ownerOTM.EndKnockback();
			((BelvevexMovable)this.m_ownerOTM).SetLimitVelo(false);
			((BelvevexMovable)this.m_ownerOTM).SetDirectVelo(true);
			this.m_ownerOTM.SetFreezeRot(true);
			this.m_ownerOTM.SetKnockbackImmune(true);
			global::UnityEngine.Vector3 position = default(global::UnityEngine.Vector3);
			global::UnityEngine.Quaternion rotation = default(global::UnityEngine.Quaternion);
			if (this.m_projectile)
			{
				position = this.m_spawnTrans.position;
				rotation = this.m_spawnTrans.rotation;
				global::UnityEngine.Vector3 vector = this.m_spawnTrans.rotation * global::UnityEngine.Vector3.forward;
				vector.Normalize();
				global::UnityEngine.GameObject gameObject = BelvevexObjectManager.InstantiateObject(this.m_projectile, position, rotation);
				if (gameObject)
				{
					((BelvevexProjBase)gameObject.GetComponent(typeof(BelvevexProjBase))).SetOwner(this.m_owner);
					// The projectile is parented to the spawn point so it travels with the dashing
					// owner, and it lives exactly as long as the fire time.
					gameObject.transform.parent = this.m_spawnTrans;
					((BelvevexProjBase)gameObject.GetComponent(typeof(BelvevexProjBase))).m_lifeTime = this.m_fireTime;
				}
			}
			if (this.m_fireEffect)
			{
				global::UnityEngine.GameObject gameObject2 = BelvevexObjectManager.InstantiateObject(this.m_fireEffect, position, rotation);
				gameObject2.transform.parent = this.m_spawnTrans;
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
		global::UnityEngine.Vector3 currentMovCommand = this.m_ownerOTM.GetCurrentMovCommand();
		// Keeps horizontal steering during the dash at twice the sideways input.
		this.m_ownerOTM.MoveHor((float)2, currentMovCommand.x * (float)2);
		global::UnityEngine.Vector3 velocity = this.m_owner.rigidbody.velocity;
		// Vertical velocity is cleared every frame so the dash stays level.
		velocity.y = (float)0;
		this.m_owner.rigidbody.velocity = velocity;
		if (!this.m_modelRoot.animation.IsPlaying(this.m_animFire))
		{
			// Owner settings are restored only once the fire clip has stopped and the fire time is
			// complete; speed drops to a tenth of its value.
			if (this.m_currFireTime >= this.m_fireTime)
			{
				this.m_owner.rigidbody.velocity = this.m_owner.rigidbody.velocity * (float)0.1;
				((BelvevexMovable)this.m_ownerOTM).SetLimitVelo(true);
				((BelvevexMovable)this.m_ownerOTM).SetDirectVelo(false);
				this.m_ownerOTM.SetFreezeRot(false);
				this.m_ownerOTM.SetKnockbackImmune(false);
			}
		}
	}
	
	public override void Main()
	{
	}
}
