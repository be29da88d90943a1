/*
 * Base projectile. OnEnable runs Init, which resets physics, arming and homing so a reused object
 * starts fresh. Init also loads damage and turn rate from mtParams when m_overridePrefabStats is
 * set. Each frame, Update runs a one-time target search for homing weapons, pushes homing shots
 * along their facing, and counts down the lifetime. FixedUpdate turns a homing shot toward its
 * target; otherwise it destroys a constant-velocity shot whose velocity has changed. Collisions go
 * through OnCollide, which damages an OTM controller, disarms and destroys. Triggers damage
 * without disarming. SetOwner should come before the first homing search, because SetEnemyObj
 * reads m_owner.layer.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexProjBase : MonoBehaviour {	
	public eWeapon m_wepType;
	public eOTM m_otmType;
	
	public float m_lifeTime = 1;
	public float m_travelRange;
	public float m_HPDamage;
	public float m_BPDamage;
	public eKnockback m_knockback;
	public bool m_constantVelo = true;
	
	public GameObject m_deathEffect;

	public bool m_overridePrefabStats;
	
	public Collider m_subCollider;
	
	public bool m_playSoundOnHit = true;	
	public kySoundList m_se_no = kySoundList.OTM_HIT1_a;

	protected float m_elapsedTime;
	
	protected GameObject m_owner;
	/// <summary>
	/// -1 means no arm; the HUD index 8 + arm + 1 then evaluates to 8.
	/// </summary>
	protected eArm m_arm = (eArm)(-1);
	
	protected bool m_armed;
	/// <summary>
	/// Set by SetInitialVelocity. The constant-velocity check compares against it, and its
	/// magnitude sets the homing speed.
	/// </summary>
	protected Vector3 m_vecInitVelo;
	protected bool m_veloInitialized;
	protected Vector3 m_vecInitPos;
	
	protected bool m_bHoming;
	public float m_range = 180.0f;
	public float m_homing_enable_rot = 75.0f;
	public float m_rot = 40.0f;
	public int m_ramble;
	
	protected GameObject m_target_obj;
	
	protected bool m_wep_sp;
	
	protected bool m_homing_init;
	
	private float m_shapeRadius;	// the collider radius and gravity that a blast changes, kept for reuse
	private bool m_shapeGravity;
	
	public virtual void OnEnable(){ Init(); }
	public virtual void Init(){
		if( rigidbody )
		{
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
		
		m_armed = true;
		m_elapsedTime = 0;
		// A reused projectile searches for its target again.
		m_homing_init = false;
		m_bHoming = false;
		m_target_obj = null;
		
		// The else belongs to the inner if: non-SP shots read wepStats by weapon type, SP shots
		// read spWepStats by OTM type, and without the override the prefab values stay.
		if( m_overridePrefabStats )
			if( m_wepType != eWeapon.SP ){
				m_HPDamage = mtParams.wepStats[(int)m_wepType].hpDamage;
				m_BPDamage = mtParams.wepStats[(int)m_wepType].bpDamage;
				m_knockback = mtParams.wepStats[(int)m_wepType].knockback;
				m_rot = mtParams.wepStats[(int)m_wepType].angularVelo;
			}else{
				m_HPDamage = mtParams.spWepStats[(int)m_otmType].hpDamage;
				m_BPDamage = mtParams.spWepStats[(int)m_otmType].bpDamage;
				m_knockback = mtParams.spWepStats[(int)m_otmType].knockback;
				m_rot = mtParams.spWepStats[(int)m_otmType].angularVelo;
			}

		if( m_wepType != eWeapon.SP)
			m_wep_sp = false;
		else
			m_wep_sp = true;
		
		m_vecInitPos = transform.position;
			
			
	}
	
	public virtual void Update(){
		// Runs every frame for homing weapons, but SetEnemyObj searches only once per life.
		if( m_wepType != eWeapon.SP && mtParams.wepStats[(int)m_wepType].homing == true )
				SetEnemyObj();
		
		if( m_target_obj && m_bHoming == true && m_wep_sp == false){
			// Current facing times launch speed; for example, an initial velocity of magnitude 20
			// aims at 20 units/s along forward.
			Vector3 aim = transform.rotation * Vector3.forward * m_vecInitVelo.magnitude;
			
			// Zeroing first makes the VelocityChange below set the velocity to exactly aim.
			if( rigidbody.isKinematic == false )
				rigidbody.velocity = new Vector3 (0,0,0);
					
			rigidbody.AddForce( aim, ForceMode.VelocityChange );
			
		}
		
		Run();
	}

	public virtual void Run(){
		if( m_armed == false )
			return;
		
		m_elapsedTime += Time.deltaTime;
		// With m_lifeTime 1, an armed shot is destroyed once its accumulated frame time reaches 1
		// second.
		if( m_elapsedTime >= m_lifeTime )
			Death();
	}
	public virtual void FixedUpdate(){
		Vector3 targetDir = new Vector3();
		Vector3 modTarget = new Vector3();
		
		Vector3 n_rot = transform.rotation * Vector3.forward;
		
		// Converts the turn rate to radians for this step; for example, 40°/s at a 0.02 s step
		// gives about 0.014 rad.
		float rot = m_rot * Mathf.PI / 180 * Time.deltaTime;
		
		if(m_target_obj && m_bHoming == true && m_wep_sp == false){		
			modTarget = m_target_obj.transform.position;
			// Aims m_ramble units below the target's position.
			modTarget.y -= m_ramble * 1.0f;
			
			targetDir = modTarget - transform.position;

			n_rot = Vector3.RotateTowards(n_rot, targetDir.normalized, rot, 1);
			// Rebuilt from forward alone, so any roll around the flight direction is dropped.
			transform.rotation = Quaternion.FromToRotation(Vector3.forward, n_rot);
				
		}else{	
		
			// A shot that bounces or slows is destroyed at its position; Unity's approximate
			// Vector3 equality is used, and zero velocity is excluded, e.g. before launch.
			if( m_constantVelo && rigidbody && m_vecInitVelo != rigidbody.velocity && rigidbody.velocity != Vector3.zero ){
				Death( transform.position );
			}
		}

	}
	
	/// <summary>
	/// Stay and exit are sent through the same hit path; m_armed makes only the first contact
	/// count. An exit carries no contact point, so it takes the projectile's own position.
	/// </summary>
	public virtual void OnCollisionStay( Collision collisionInfo ){ OnCollisionEnter( collisionInfo ); }
	public virtual void OnCollisionExit( Collision collisionInfo ){ OnCollide( collisionInfo.gameObject, transform.position ); }
	/// <summary>
	/// Only the first contact point is used for knockback and the effect position.
	/// </summary>
	public virtual void OnCollisionEnter( Collision collisionInfo ){ OnCollide( collisionInfo.gameObject, collisionInfo.contacts[0].point ); }
	
	/// <summary>
	/// Damages without disarming or destroying, so the shot can pass through. Afterwards it ignores
	/// collisions with that collider, and with the sub collider too.
	/// </summary>
	public virtual void OnTriggerEnter( Collider other ){
		BelvevexOTMController otmCtrl = (BelvevexOTMController)other.gameObject.GetComponent( typeof(BelvevexOTMController) );
		if( otmCtrl && m_armed == true )
		{
			otmCtrl.TakeHPDamage( m_HPDamage );
			otmCtrl.TakeKnockback( m_knockback, transform.position );
			otmCtrl.TakeBPDamage( m_BPDamage );
			if( m_playSoundOnHit ) BelvevexGame.GetSoundManager().play( (int)m_se_no, transform.position, false );
			
			
			// Player shots play HUD entry 9 + arm, e.g. arm 0 gives 9.
			if( m_owner == BelvevexGame.GetPlayer() )
				BelvevexGame.GetHUD().play( (kyHudList)(8+(int)m_arm+1), 0 );
			
			Physics.IgnoreCollision( collider, other );
			if( m_subCollider )
				Physics.IgnoreCollision( m_subCollider, other );

		}
	}
	
	/// <summary>
	/// An OTM hit gets damage, HUD, sound and an effect at the target. Any other object just
	/// disarms the shot and destroys it, with an effect only through Death.
	/// </summary>
	public virtual void OnCollide( GameObject @object, Vector3 position ){
		if( m_armed == false )
			return;
		
		BelvevexOTMController otmCtrl = (BelvevexOTMController)@object.GetComponent( typeof(BelvevexOTMController) );
		if( otmCtrl )
		{
			otmCtrl.TakeHPDamage( m_HPDamage );
			otmCtrl.TakeKnockback( m_knockback, position );
			otmCtrl.TakeBPDamage( m_BPDamage );	
			
			if( m_owner == BelvevexGame.GetPlayer() )
				BelvevexGame.GetHUD().play( (kyHudList)(8+(int)m_arm+1), 0 );		
		
			if( m_playSoundOnHit ) BelvevexGame.GetSoundManager().play( (int)m_se_no, transform.position, false );
			
			if( m_deathEffect )
			{
				// Placed at the target and attached to the target's parent; Death below can add a
				// second effect at the contact point.
				GameObject obj = BelvevexObjectManager.InstantiateObject( m_deathEffect, @object.transform.position, @object.transform.rotation );
				obj.transform.parent = @object.transform.parent;
			}
		}
		
		// Disarms before destruction, so a stay or exit callback in the same step returns early.
		m_armed = false;
		
		if( otmCtrl ){
			// On an OTM hit, the contact effect is attached to the target's transform so it moves
			// with it.
			Death( position, @object.transform );
		}else
			Death( position );
		
	}
	
	public virtual void SetOwner( GameObject owner ){ 
		m_owner = owner;
		// Player-owned shots ignore only the owner's collider; any other owner makes the shot
		// ignore every collider in BelvevexGame.GetEnemy(). The owner must have a collider.
		if( (BelvevexPlayer)m_owner.GetComponent(typeof(BelvevexPlayer)) )
		{
			Physics.IgnoreCollision( collider, owner.collider );
			if( m_subCollider )
				Physics.IgnoreCollision( m_subCollider, owner.collider );
		}
		else
		{
			GameObject[] enemies;
			enemies = BelvevexGame.GetEnemy();
			
			
			foreach( GameObject obj in enemies )
			{
				Physics.IgnoreCollision( collider, obj.collider );
				if( m_subCollider )
					Physics.IgnoreCollision( m_subCollider, obj.collider );
			}
		}
	}
	public virtual GameObject GetOwner(){ return m_owner; }
	
	public virtual void SetArm( eArm arm ){ m_arm = arm; }
	
	public virtual bool GetArmed(){ return m_armed; }
	
	/// <summary>
	/// The first call keeps the shot's own collider radius and gravity, which its blast changes; a
	/// reused shot gets them back.
	/// </summary>
	protected void RestoreShape( SphereCollider col ){
		// A zero radius marks the shape as not yet saved, so the first call saves it; later calls
		// restore the saved values.
		if( m_shapeRadius == 0 ){ m_shapeRadius = col.radius; m_shapeGravity = rigidbody.useGravity; }
		col.radius = m_shapeRadius;
		rigidbody.useGravity = m_shapeGravity;
	}
	
	public virtual void SetInitialVelocity( Vector3 vec ){
		if( rigidbody )
		{
			// Clearing first makes the VelocityChange leave the velocity equal to vec, matching
			// the stored m_vecInitVelo.
			rigidbody.velocity = Vector3.zero;
			m_vecInitVelo = vec;
			rigidbody.AddForce( vec, ForceMode.VelocityChange );
		}
	}
	
	//---- Death ----//
	protected virtual void Death( Vector3 vec ){ 
		if( m_deathEffect )
			BelvevexObjectManager.InstantiateObject( m_deathEffect, vec, transform.rotation );
		BelvevexObjectManager.DestroyObject( gameObject );
	}
	
	protected virtual void Death( Vector3 vec, Transform parent ){ 
		
		if( m_deathEffect )
		{
			GameObject obj = BelvevexObjectManager.InstantiateObject( m_deathEffect, vec, transform.rotation );
			obj.transform.parent = parent;
		}
		
		BelvevexObjectManager.DestroyObject( gameObject );
	}
	
	protected virtual void Death(){ 
		BelvevexObjectManager.DestroyObject( gameObject );
	}
	
	public virtual void SetEnemyObj(){
		int layerMask;
		
		// Init clears m_homing_init, so each life searches once.
		if( m_homing_init == false )
		{
			m_bHoming = false;
			
		
			// Shots owned by the Player layer look for Enemy targets; all others look for Player
			// targets.
			if( m_owner.layer == LayerMask.NameToLayer( "Player" )){
				layerMask = 1 << LayerMask.NameToLayer( "Enemy" );
			}else{
				layerMask = 1 << LayerMask.NameToLayer( "Player" );
			}
			
			Collider[] colliders = Physics.OverlapSphere( 
				transform.position,
				m_range,
				layerMask );
			
			foreach( Collider coll in colliders ){
				// Every collider found is assumed to carry a BelvevexOTMController.
				if( ((BelvevexOTMController)coll.GetComponent(typeof(BelvevexOTMController))).IsAlive() == false ){
					continue;
				}
				
				m_target_obj = coll.gameObject;
				m_bHoming = true;
				
				Vector3 targetDir = new Vector3();
				targetDir = m_target_obj.transform.position - transform.position;

				// The first live collider within m_homing_enable_rot of forward is chosen. If none
				// is, m_target_obj keeps the last live collider seen, but m_bHoming stays false.
				float angle = Vector3.Angle( targetDir, transform.forward );
				if( angle > m_homing_enable_rot ){
					m_bHoming = false;
				}else{
					break;
				}
			}
			
			// Homing shots leave the constant-velocity check, since steering changes their
			// velocity.
			if(m_bHoming){
				m_constantVelo = false;
			}else{
				m_constantVelo = true;
			}
			
			m_homing_init = true;
			
			m_wep_sp = false;
		}
	}
	
	public virtual void Main(){
	}
}
