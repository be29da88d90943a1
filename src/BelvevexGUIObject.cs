/*
 * Base type for manager-driven GUI elements. The manager hands itself over through SetManager,
 * then calls Init and Run, and uses m_layer together with HitTest to decide which object is in
 * front. The base HitTest never reports a hit, so only subclasses that override it receive
 * touches.
 */
using System;
using UnityEngine;
using Boo.Lang; 


[Serializable]
public class BelvevexGUIObject : MonoBehaviour
{
    //! GUIマネージャ
    public BelvevexGUIManager	m_GUIManager;
    
    //! オブジェクト階層。高い値が手前に描画される
    public int				m_layer;
    
    //! マネージャで管理中か
    protected bool			m_managed;

    //! カメラ
    protected Camera		m_camera;
    
    //! 起動
    public virtual void Awake() {}
    

	//! 初期化
    public virtual void Init(){}


	//! 実行
    public virtual void Run(){}

    //! マネージャ設定
    public virtual void SetManager( BelvevexGUIManager manager ) {
    	m_GUIManager = manager;
    }
    
    //! 座標で当たり判定
    public virtual bool HitTest( Vector2 vec ){ return false; }
    
    //! メイン
	public virtual void Main() {}
}
