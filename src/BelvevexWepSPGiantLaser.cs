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
			global::UnityEngine.Vector3 position = default(global::UnityEngine.Vector3);
			global::UnityEngine.Quaternion rotation = default(global::UnityEngine.Quaternion);
			if (this.m_projectile)
			{
				position = this.m_spawnTrans.position;
				// Pitching 90 degrees around X turns the spawn forward to point along its down
				// axis, matching the direction vector.
				rotation = this.m_spawnTrans.rotation * global::UnityEngine.Quaternion.Euler((float)90, (float)0, (float)0);
				global::UnityEngine.Vector3 vector = this.m_spawnTrans.rotation * global::UnityEngine.Vector3.down;
				vector.Normalize();
				vector *= this.m_muzzleVelocity;
				global::UnityEngine.GameObject gameObject = BelvevexObjectManager.InstantiateObject(this.m_projectile, position, rotation);
				if (gameObject)
				{
					((BelvevexProjBase)gameObject.GetComponent(typeof(BelvevexProjBase))).SetOwner(this.m_owner);
					gameObject.transform.parent = this.m_spawnTrans;
					// The local transform is overwritten after parenting, so the beam's pose
					// follows only these values and the spawn point.
					gameObject.transform.localEulerAngles = global::UnityEngine.Vector3.zero;
					gameObject.transform.localPosition = new global::UnityEngine.Vector3((float)0, (float)-0.5, (float)0);
					// Widens the beam twofold on X and Z while leaving its length unscaled.
					gameObject.transform.localScale = new global::UnityEngine.Vector3((float)2, (float)1, (float)2);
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
	
	public override void Main()
	{
	}
}
