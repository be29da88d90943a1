/*
 * Base for charged special weapons, run as a per-frame state machine over eWepState. Holding fire
 * while extended charges through the owner, and releasing it through StopFire launches only at
 * full charge. A launch enters Fire, where Firing counts up to m_fireTime before the weapon
 * retracts and returns to Idle. Subclass launches call the base LaunchProjectile first, so its
 * checks and Fire-state setup come before their own spawning.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexWepSPBase : BelvevexWepBase
{
	public float m_fireTime;
	
	public GameObject m_chargingEffect;
	
	public GameObject m_fullChargeEffect;
	
	protected bool m_bFullCharge;
	
	protected float m_currFireTime;
	
	protected GameObject m_chargingFx;
	
	protected GameObject m_fullChargeFx;
	
	protected int m_sndIdCharge;
	
	public override void Update()
	{
		switch (this.m_wepState)
		{
		case eWepState.Idle:
			break;
		case eWepState.Extend:
			// While fire is held the weapon keeps charging. Once fire is released it retracts from
			// the extend animation's current time, or from the animation's full length if it has
			// finished.
			if (this.m_fireHold)
			{
				this.Charge();
			}
			else if (this.m_modelRoot.animation.IsPlaying(this.m_animExtend))
			{
				float extendTime = 0f;
				if (this.m_modelRoot.animation[this.m_animExtend])
				{
					extendTime = this.m_modelRoot.animation[this.m_animExtend].time;
				}
				base.RetractWep(extendTime);
			}
			else
			{
				float extendLength = 0f;
				if (this.m_modelRoot.animation[this.m_animExtend])
				{
					extendLength = this.m_modelRoot.animation[this.m_animExtend].length;
				}
				base.RetractWep(extendLength);
			}
			break;
		case eWepState.Fire:
			this.Firing();
			break;
		case eWepState.Retract:
			// Pressing fire again during retraction extends the weapon again, unless a reload is
			// running.
			if (this.m_fireHold && !this.m_bReloading)
			{
				if (this.m_modelRoot.animation.IsPlaying(this.m_animRetract))
				{
					float extendFrom = 0f;
					if (this.m_modelRoot.animation[this.m_animExtend])
					{
						// Extension resumes at the mirrored point: an extend length of 1.0 and a
						// retract time of 0.3 give 0.7.
						extendFrom = this.m_modelRoot.animation[this.m_animExtend].length - this.m_modelRoot.animation[this.m_animRetract].time;
					}
					base.ExtendWep(extendFrom);
				}
				else
				{
					base.ExtendWep();
				}
			}
			else
			{
				this.Retracting();
				if (!this.m_modelRoot.animation.IsPlaying(this.m_animRetract))
				{
					this.m_wepState = eWepState.Idle;
				}
			}
			break;
		}
		// Reload progress advances every frame, whatever the weapon state.
		if (this.m_bReloading)
		{
			base.Reloading();
		}
	}
	
	public override void StopFire()
	{
		this.m_fireHold = false;
		// The full-charge flag is read before it is cleared below, and if the launch is refused
		// the weapon retracts instead.
		if (this.m_bFullCharge && !this.LaunchProjectile())
		{
			base.RetractWep();
		}
		this.m_ownerOTM.ResetCharge();
		this.m_bFullCharge = false;
		if (this.m_fullChargeFx)
		{
			// The effect stops emitting and is handed to its BelvevexDeathScript; dropping the
			// reference lets the next Charge spawn a fresh one.
			this.m_fullChargeFx.transform.GetChild(0).particleEmitter.emit = false;
			((BelvevexDeathScript)this.m_fullChargeFx.GetComponent(typeof(BelvevexDeathScript))).m_AutoDestroy = true;
			this.m_fullChargeFx = null;
		}
		if (this.m_chargingFx)
		{
			this.m_chargingFx.transform.GetChild(0).particleEmitter.emit = false;
			((BelvevexDeathScript)this.m_chargingFx.GetComponent(typeof(BelvevexDeathScript))).m_AutoDestroy = true;
			this.m_chargingFx = null;
		}
	}
	
	protected virtual void Charge()
	{
		if (this.m_chargingEffect && !this.m_chargingFx)
		{
			this.m_chargingFx = BelvevexObjectManager.InstantiateObject(this.m_chargingEffect, this.transform.position, this.transform.rotation);
			this.m_chargingFx.transform.parent = this.transform;
			Vector3 chargingPos = this.m_chargingFx.transform.localPosition;
			// The local y is set to the negative of m_posOffset.y from the BelvevexOtmBase on this
			// object.
			chargingPos.y = -((BelvevexOtmBase)this.GetComponent(typeof(BelvevexOtmBase))).m_posOffset.y;
			this.m_chargingFx.transform.localPosition = chargingPos;
		}
		if (this.m_ownerOTM.ChargeSP())
		{
			// Full charge counts only once extension has finished, so releasing fire mid-extension
			// never launches.
			if (!this.m_modelRoot.animation.IsPlaying(this.m_animExtend))
			{
				this.m_bFullCharge = true;
				if (this.m_fullChargeEffect && !this.m_fullChargeFx)
				{
					this.m_fullChargeFx = BelvevexObjectManager.InstantiateObject(this.m_fullChargeEffect, this.transform.position, this.transform.rotation);
					this.m_fullChargeFx.transform.parent = this.transform;
					Vector3 fullChargePos = this.m_fullChargeFx.transform.localPosition;
					fullChargePos.y = this.m_fullChargeFx.transform.localPosition.y + 2;
					this.m_fullChargeFx.transform.localPosition = fullChargePos;
					this.m_sound_manager.play(37, this.transform.position, false);
				}
				// When the owner reports no hold time left, the charge is released as if fire had
				// been let go.
				if (this.m_ownerOTM.HoldFullCharge() <= 0)
				{
					this.StopFire();
				}
			}
		}
		else if (!this.m_sound_manager.isPlay(this.m_sndIdCharge))
		{
			// Below full charge, the charging sound restarts whenever its previous instance,
			// tracked by its id, has stopped.
			this.m_sndIdCharge = this.m_sound_manager.play(36, this.transform.position, false);
		}
	}
	
	public virtual bool IsCharged()
	{
		return this.m_bFullCharge;
	}
	
	public override bool LaunchProjectile()
	{
		// A launch needs the base check, a live owner, no balance error and no recovery; each
		// failure returns false before any state changes here.
		if (!base.LaunchProjectile())
		{
			return false;
		}
		else if (!this.m_ownerOTM.IsAlive())
		{
			return false;
		}
		else if (this.m_ownerOTM.GetBalanceError())
		{
			return false;
		}
		else if (this.m_ownerOTM.IsRecovering())
		{
			return false;
		}
		else
		{
			UnityEngine.Debug.Log("FIRE!");
			this.m_wepState = eWepState.Fire;
			this.m_currFireTime = 0;
			if (this.m_immobileTime > 0)
			{
				((BelvevexOTMController)this.m_owner.GetComponent(typeof(BelvevexOTMController))).StartImmobile(this.m_immobileTime);
			}
			if (this.m_modelRoot.animation[this.m_animFire])
			{
				this.m_modelRoot.animation.Play(this.m_animFire);
			}
			return true;
		}
	}
	
	public virtual void Firing()
	{
		this.m_currFireTime += Time.deltaTime;
		// The timer clamps at m_fireTime and retraction also waits for the fire animation: with
		// m_fireTime 1.5 and a 2-second animation, the weapon retracts after 2 seconds.
		if (this.m_currFireTime >= this.m_fireTime)
		{
			this.m_currFireTime = this.m_fireTime;
			if (!this.m_modelRoot.animation.IsPlaying(this.m_animFire))
			{
				base.RetractWep();
			}
		}
	}
	
	public override void StopFiring()
	{
	}
	
	public virtual void Retracting()
	{
	}
	
	public override void Main()
	{
	}
}
