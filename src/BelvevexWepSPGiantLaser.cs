/*
 * Giant laser special. After the base launch checks pass, it spawns a beam projectile attached to
 * the muzzle and adds an optional fire effect. It then spends one round, starting a reload when
 * the magazine empties.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexWepSPGiantLaser : BelvevexWepSPBase
{
	public BelvevexWepSPGiantLaser()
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
			Vector3 position = default(Vector3);
			Quaternion rotation = default(Quaternion);
			if (this.m_projectile)
			{
				position = this.m_spawnTrans.position;
				rotation = this.m_spawnTrans.rotation * Quaternion.Euler(90f, 0f, 0f);
				Vector3 velocity = this.m_spawnTrans.rotation * Vector3.down;
				velocity.Normalize();
				velocity *= this.m_muzzleVelocity;
				GameObject shot = BelvevexObjectManager.InstantiateObject(this.m_projectile, position, rotation);
				if (shot)
				{
					((BelvevexProjBase)shot.GetComponent(typeof(BelvevexProjBase))).SetOwner(this.m_owner);
					shot.transform.parent = this.m_spawnTrans;
					// Once the beam is parented, its local transform is overwritten: aligned with
					// the muzzle, offset 0.5 below it, and stretched to twice its width on x and
					// z.
					shot.transform.localEulerAngles = Vector3.zero;
					shot.transform.localPosition = new Vector3(0f, -0.5f, 0f);
					shot.transform.localScale = new Vector3(2f, 1f, 2f);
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
	
	public override void Main()
	{
	}
}
