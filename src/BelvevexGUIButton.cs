/*
 * Tracks one finger's press on a 2D GUI element on each Run, deriving down, pre-down, click,
 * release, tap and double-tap flags from BelvevexInput touches. While idle it looks for a touch
 * that the manager reports as front-most on this button and that no other button has locked. Once
 * held, it follows that finger id until release, until it leaves the area, or until the touch
 * disappears. Per-frame flags are cleared at the start of each Run, so they must be read after Run
 * in the same frame.
 */
using System;
using UnityEngine;
using Boo.Lang; 


[Serializable]
public class BelvevexGUIButton : BelvevexGraphic2D
{
	//! 当たり判定用オブジェクト
	public GameObject		m_graphic;
	
	//! 可動するか
	public bool				m_movable;
	
	//! ドラッグオフセットを固定するか
	public bool				m_bFixedDragOffset;
	
	//! 相対ドラックオフセットを指定した値に固定
	public Vector2			m_vecFixedRelDragOffset;
	
	//! 領域内のダウンを検知する
	public bool				m_downOnAreaOnly = true;
	
	//! 領域外でもダウンリセットしない
	public bool				m_keepDownOutsideArea;

	//! ダウンした位置で判定できるか
	public bool				m_clickInArea = true;
	
	//! キー入力のロック
	public bool				m_lockTouch;
	
	//! 他のボタンとダウン状態を共有
	public BelvevexGUIButton		m_shareDownWith;
	
	//! ダウン検知までにディレイする
	public float			m_downDelay;

	//! 有効か
	protected bool			m_bEnabled = true;
	
	//! プレ・ダウン
	protected bool			m_bPreDown;
	
	//! ダウン状態か
	protected bool			m_bDown;
	
	//! クリック中か
	protected bool			m_bClicked;
	
	//! ボタンが離れた瞬間か
	protected bool			m_bUp;
	
	//! 素早く離された時のフラグ
	protected bool			m_bTap;
	
	//! ダウン時刻
	protected float			m_lastDownTime;
	
	//! タップの判定時間
	protected float			m_tapMaxTime = 0.5f;
	
	//! ダブルタップしたか
	protected bool			m_bDblTap;
	
	//! ダブルタップ判定時間
	protected float			m_dblTapMaxTime = 0.5f;
	
	//! 最後のタップ時間
	protected float			m_lastTapTime;
	
	//! ダブルタップダウン
	protected bool			m_bDblTapDown;
	
	//! ダウン開始座標
	protected Vector2		m_vecStartDown;
	
	//! ダウン座標
	protected Vector2		m_vecDown;
	
	//! 指ID
	protected int			m_fingerId;
	
	//! ボタンに対するドラッグオフセット値
	protected Vector2		m_dragOffset;
	
	//! The frame this button last ran, so a partner run by its sharer does not run again
	protected int			m_runFrame = -1;

	//! 初期化
	public override void Init ()
	{
		base.Init();
    	
    	m_bEnabled = true;
    	
    	m_bDblTapDown = false;
    	m_bTap = false;
    	
    	m_bPreDown = false;
    	m_bDown = false;
    	m_bClicked = false;
    	m_bUp = false;
    	m_bDblTap = false;
	}
	
