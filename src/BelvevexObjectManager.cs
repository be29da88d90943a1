/*
 * Pools GameObjects by name. InstantiateObject reuses an inactive object from a buffer whose
 * prototype has the same name, or instantiates a fresh one. DestroyObject hands the object to the
 * matching buffer and deactivates it, or destroys it. Awake sets the static instance that every
 * static method reads.
 */
using UnityEngine;
using System;

[Serializable]
public class BelvevexObjectManager : MonoBehaviour {
	public bool m_enableBuffers=true;
	public int m_maxBuffers=10;
	public BelvevexObjectBuffer[] m_buffers;

	protected static BelvevexObjectManager m_instance;

	public virtual void Awake() {
		m_instance = this;
		Init();
	}
	public virtual void Init() {}
	public virtual void Instance() {}	

	// get inactive obj from buffers
	public static GameObject GetObjFromBuffers( GameObject obj ){
		// Buffers are tried in order. A same-named buffer that returns no inactive object lets the
		// search move on to later buffers.
		foreach ( BelvevexObjectBuffer b in m_instance.m_buffers ){
			if( b.m_object.name == obj.name ){
				GameObject robj = b.GetInactiveObject();
				if( robj )
					return robj;
			}
		}
		return null;
	}	

	// instantiate object with buffers
	public static GameObject InstantiateObject( GameObject obj, Vector3 pos, Quaternion rot ){
		GameObject rObj = null;
		if( m_instance.m_enableBuffers ){
			rObj = GetObjFromBuffers( obj );
			if( rObj ){
				rObj.transform.position = pos;
				rObj.transform.rotation = rot;				
				// The object is reactivated only after its position and rotation are set.
				rObj.SetActiveRecursively( true );
			}
			else rObj = Instantiate( obj, pos, rot ) as GameObject;
		}
		else rObj = Instantiate( obj, pos, rot ) as GameObject;
	
		return rObj;
	}
	/// <summary>
	/// Places the copy at the prototype's own position and rotation and discards the result.
	/// </summary>
	public static void InstantiateObject( GameObject obj ){ InstantiateObject( obj, obj.transform.position, obj.transform.rotation ); }

	// destroy object with
	public static bool DestroyObject( GameObject obj ){
		if( m_instance.m_enableBuffers ){
			foreach ( BelvevexObjectBuffer b in m_instance.m_buffers ){
				if( b.m_object.name == obj.name ){
					// Only the first same-named buffer is tried. True means the object was pooled;
					// false means it was destroyed.
					if( b.AddInactiveObject( obj ) ){
						obj.SetActiveRecursively( false );
						return true;
					}					
					else{
						Destroy( obj );
						return false;
					}				
				}
			}	
			Destroy( obj );
		}
		else Destroy( obj );
		return false;
	}
}
