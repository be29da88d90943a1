/*
 * Plays a burst on enable and stops it on disable. Each enable emits once from every particle
 * emitter in m_particles and plays m_sfx's clip. Each disable turns emission off and clears live
 * particles.
 */
using System;
using UnityEngine;
using Boo.Lang; 

[Serializable]
public class BelvevexPfbExplosion : MonoBehaviour
{
    //! パーティクル
    public GameObject[] m_particles;
    
    //! サウンド
    public GameObject m_sfx;
    
    //! 起動
    public virtual void Awake () { Init(); }
    
    //! 有効
    public virtual void OnEnable () { PlayAll(); }
    
    //! 無効
    public virtual void OnDisable () { StopAll(); }
    
    //! 初期化
    public virtual void Init ()
    {
    }
    
    //! 再生開始
    public virtual void PlayAll ()
    {
    	// Every m_particles entry must be set and carry a particle emitter here, whereas StopAll
    	// skips empty entries.
    	foreach( GameObject go in m_particles ) go.particleEmitter.Emit();
    	// PlayOneShot lets repeated enables play the clip again without cutting off an earlier
    	// play.
    	if( m_sfx ) m_sfx.audio.PlayOneShot( m_sfx.audio.clip );
    }
    
    //! 再生停止
    public virtual void StopAll ()
    {
    	foreach( GameObject go in m_particles )
    	{
	    	if( go )
	    	{
	    		// Turning emit off stops continuous emission, and ClearParticles removes the
	    		// particles already alive.
	    		go.particleEmitter.emit = false;
	    		go.particleEmitter.ClearParticles();
	    	}
	    }
    }
	
	//! メイン
	public virtual void Main() {}
}
