/*
 * Stealth special with no projectile. Launching hides the owner and switches every material under
 * the model to an alpha shader. Firing fades the model down to 0.2 alpha while draining SP each
 * frame. StopFiring shows the owner again and retracts, and Update fades back to full alpha before
 * restoring the opaque shader.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexWepSPHimiko : BelvevexWepSPBase
{
	protected bool m_bFadingOut;
	
	protected bool m_bFadingIn;
	
	protected float m_alpha;
	
	protected float m_fadeRate;
	
	public BelvevexWepSPHimiko()
	{
		this.m_fadeRate = 0.5f;
	}
	
	public override void Init()
	{
		base.Init();
		this.m_bFadingOut = false;
		this.m_bFadingIn = false;
		this.m_alpha = 1f;
	}
	
	/// <summary>
	/// Extend and retract only set the state here, without calling the base versions.
	/// </summary>
	public override void ExtendWep()
	{
		this.m_wepState = eWepState.Extend;
	}
	
	protected override void RetractWep()
	{
		this.m_wepState = eWepState.Retract;
	}
	
	public override void Update()
	{
		base.Update();
		if (this.m_bFadingIn)
		{
			// At the 0.5 fade rate, going from 0.2 back to 1 takes 1.6 seconds.
			this.m_alpha += this.m_fadeRate * Time.deltaTime;
			this.SetAllAlpha(this.m_modelRoot.transform, this.m_alpha);
			if (this.m_alpha >= 1)
			{
				this.m_alpha = 1f;
				this.m_bFadingIn = false;
				this.SetAllShaders(this.m_modelRoot.transform, "Custom Vertex/vertexLitCullingOff");
			}
		}
	}
	
	public override bool LaunchProjectile()
	{
		if (!base.LaunchProjectile())
		{
			return false;
		}
		else
		{
			this.m_ownerOTM.SetVisible(false);
			this.SetAllShaders(this.m_modelRoot.transform, "Custom Vertex/VertexColored Alpha");
			this.m_bFadingOut = true;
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
		if (this.m_bFadingOut)
		{
			// Firing skips the base timer, so this weapon lasts until UseSP reports nothing left
			// rather than for m_fireTime.
			this.m_alpha -= this.m_fadeRate * Time.deltaTime;
			if (this.m_alpha <= 0.2f)
			{
				this.m_alpha = 0.2f;
				this.m_bFadingOut = false;
			}
			this.SetAllAlpha(this.m_modelRoot.transform, this.m_alpha);
		}
		if (this.m_ownerOTM.UseSP() <= 0)
		{
			this.StopFiring();
		}
	}
	
	public override void StopFiring()
	{
		// Calls are ignored unless the weapon is firing, so repeated calls do nothing once
		// retraction has started.
		if (this.m_wepState != eWepState.Fire)
		{
			return;
		}
		else
		{
			this.m_ownerOTM.SetVisible(true);
			this.m_bFadingIn = true;
			this.RetractWep();
			return;
		}
	}
	
	protected virtual void SetAllShaders(Transform obj, string shaderName)
	{
		if (obj.renderer)
		{
			// Reading renderer.materials gives this renderer its own material instances, so the
			// changes stay per object.
			Material[] materials = obj.renderer.materials;
			for (int i = 0; i < materials.Length; i++)
			{
				materials[i].shader = Shader.Find(shaderName);
			}
		}
		// Each child transform is visited recursively, so the whole model hierarchy is changed.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj);
		
		while (enumerator.MoveNext())
		{
			object child = enumerator.Current;
			if (!(child is Transform))
			{
				child = RuntimeServices.Coerce(child, typeof(Transform));
			}
			Transform t = (Transform)child;
			this.SetAllShaders(t, shaderName);
			UnityRuntimeServices.Update(enumerator, t);
		}
	}
	
	protected virtual void SetAllAlpha(Transform obj, float alpha)
	{
		if (obj.renderer)
		{
			Material[] materials = obj.renderer.materials;
			for (int i = 0; i < materials.Length; i++)
			{
				// Materials without a _Color property are left alone. Color is a struct, so the
				// copy is edited and written back.
				if (materials[i].HasProperty("_Color"))
				{
					Color color = materials[i].color;
					color.a = alpha;
					materials[i].color = color;
				}
			}
		}
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj);
		
		while (enumerator.MoveNext())
		{
			object child = enumerator.Current;
			if (!(child is Transform))
			{
				child = RuntimeServices.Coerce(child, typeof(Transform));
			}
			Transform t = (Transform)child;
			this.SetAllAlpha(t, alpha);
			UnityRuntimeServices.Update(enumerator, t);
		}
	}
	
	public override void Main()
	{
	}
}
