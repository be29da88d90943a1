using UnityEngine;

[System.Serializable]
public class BelvevexDeathScript : MonoBehaviour
{
	//-----------------------------------------------------
	// attack destruction
	//-----------------------------------------------------
			// on reach own bullet colona
	public	GameObject	m_CommandDestroyAnim = null;	// destroy anim
	
	//-----------------------------------------------------
	// collide destruction
	//-----------------------------------------------------
			public bool		m_CollisionDestroy = false;		// coliision dest
	public	bool		m_CollUseObjectPos = false;		// Update use contact point. 	true:0.?? object pos. false:contact point
	public	bool		m_CollDestModelRot = false;		// destroy eff use dargden rotation
	public	GameObject	m_CollDestAnim = null;	// destroy anim
	
	//-----------------------------------------------------
	// auto destruction
	//-----------------------------------------------------
	public	bool		m_AutoDestroy		 = false;	// destroy after exec time
	public	float		m_AutoDestroyTime	 = 1.0F;
			protected float		m_currTime;

	public	GameObject	m_AutoDestroyAnim = null;	// destroy anim
	public	bool		m_AutoUseModelRot = false;		// destroy eff use dargden rotation

	public	float	m_destroyDelay = 0.0f;			//destroy delay time.
			protected float	m_currDelay;					//counter

	//debug--------
			protected bool		m_alive = true;
	
	//-----------------------------------------------------
	// init
	//-----------------------------------------------------
	//---------------------------------
	virtual public void  Init (){
		//init
		m_currTime	= 0;
		m_currDelay	= 0;
		m_alive		= true;
	}
	//---------------------------------
	virtual public void  OnEnable (){	
		// Resetting on enable lets a pooled or re-enabled object start a fresh life, timer and
		// delay from zero.
		Init();
	}
	
	//---------------------------------
	// update
	//---------------------------------
	virtual public void  Update (){
		//---------------------------------
		// destroy init
		//---------------------------------
		if (m_alive == false){
			// After death the object lingers m_destroyDelay seconds, counted from when m_alive
			// went false, then removes itself through the object manager.
			m_currDelay += Time.deltaTime;
			if (m_currDelay >= m_destroyDelay)		BelvevexObjectManager.DestroyObject (gameObject);	//self destroy
		}
		
		
		//---------------------------------
		//destroy count
		//---------------------------------
		if (m_AutoDestroy == true  &&  m_alive == true){
			m_currTime += Time.deltaTime;

			// Example: m_AutoDestroyTime 1.0 at 60 fps fires on about the 60th frame; the effect
			// spawns once because m_alive is then cleared.
			if (m_currTime >= m_AutoDestroyTime){		//time over
				Quaternion destRot;
				if(m_AutoUseModelRot)	destRot = transform.rotation;
				else					destRot = Quaternion.identity;
				
				if(m_AutoDestroyAnim)	Death (m_AutoDestroyAnim, destRot);			//effect
				// With no delay the object is removed at once; otherwise the m_alive == false
				// branch above removes it on later frames.
				if(m_destroyDelay <= 0)	BelvevexObjectManager.DestroyObject (gameObject);	//self destroy
				m_alive = false;
			}
		}
	}
	
	//---------------------------------
	//game over soon condition (action)
	//---------------------------------
	virtual public void  OnCollisionStay ( Collision collisionInfo  )	{	OnCollisionEnter( collisionInfo);	}
	/// <summary>
	/// Stay and Exit both route here, so a body already touching when m_CollisionDestroy turns on
	/// still dies on the next stay or exit.
	/// </summary>
	virtual public void  OnCollisionExit ( Collision collisionInfo  )	{	OnCollisionEnter( collisionInfo);	}
	
    /// <summary>
    /// One-shot: m_alive gates this, so only the first qualifying contact spawns the effect and
    /// starts the kill.
    /// </summary>
    virtual public void OnCollisionEnter (Collision collisionInfo)
	{
        // Both start empty; on the collision path they are always overwritten before use.
        Quaternion destRot = new Quaternion();
        Vector3 destPos = new Vector3();
				
		//object destroy
		if (m_CollisionDestroy  &&  m_alive == true){
			if (m_CollDestModelRot)	destRot = transform.rotation;
			else					destRot = Quaternion.identity;
			
			if (m_CollUseObjectPos)	destPos = transform.position;
			else if (collisionInfo.contacts.Length > 0)	destPos = collisionInfo.contacts[0].point;
			else					destPos = transform.position;		// an exit has no contact
			
			if (m_CollDestAnim)	Death (m_CollDestAnim, destRot, destPos);
			
			//self destroy
			m_alive = false;
			if (m_destroyDelay <= 0)	BelvevexObjectManager.DestroyObject (gameObject);
		}
	
	}

	//-----------------------------------------------------
	// destroy reference
	//-----------------------------------------------------
	//---------------------------------
	//destroy can your shot expolosion
	//---------------------------------
	private void  Death ( GameObject anim ,  Quaternion rot  )
	{
		BelvevexObjectManager.InstantiateObject (anim, transform.position, rot);
	}
	
	//---------------------------------
	//destroy can use object position
	//---------------------------------
	private void  Death ( GameObject anim ,  Quaternion rot  ,  Vector3 pos )
	{
		BelvevexObjectManager.InstantiateObject (anim, pos, rot);
	}

	//---------------------------------
	// destroy my shot expolosion
	//---------------------------------
	//intarface
	virtual public void  Death (){	   	    Death(Quaternion.identity);	}
	//body
	virtual public void  Death ( Quaternion rot  )	{
		// Marks the object dead so Update removes it after m_destroyDelay; this path itself never
		// destroys immediately, even with no delay.
		m_alive  =  false;
		if(m_CommandDestroyAnim)	BelvevexObjectManager.InstantiateObject (m_CommandDestroyAnim, transform.position, rot);
	}

	
	/// <summary>
	/// False from the moment any death path runs, even while the delayed removal is still pending.
	/// </summary>
	virtual public bool  GetAlive () {	  return m_alive ;	}
	virtual public void  Main (){}
	
}
