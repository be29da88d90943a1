/*
 * Drives a homing rocket. While it is locked and homing, FixedUpdate pushes it along its local up
 * axis at m_velocity, and Update turns that axis toward a target object or a fixed point. Homing
 * ends when m_LockTime runs out or the target is gone. A collision, or failing the alive check,
 * calls StopAll, which halts motion, collider, particles and body, and a collision then also
 * explodes.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexProjRocket : BelvevexProjBase
{
	/////////////////////////////////
	//変数

	public GameObject m_Body;
	public GameObject m_Effect;

	public float	m_velocity;					//初速
	public float	m_angularVelo;		//可動速度（×π÷180）
	public float	m_LockTime;				//誘導時間
	public GameObject	m_Target;
	public Vector3		m_vecTarget;
	public bool			m_bTargeted;


	protected bool			m_bLocked;
	protected float			m_time;			//時間

	public BelvevexProjRocket()
	{
		m_LockTime = 10;
		m_bLocked = true;
	}
	public override void OnEnable () {

		Init();
	}

	public virtual void OnDisable () {
		
	}
	
	public override void Init(){
		
		base.Init();

		m_time= 0;

		m_Effect.transform.GetChild(1).particleEmitter.emit = true;

		collider.enabled = true;
		m_bLocked = true;
	}
	public override void FixedUpdate () {
		
		if(m_bLocked && m_bHoming){
			
			// Zeroing the velocity before adding m_velocity along the nose keeps the speed
			// constant on the current heading instead of letting it build up.
			Vector3	force = transform.rotation * Vector3.up * m_velocity;
			if(!rigidbody.isKinematic)
				rigidbody.velocity = new Vector3(0,0,0);
			
			rigidbody.AddForce(force, ForceMode.VelocityChange);
		}
	}

	public override void Update () {

		//死んでいるなら戻る	
		if(!((BelvevexDeathScript)GetComponent(typeof(BelvevexDeathScript))).GetAlive()){
			StopAll();
			return;
		}

		if(!m_bLocked || !m_bHoming) return;

		m_time	+= Time.deltaTime;
		// With the default m_LockTime of 10, homing stops ten seconds after Init resets m_time.
		// From then on FixedUpdate no longer re-applies the forward speed.
		if(m_time >= m_LockTime){
			m_bLocked = false;
			return;
		}

		if(m_bTargeted){
			if(!m_Target) {
				m_bLocked = false;
				return;
			}
			// An inactive target ends homing, but this frame still steers toward it, because the
			// check below only tests that the reference exists.
			if(!m_Target.active) m_bLocked = false;
		}
		Vector3	targetPos = new Vector3(0,0,0);
		 

		if(m_bTargeted && m_Target && m_bHoming){
			targetPos = m_Target.transform.position - transform.position;
		}
		else
			targetPos = m_vecTarget - transform.position;

		Vector3	currentVec = (transform.rotation * Vector3.up) ;

		//回転可能角度（radian）
		float	angRad	= m_angularVelo*Mathf.PI/180*Time.deltaTime;

		//ベクトルの向き変更
		currentVec = Vector3.RotateTowards(currentVec, targetPos.normalized, angRad, 1);
		// For example, m_angularVelo 90 gives π/2 rad per second, so at 0.02 s per frame the nose
		// turns at most about 0.031 rad. Rebuilding the rotation from the up axis drops any roll.
		transform.rotation = Quaternion.FromToRotation(Vector3.up, currentVec);
	}

	public override void OnCollisionEnter ( Collision collisionInfo ) {

		base.OnCollisionEnter( collisionInfo );
		
		//死亡
		StopAll();

				BelvevexExplosiveForce ef = (BelvevexExplosiveForce)GetComponent(typeof(BelvevexExplosiveForce));
				ef.CreateExplosion();
		

	}

	public virtual void StopAll () {
		//パーティクル停止
		m_Effect.transform.GetChild(1).particleEmitter.emit = false;

		//移動停止
		rigidbody.velocity = new Vector3(0,0,0);
		rigidbody.angularVelocity = new Vector3(0,0,0);


		//行動停止
		collider.enabled = false;
		m_bLocked = false;
		m_armed = false;

		m_Body.SetActiveRecursively(false);
		
	}
	public virtual void SetInitialVelocity(){

		//移動力
		Vector3	force = transform.rotation * Vector3.up * m_velocity ;
		if(!rigidbody.isKinematic)
			rigidbody.velocity = new Vector3(0,0,0);

		rigidbody.AddForce(force, ForceMode.VelocityChange);
	}
	virtual public void SetTarget(Vector3 vec){
		m_vecTarget  = vec;
	}
	public  virtual void SetLocked(bool locked){
		m_bLocked = locked;
	}
	public virtual void SetHoming(bool homing){
		m_bHoming = homing;
	}
	
	/// <summary>
	/// メイン処理
	/// </summary>
	public override void Main()
	{
	}
}
