/*
 * Resets its timer on each enable. When m_ChangeScale is set, each Update shrinks the scale from
 * m_FinalScale times m_StartScale down to zero over m_Duration.
 */
using System;
using UnityEngine;
using Boo.Lang; 

[Serializable]
public class BelvevexLightFlash : MonoBehaviour
{
    //! 回転ランダム
    public bool m_randRotation;
    //! 継続
    public float m_Duration;
    //! 開始色
    public Color m_StartColor;
    //! 終了色
    public Color m_EndColor;
    //! 色変化
    public bool m_ChangeColor = false;
    //! 開始スケール
    public Vector3 m_StartScale;
    //! 倍率
    public float m_FinalScale = 1.0f;
    //! スケール変化
    public bool m_ChangeScale = false;
    
    //! 経過時間
    protected float m_Elapsed;

    //! 起動
    public virtual void Awake() {}

    //! 初期化
    public virtual void OnEnable () { Init(); }

    //! 初期化
    public virtual void Init()
    {
    	m_Elapsed = 0.0f;
    	if( m_randRotation ){
    	}
    }
	
	//! 更新
    public virtual void Update()
    {
    	m_Elapsed += Time.deltaTime;
    	// t runs from 1 at the start to 0 once m_Duration has passed, then stays at 0; e.g.
    	// duration 2 and elapsed 0.5 give 1.5/2 = 0.75.
    	float t = Mathf.Clamp(m_Duration-m_Elapsed, 0.0f, m_Duration) / m_Duration;
    	Color col = new Color();
    	col.a = m_StartColor.a - m_EndColor.a;

    	col.a = m_StartColor.a - m_EndColor.a;
    	col.a = m_StartColor.a - m_EndColor.a;
    	col.a = m_StartColor.a - m_EndColor.a;
    	if( m_ChangeColor ){
    	}
    	// With m_FinalScale 2 and t 0.75, the scale becomes 1.5 times m_StartScale.
    	if( m_ChangeScale ) this.transform.localScale = m_FinalScale * t * m_StartScale;
    }
	
	//! メイン
	public virtual void Main() {}
}
