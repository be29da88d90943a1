/*
 * Animates a billboard quad over m_duration. Each Update moves it by m_localVelocity, sets the
 * alpha of the material's _TintColor and scales it toward m_endScale. At the end of the period it
 * restarts from the starting position when looping, or otherwise holds at the final state. Init
 * records the start position and scale that the animation works from.
 */
using System;
using UnityEngine;
using Boo.Lang; 

[Serializable]
public class BelvevexParticleRenderer : BelvevexBillboard
{
    //! 経過時間
    public float m_duration;
    
    //! ループ
    public bool m_loop;

    //! ローカル速度
    public Vector3 m_localVelocity;

    //! 自転ランダム
    public bool m_randomRotation;
    
    //! 角速度
    public float m_angularVelocity;

    //! 終了スケール
    public Vector3 m_endScale;
    
    //! 一度のみ
    public bool m_oneShot;
    
    //! α
    public bool m_animateColor;

    //! 開始色
    public Color m_startColor = Color.white;

    //! 終了色
    public Color m_endColor = Color.white;

    //! 経過時間
    protected float m_elapsedTime = 0;

    //! 初期ローカル位置
    protected Vector3 m_initLocalPos;
    
    //! 初期スケール
    protected Vector3 m_initScale;

    //! スケール変化量
    protected Vector3 m_scaleDiff;
    
    //! α
    protected Color m_color;
    
    //! カラー変化量
    protected Vector4 m_colorDiff;

    //! 初期化
    public override void Init ()
	{
		base.Init();
		
		m_elapsedTime = 0;
    	m_initLocalPos = this.transform.localPosition;
    	m_initScale = this.transform.localScale;
    	// The difference is computed once from the scale at Init, so later scale changes made
    	// elsewhere are not reflected.
    	m_scaleDiff = m_endScale - m_initScale;
    }

    //! 更新
    public virtual void Update ()
    {
    	m_elapsedTime += Time.deltaTime;
		float t = (m_elapsedTime / m_duration);
		// Movement is per second through Time.deltaTime and continues after a non-looping run
		// reaches its end.
		this.transform.localPosition = this.transform.localPosition + m_localVelocity * Time.deltaTime;
		if( m_animateColor ){
			m_color = this.renderer.material.GetColor("_TintColor");
			// Only alpha is interpolated; RGB is kept from the material's current tint.
			m_color.a = Mathf.Lerp( m_startColor.a, m_endColor.a, t );
			this.renderer.material.SetColor("_TintColor", m_color );
		}
		// Scales linearly, e.g. init 1, end 3, t 0.5 gives 2; an unset (zero) end scale keeps the scale.
		if( m_endScale != Vector3.zero ) this.transform.localScale = m_initScale + m_scaleDiff * t;
		if( m_elapsedTime >= m_duration ){
			if( m_loop ){
				// Keeps the overshoot, e.g. duration 1 and elapsed 1.2 continue from 0.2 so the
				// next cycle stays on time, while the position snaps back.
				m_elapsedTime %= m_duration;
				this.transform.localPosition = m_initLocalPos;
			}else{
				// Holding elapsed at m_duration keeps t at 1, so alpha and scale stay at their end
				// values.
				m_elapsedTime = m_duration;
			}
		}
    }
    
    //! 再始動
    public virtual void Restart() {}
	
	//! メイン
	public override void Main() {}
}
