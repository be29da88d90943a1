/*
 * Passes collision and trigger callbacks from a secondary collider to m_parentProjectile, which
 * must be assigned. Stay is sent as enter, as in the base projectile.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexProjCollider : MonoBehaviour {
	
	public BelvevexProjBase m_parentProjectile;
	
	public virtual void OnCollisionStay( Collision collisionInfo ){ OnCollisionEnter( collisionInfo ); }
	public virtual void OnCollisionExit( Collision collisionInfo ){ m_parentProjectile.OnCollisionExit( collisionInfo ); }
	
	public virtual void OnCollisionEnter( Collision collisionInfo ){ m_parentProjectile.OnCollisionEnter( collisionInfo ); }
	public virtual void OnTriggerEnter( Collider other ){ m_parentProjectile.OnTriggerEnter( other ); }

	public virtual void Main(){
	}
}
