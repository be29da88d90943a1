/*
 * Each Update reads m_pointer's position and converts it into a scroll direction in [-1, 1] per
 * axis. The value is nonzero only inside bands along the screen edges. Init sizes the bands from
 * the screen: left and right share one width, while top and bottom each have their own height.
 */
using System;
using UnityEngine;
using Boo.Lang; 

[Serializable]
public class BelvevexEdgeScroller : BelvevexGUIObject
{
	//! 指示する座標オブジェクト
	public BelvevexGraphic2D	m_pointer;
	
	//! スクリーン幅に対する相対厚さ
	public Vector2 m_screenRelThickness;
	
	//! 上下端だけは画面サイズ比で出す
	public float m_relBotScroll;
	
	//! 上下端だけは画面サイズ比で出す
	public float m_relTopScroll;

	//! スクロール方向
	protected Vector2 m_vecScroll;
	
	//! 中央位置
	protected Vector2 m_vecCenter;
	
	//! 左右からの距離
	protected Vector2 m_vecDist;
	
	//! 上下からの距離
	protected float m_distTop;
	
	//! 上下からの距離
	protected float m_distBot;
	
	//! 範囲
	protected Vector2 m_vecRange;
	
	//! 範囲
	protected float m_rangeTop;
	
	//! 範囲
	protected float m_rangeBot;
	
	//! 下方向スクロール値
	protected float m_vecScrollDown;
	
	//! 起動
	public override void Awake () { Init(); }

	//! 初期化
	public override void Init ()
	{
		m_vecCenter.x = Screen.width/2;
		m_vecCenter.y = Screen.height/2;
		m_vecRange.x = Screen.width * m_screenRelThickness.x; // 横
		
		m_rangeTop = Screen.height * m_relTopScroll;
		m_rangeBot = Screen.height * m_relBotScroll;
		
		// Distance from the centre to the inner edge of each side band; only the x component is
		// read later.
		m_vecDist = m_vecCenter - m_vecRange; // 横
		m_distTop = m_vecCenter.y - m_rangeTop; 
		m_distBot = m_vecCenter.y - m_rangeBot;
	}

	//! 更新
	public virtual void Update ()
	{
		CalcScrollVec( m_pointer.GetPosition() );
	}

	//! 座標からスクロール値を計算
	protected virtual Vector2 CalcScrollVec( Vector2 vec )
	{
		Vector2 d = vec - m_vecCenter;
		Vector2 len;
		// Example: width 800 and thickness 0.1 give range 80 and dist 320, so a pointer at x 780
		// gives d 380 and (380-320)/80 = 0.75.
		len.x = Mathf.Clamp( (Mathf.Abs(d.x) - m_vecDist.x) / m_vecRange.x, 0f, 1f);
		
		// Upward offsets use the top band and all others use the bottom band, so a pointer exactly
		// level with the centre is measured against the bottom band.
		if( d.y > 0 ){
			len.y = Mathf.Clamp( ( Mathf.Abs(d.y) - m_distTop ) / m_rangeTop , 0f, 1f);
		}else{
			len.y = Mathf.Clamp( ( Mathf.Abs(d.y) - m_distBot ) / m_rangeBot , 0f, 1f);
		}

		m_vecScroll.x = Mathf.Sign(d.x) * len.x;
		m_vecScroll.y = Mathf.Sign(d.y) * len.y;
		
		return m_vecScroll;
	}

	//! 進行方向を取得
	public virtual Vector2 GetScrollVec()
	{
		return m_vecScroll;
	}
	
	//! メイン
	public override void Main() {}
}