	//! 実行
	public override void Run()
    {
    	// Returns early when the button is disabled or has already run this frame, for instance
    	// because a sharing button called it first.
    	if( !BeginRun() ) return;
    	
    	// These four flags last one frame only, while m_bDown and m_bPreDown carry over between
    	// frames.
    	m_bClicked = false;
    	m_bDblTap = false;
    	m_bTap = false;
    	m_bUp = false;
    	
    	BelvevexInput.BelvevexTouch	touch = null;
    	Vector2 vec = new Vector2();
		
    	// Held branch: only the finger that started the press is followed.
    	if( m_bDown || m_bPreDown )
    	{
    		bool bNoTouch = false;
    		bool bScan = false;
    		
    		foreach( object objTouch in BelvevexInput.GetTouches() )
    		{
    			touch = (BelvevexInput.BelvevexTouch)objTouch;

    			if( touch.fingerId == m_fingerId )
    			{
    				bScan = true;
    				
    				// On UP the press ends, and it counts as a click only when m_clickInArea is
    				// off or the release point still hits the button.
    				if( touch.phase == eTouchPhase.UP )
    				{
    					bNoTouch = true;
    					
					    if( !m_clickInArea )
					    {
					    	vec = touch.position;
					    	m_bClicked = true;
					    }
					    else{
							vec = touch.position;
							if( HitTest(vec) ) m_bClicked = true;
						}
    				}
    				else if( !m_keepDownOutsideArea ){
						// With m_keepDownOutsideArea off, sliding off the button ends the press
						// without a click.
						vec = touch.position;
						if( !HitTest( vec ) ) bNoTouch = true;
					}else{
						vec = touch.position;
					}
    				break;
    			}
    		}
    		
    		// A finger that is no longer listed at all is treated as released.
    		if( !bScan ) bNoTouch = true;
    		
    		if( bNoTouch )
    		{
    			SetDown(false);
    			
    			m_bDblTapDown = false;

				// タッピングを必要とするときはロックを解除する
    			if( m_lockTouch ) m_GUIManager.SetTouchLock( m_fingerId, false );
    			
    			m_bUp = true;
				
				// プレ・ダウンの場合もあるので強制リセット
    			m_bPreDown = false;
				
				// A release within m_tapMaxTime of the down is a tap: a down at 3.0 and an up at
				// 3.4 make a tap, and a new down at 3.8 falls within 0.5 of 3.4, so it is a double
				// tap.
				if( Time.time - m_lastDownTime <= m_tapMaxTime )
				{
    				m_bTap = true;
    				m_lastTapTime = Time.time;
    			}
    		}
    		else{
    			
    			m_vecDown = vec;
    			
    			// プレ・ダウンからダウンへ遷移
    			if( GetDownTime() >= m_downDelay && m_bPreDown )
    			{
    				// Pre-down becomes down once m_downDelay has passed since the touch began,
    				// e.g. with a 0.2 s delay and a down at 1.0, promotion happens on the first
    				// Run at or after 1.2, and the start point resets there.
    				m_bDown = true;
    				m_bPreDown = false;
	    			m_vecStartDown = m_vecDown;
    			}
		    	
		    	// ドラッグ移動
		    	if( m_movable )
				{
					// The stored offset keeps the finger's grip point on the button while it moves
					// with the finger.
					m_vecPosition = m_vecDown + m_dragOffset;
					
					// Rect is a struct, so each change is made on a copy and written back to
					// pixelInset.
					Rect inset = this.guiTexture.pixelInset;
					inset.x = m_vecPosition.x;
					this.guiTexture.pixelInset = inset;
					inset = this.guiTexture.pixelInset;
					inset.y = m_vecPosition.y;
					this.guiTexture.pixelInset = inset;
				}
    		}
    	}
    	else{
    		
    		bool bHit = false;
    		
   			foreach( object objTouch in BelvevexInput.GetTouches() )
    		{
    			touch = (BelvevexInput.BelvevexTouch)objTouch;
    			
    			if( touch.phase == eTouchPhase.NONE ) continue;
    			// Without a pre-down, only a fresh DOWN touch can start a press when
    			// m_downOnAreaOnly is set.
    			if( touch.phase != eTouchPhase.DOWN && m_downOnAreaOnly && !m_bPreDown ) continue;
    			
				vec = touch.position;
				
				// A press starts only where the manager finds no higher-layer object over this
				// button and the finger is not locked by another button.
				if( m_GUIManager.HitTest( vec, this ) && !m_GUIManager.IsTouchLocked( touch.fingerId ) )
				{
					bHit = true;
					// With a delay the press starts as pre-down, and GetDown stays false until the
					// held branch promotes it.
					if( m_downDelay > 0 ) m_bPreDown = true;
					else SetDown(true);
					
					m_vecDown = vec;
					m_vecStartDown = vec;
					m_fingerId = touch.fingerId;
					
					// Locking reserves this finger so other buttons ignore it until release.
					if( m_lockTouch ) m_GUIManager.SetTouchLock( m_fingerId, true );
    				
    				if( Time.time - m_lastTapTime <= m_dblTapMaxTime )
    				{
    					m_bDblTap = true;
    					m_bDblTapDown = true;
    				}
					
					m_lastDownTime = Time.time;
					
					// The offset from the touch to the button position is reused each frame while
					// dragging.
					m_dragOffset = m_vecPosition - m_vecDown;
					
					break;
				}
    		}
    		
    		// 他のボタンと連動
    		if( !bHit && m_shareDownWith )
    		{
    			// Runs the partner first so its state for this frame is current before being
    			// copied; a partner that already ran this frame keeps its state.
    			m_shareDownWith.Run();
    			if( m_shareDownWith.GetDown() )
    			{
    				if( m_downDelay > 0 ) m_bPreDown = true;
					else SetDown(true);
					// Takes over the partner's finger, so this button's held branch later follows
					// and releases on that same touch.
					m_fingerId = m_shareDownWith.GetFingerId();
					m_lastDownTime = Time.time;
					m_vecDown = m_shareDownWith.GetDownPosition();
					m_vecStartDown = m_vecDown;
					m_dragOffset = m_vecPosition - m_vecDown;
    			}
    		}
    	}
    }
    
