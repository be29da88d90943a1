/*
 * Grenade that replaces the base FixedUpdate with an extra downward acceleration of 150, so it
 * neither homes nor checks velocity. On its first collision it spawns the damage sphere with its
 * own owner and arm, then disarms and is destroyed at the contact point.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexProjGrenade : BelvevexProjBase {
	public GameObject m_damageSphere;
	
	public override void FixedUpdate(){ rigidbody.AddForce( new Vector3( 0, -150.0f, 0 ), ForceMode.Acceleration ); }
	public override void OnCollisionEnter( Collision collisionInfo ){
		GameObject sphere = BelvevexObjectManager.InstantiateObject( m_damageSphere, transform.position, Quaternion.identity );
		((BelvevexProjBase)sphere.GetComponent(typeof(BelvevexProjBase))).SetOwner( m_owner );
		((BelvevexProjBase)sphere.GetComponent(typeof(BelvevexProjBase))).SetArm( m_arm );
		
		if( m_playSoundOnHit ) BelvevexGame.GetSoundManager().play( (int)m_se_no, transform.position, false );
		m_armed = false;
		
		Death( collisionInfo.contacts[0].point );
	}
	
	public override void Main(){
	}
}
