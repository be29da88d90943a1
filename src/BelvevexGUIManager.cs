/*
 * Holds a list of GUI objects, initialises and runs them in array order, and answers queries about
 * which object is in front at a point. It also keeps a table of up to five finger ids that buttons
 * lock while held, so one finger drives one button. Init must run before Run or any button press,
 * since it sets each object's manager and creates the lock table. The per-index helpers fetch the
 * BelvevexGUIButton on a slot and return a default when the slot is empty or has no button.
 */
using System;
using UnityEngine;
using Boo.Lang; 

[Serializable]
public class BelvevexGUIManager : MonoBehaviour
{
	//! ボタン
	public enum eButton
	{
		fire,			// 発射
		wepL,			// 武器左
		wepR,			// 武器右
		wepSP,			// 武器必殺
		jump,			// ジャンプ
		search,			// サーチ
		bpRecover,		// リカバー
		pause,			// ポーズ
		padLeft,		// 左パッド
		padRight,		// 右パッド
		edge,			// エッジ・パッド
		pointer,		// ポインタ
		/// <summary>
		/// num follows the last entry, so its value equals the entry count, twelve.
		/// </summary>
		num,			// ボタン数
	}

	//! 使用するカメラ
	public Camera	m_camera;

	//! 最大GUIオブジェクト数
	public int		m_maxGUIObjects;
	
	//! GUIオブジェクト配列
	public BelvevexGUIObject[]	m_guiObjects;

	protected bool	m_initialized;
	
	//! ロックタッチID配列（5指分）
	protected int[]	m_touchLock;
	
    //! 起動
    public virtual void Awake() {}

	//! 初期化
	public virtual void Init ()
	{
		foreach( BelvevexGUIObject obj in m_guiObjects )
		{
			if( obj )
			{
				obj.SetManager( this );
				obj.Init();
			}
		}
		
		// There are five slots, each holding -1 when free.
		m_touchLock = new int[5];
		int i;
		for(i=0; i<5; ++i) m_touchLock[i] = -1;
		
		m_initialized = true;
	}

	//! 実行（更新）
	public virtual void Run()
    {
		// Like Init, this skips empty entries.
		foreach( BelvevexGUIObject obj in m_guiObjects ) if( obj ) obj.Run();
	}
	
	//! GUIステート実行
	public virtual void OnGUI () {}
	
	//! 初期化済みかを判定
	public virtual bool IsInitialized ()
	{
		return m_initialized;
	}

	//! NGUIManager用カメラ取得
	public virtual Camera GetCamera ()
	{
		return m_camera;
	}
	
	//! GUIオブジェクトを指定座標で判定
	public virtual BelvevexGUIObject HitTest( Vector2 vec )
	{
		BelvevexGUIObject retVal = null;
		// Starting below every layer lets the first hit win, and the strict > keeps the earlier
		// object when layers are equal; the result is null when nothing is hit.
		int layer = int.MinValue;
    	BelvevexGUIObject obj = null;
    	for( int i=0; i<m_guiObjects.Length; ++i )
    	{
    		obj = m_guiObjects[i];
    		if( obj && obj.HitTest( vec ) && obj.m_layer > layer )
    		{
    			retVal = obj;
    			layer = obj.m_layer;
    		}
		}
    	return retVal;
	}
	
	//! GUIオブジェクトを指定座標で判定（最前描画に次いでへば判定する）
	public virtual bool HitTest( Vector2 vec, BelvevexGUIObject guiObj )
	{
		BelvevexGUIObject retVal = null;
		int layer = int.MaxValue;
		bool front = false;
    	BelvevexGUIObject obj = null;
    	for( int i=0; i<m_guiObjects.Length; ++i )
    	{
    		obj = m_guiObjects[i];
    		// Empty slots and inactive objects neither block nor match.
    		if( !obj || !obj.gameObject.active ) continue;
    		if( obj.HitTest( vec ) )
    		{
	    		if( guiObj == obj ) front = true;
	    		// Any hit object on a higher layer than guiObj makes the answer false at once. For
	    		// example, with guiObj on layer 1, a hit on layer 2 gives false, while another hit
	    		// on layer 1 still allows true.
	    		if( obj.m_layer > guiObj.m_layer ) return false;
	    	}
		}
    	return front;
	}
	