    //! Whether a run goes on: the button is enabled and has not run this frame, which this marks
    protected bool BeginRun()
    {
    	// Comparing against Time.frameCount turns a second call in the same frame into a no-op.
    	if( !m_bEnabled || m_runFrame == Time.frameCount ) return false;
    	m_runFrame = Time.frameCount;
    	return true;
    }
    
    //! 当たり判定
    public override bool HitTest( Vector2 vec )
    {
    	// With m_graphic set, the test uses that object's GUITexture with m_camera instead of the
    	// inherited test.
    	return m_graphic ? m_graphic.guiTexture.HitTest(vec, m_camera) : base.HitTest(vec);
    }

	//! ダウン状態を設定
	public virtual void SetDown( bool down ){
		m_bDown = down;
	}
	
	//! 有効かを設定
	public virtual void SetEnabled( bool enabled )
	{
		if( !enabled )
		{
			// Recorded before clearing, so the finger lock is released only when a press was
			// actually in progress.
			bool bHeld = m_bDown || m_bPreDown;
			SetDown(false);					// プレダウンであってもダウンであっても解除
			
			m_bDblTapDown = false;

			// タッピングを必要とするときはロックを解除する
			if( m_lockTouch && bHeld ) m_GUIManager.SetTouchLock( m_fingerId, false );
			
			m_bUp = false;
			
			// プレ・ダウンの場合もあるので強制リセット
			m_bPreDown = false;
			
			// Disabling within m_tapMaxTime of the last down reports a tap, just as a quick
			// release does.
			if( Time.time - m_lastDownTime <= m_tapMaxTime )
			{
				m_bTap = true;
				m_lastTapTime = Time.time;
			}
		}
		
		// Enabling only sets this flag; because disabling cleared the press, the next Run starts
		// from the idle branch.
		m_bEnabled = enabled;
	}
	
	//! ボタンが有効かを判定
	public virtual bool GetEnabled ()
	{
		return m_bEnabled;
	}
	
	// これが押された指のIDである
	public virtual int GetFingerId ()
	{
		return m_fingerId;
	}
	
	//! ボタンが押されているかを判定
	public virtual bool GetDown ()
	{
		return m_bDown;
	}
	
	//! ボタンをクリック中かを判定
	public virtual bool GetClick ()
	{
		return m_bClicked;
	}
	
	//! ボタンを素早くクリックしたかを判定
	public virtual bool GetTap ()
	{
		return m_bTap;
	}
	
	//! ボタンをダブル・タップしたかを判定
	public virtual bool GetDblTap ()
	{
		return m_bDblTap;
	}

	//! ボタンがダブル・タップダウンしているか
	public virtual bool GetDblTapDown ()
	{
		return m_bDblTapDown;
	}

	//! ダウンした座標を取得
	public virtual Vector2 GetDownPosition ()
	{
		return m_vecDown;
	}
	
	//! ダウンしてからの経過時間を取得する
	public virtual float GetDownTime ()
	{
		// Measured from the last press start, so the value keeps growing after release.
		return Time.time - m_lastDownTime;	// 押してからの経過時間
	}
	
	//! ボタンが「離された瞬間」かを判定する。
	public virtual bool GetUp()
	{
		return m_bUp;
	}
	
	//! メイン
	public override void Main() {}
}
