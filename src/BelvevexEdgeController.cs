/*
 * Turns a touch held outside the button graphic into a two-axis value in [-1, 1], measured from
 * the screen centre. Run first updates the base button state, then recomputes the value while the
 * button is down or zeroes it otherwise.
 */
using System;
using UnityEngine;
using Boo.Lang; 

[Serializable]
public class BelvevexEdgeController : BelvevexGUIButton
{
	//! コントローラ値
	protected Vector2 m_vecController;
	
	//! 中央座標
	protected Vector2 m_vecCenter;
	
	//! 最小値
	protected Vector2 m_vecMin;
	
	//! 範囲値
	protected Vector2 m_vecRange;
	
	//! 起動
	public override void Awake () { Init(); }

	//! 初期化
	public override void Init ()
	{
		base.Init();
		
		m_vecCenter.x = Screen.width/2;
		m_vecCenter.y = Screen.height/2;
		// Half the graphic size is a dead margin around the centre, and the value grows only
		// beyond it.
		m_vecMin.x = this.guiTexture.pixelInset.width / 2;
		m_vecMin.y = this.guiTexture.pixelInset.height / 2;
		
		m_vecRange = m_vecCenter - m_vecMin;
	}
	
	//! 実行
	public override void Run ()
	{
		base.Run();
		
		if( m_bDown ) CalcControllerVal( m_vecDown ); else m_vecController = Vector3.zero;
	}
	
	//! 当たり判定
	public override bool HitTest (Vector2 vec)
	{
		// The result is inverted, so a touch counts as a hit where the base test misses, that is,
		// outside the graphic.
		return !base.HitTest(vec);
	}
    
    //! 座標からコントローラ値を計算
    protected virtual Vector2 CalcControllerVal( Vector2 vec )
	{
		Vector2 d = vec - m_vecCenter;
		Vector2 len;
		// Example on an 800 wide screen with a 100 wide graphic: centre 400, min 50, range 350, so
		// a touch at x 750 gives d 350 and (350-50)/350 ≈ 0.86.
		len.x = Mathf.Clamp((Mathf.Abs(d.x)-m_vecMin.x)/m_vecRange.x, 0f, 1f);
		len.y = Mathf.Clamp((Mathf.Abs(d.y)-m_vecMin.y)/m_vecRange.y, 0f, 1f);
		
		m_vecController.x = Mathf.Sign(d.x) * len.x;
		m_vecController.y = Mathf.Sign(d.y) * len.y;
		
		return m_vecController;
	}
	
	//! コントローラ値を取得
	public virtual Vector2 GetControllerVal ()
	{
		return m_vecController;
	}
	
	//! メイン
	public override void Main() {}
}