	//! タッチをロック設定
	public virtual void SetTouchLock( int id, bool lockVal )
	{
		int val;
		if( lockVal )
		{
			foreach( int thing in m_touchLock )
			{
				val = thing;
				// Locking an id that is already locked does nothing.
				if( val == id ) return;		// 既にロックされている
			}

			// まだ使われていない場所を探す
			for(int i=0; i<5; ++i) if( m_touchLock[i] == -1 ){
				// When all five slots are in use, the id is not stored.
				m_touchLock[i] = id;
				break;
			}
		}else{
			// Clears every slot that holds the id, not only the first.
			for(int i=0; i<5; ++i) if( m_touchLock[i] == id ){
				m_touchLock[i] = -1;
			}
		}
	}

	//! タッチがロックされているかを判定
	public virtual bool IsTouchLocked( int id )
	{
		foreach( int val in m_touchLock ) if( val == id ) return true;
		return false;
	}
	
	//! ロックしているIDを取得
	public virtual int GetLockedID( int idx )
	{
		// idx must be 0 to 4.
		return m_touchLock[idx];
	}

	//! 指定のGUIオブジェクトを取得する
	public virtual BelvevexGUIObject GetGUIObj( int idx )
	{
		return m_guiObjects[idx];
	}
	
	//! 指定のボタンを取得する
	public virtual BelvevexGUIButton GetGUIButton( int idx )
	{
		// Expects a non-empty slot at idx, and returns null when that object has no
		// BelvevexGUIButton.
		return (BelvevexGUIButton)m_guiObjects[idx].GetComponent( typeof(BelvevexGUIButton) );
	}
	
	//! 指定のボタンの座標を取得する
	public virtual Vector2 GetButtonPos ( int idx )
	{
		// Returns a zero vector for an empty slot or a slot without a button; the getters below
		// follow the same pattern and return false.
		BelvevexGUIObject obj = m_guiObjects[idx];
		if( obj )
		{
			BelvevexGUIButton guiButton = (BelvevexGUIButton)obj.GetComponent( typeof(BelvevexGUIButton) );
			if( guiButton ) return guiButton.GetPosition();
		}		
		return new Vector2();
	}
	
	//! 指定のボタンが押下されたかを判定する
	public virtual bool GetButtonDown ( int idx )
	{
		BelvevexGUIObject obj = m_guiObjects[idx];
		if( obj )
		{
			BelvevexGUIButton guiButton = (BelvevexGUIButton)obj.GetComponent( typeof(BelvevexGUIButton) );
			if( guiButton ) return guiButton.GetDown();
		}		
		return false;
	}

	//! 指定のボタンをクリックしたかを判定する
	public virtual bool GetButtonClick ( int idx )
	{
		BelvevexGUIObject obj = m_guiObjects[idx];
		if( obj )
		{
			BelvevexGUIButton guiButton = (BelvevexGUIButton)obj.GetComponent( typeof(BelvevexGUIButton) );
			if( guiButton ) return guiButton.GetClick();
		}		
		return false;
	}

	//! 指定のボタンのベクトルを取得する
	public virtual Vector2 GetButtonVec ( int idx )
	{
		BelvevexGUIObject obj = m_guiObjects[idx];
		if( obj )
		{
			BelvevexGUIButton guiButton = (BelvevexGUIButton)obj.GetComponent( typeof(BelvevexGUIButton) );
			if( guiButton ) return guiButton.GetDownPosition();
		}		
		return new Vector2();
	}

	//! 指定のボタンをタップしたか（プレス反応）を判定する
	public virtual bool GetButtonTap ( int idx )
	{
		BelvevexGUIObject obj = m_guiObjects[idx];
		if( obj )
		{
			BelvevexGUIButton guiButton = (BelvevexGUIButton)obj.GetComponent( typeof(BelvevexGUIButton) );
			if( guiButton ) return guiButton.GetTap();
		}		
		return false;
	}
	
	//! 指定のボタンをダブル・タップしたかを判定する
	public virtual bool GetButtonDblTap( int idx )
	{
		BelvevexGUIObject obj = m_guiObjects[idx];
		if( obj )
		{
			BelvevexGUIButton guiButton = (BelvevexGUIButton)obj.GetComponent( typeof(BelvevexGUIButton) );
			if( guiButton ) return guiButton.GetDblTap();
		}
		return false;
	}

	//! 指定のボタンを有効/無効化する
	public virtual void SetButtonEnabled( int idx, bool enabled )
	{
		BelvevexGUIObject obj = m_guiObjects[idx];
		if( obj )
		{
			BelvevexGUIButton guiButton = (BelvevexGUIButton)obj.GetComponent( typeof(BelvevexGUIButton) );
			if( guiButton ) guiButton.SetEnabled( enabled );
		}
	}

	//! メイン
	public virtual void Main() {}
}
