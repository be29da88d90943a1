/*
 * A missile that first swings hard toward a target chosen at launch, then steers at its configured
 * turn rate. SetEnemyObj scans for opponents around the missile and keeps the first live one that
 * is in range and in front of the owner. If none qualifies, it targets the owner itself and sets
 * m_homing_out, so RockOn aims at a point ahead of and below the owner. Init saves the configured
 * turn rate and sets 180 degrees per second. Once m_homing_start_timer reaches one second, Update
 * decides each frame whether to home. Whenever m_bHoming is set and a target exists, Update also
 * drives the rigidbody along its facing.
 */
using UnityEngine;

[System.Serializable]
public class TortezaProjSPMissile : BelvevexProjBase
{
	public	float	m_min_range=0f;
	public	float	m_max_range=0f;
	
	// 誘導の際　上から落ちる方向で誘導するため　誘導開始時は後ろに発射する
	protected float	m_change_rot=0f;
	/// <summary>
	/// Seconds accumulated in Update; the homing checks only start once this reaches 1.0.
	/// </summary>
	protected float	m_homing_start_timer=0f;
	
	//最初のターゲット判定
	
	protected bool	m_homing_trg=false;
	/// <summary>
	/// True when no suitable enemy was found, so RockOn aims past the owner instead of at it.
	/// </summary>
	protected bool	m_homing_out=false;
	

	public override void OnEnable()
	{
		Init();
	}
	public virtual void OnDisable()
	{
	} 


   public override void Init()
	{
		base.Init();
		// Must be saved before m_rot is overwritten, because Update restores it once the missile
		// is nearly aligned with its target.
		m_change_rot=m_rot;
		
		m_rot=180;
	}
	

	protected virtual void RockOn()
	{
		Vector3	TargetDir=new Vector3();
		Vector3	TargetPos=new Vector3();
		Vector3	out_dir=new Vector3();
		
		if(m_target_obj!=null&&m_bHoming)
		{
			TargetPos=m_target_obj.transform.position;
			if(m_homing_out)
			{
				// The offset scales with m_ramble. For example, 0 gives a point 100 units along
				// the owner's forward and 2 gives 120, before the vertical part is pinned.
				out_dir=
					m_owner.gameObject.transform.forward*(100+10*m_ramble);
				out_dir.y=-50f;
			}
			TargetDir=(TargetPos-transform.position)+out_dir;
		}
		else
			return;
	
		// RotateTowards caps the turn at m_rot degrees per second. At 180 and 60 frames per
		// second, the nose moves at most 3 degrees this frame.
		Vector3 	forward	=	transform.rotation * Vector3.forward;
		float 		maxRad  =	m_rot * Mathf.Deg2Rad * Time.deltaTime;
      		forward = Vector3.RotateTowards(forward, TargetDir.normalized, maxRad, 1);

      		// The rotation is rebuilt from the forward vector alone, so any roll the missile had
      		// is discarded.
      		transform.rotation = Quaternion.FromToRotation(Vector3.forward, forward); 

	}
	
	
	
	public override void Update()
	{
		if(m_target_obj!=null&&m_bHoming)
		{
			// Speed is the magnitude of the initial velocity, so only the direction changes as the
			// missile turns.
			Vector3		forwardFourceVec = transform.rotation * Vector3.forward * m_vecInitVelo.magnitude;
			// Unity5.0からisKinematic=trueなオブジェクトにはvelocityを更新できない（処理されない）のでフラグ立てて判断する
			if (!rigidbody.isKinematic)
				rigidbody.velocity = new Vector3(0,0,0);
			// VelocityChange applies the vector as a direct velocity step, regardless of mass.
			rigidbody.AddForce(forwardFourceVec, ForceMode.VelocityChange);
		}

		if(m_homing_start_timer>=1.0f&&m_target_obj!=null)
		{
			Vector3 target_pos_temp=new Vector3();
			Vector3 target_vec_temp=new Vector3();
			
			target_pos_temp=m_target_obj.transform.position;
			target_vec_temp=target_pos_temp-transform.position;
	
			// Cosine of the angle between the missile's nose and the line to the target.
			float temp=Vector3.Dot(target_vec_temp.normalized,transform.forward);
			
			// A dot above 0.99 means within about 8 degrees, at which point the fast initial turn
			// rate is dropped for the configured one.
			if(temp>0.99f)
				m_rot=m_change_rot;
		
			// Homing stays on while the missile is at height 18 or above, or while the target is
			// less than about 87 degrees off its nose (dot 0.05). Otherwise homing is switched off
			// for this frame.
			if(transform.position.y>=18.0f||temp>=0.05f)
			{
				
			
				m_bHoming=true;
			
				RockOn();
			}else
				m_bHoming=false;
			
		}
		m_homing_start_timer+=Time.deltaTime;
		
		
		base.Update();
	}


	public virtual	void	SetInitialVelocity()
	{	
		Vector3		forwardFourceVec = transform.rotation * Vector3.up;
		// Unity5.0からisKinematic=trueなオブジェクトにはvelocityを更新できない（処理されない）のでフラグ立てて判断する
		if (!rigidbody.isKinematic)
			rigidbody.velocity = new Vector3(0,0,0);
		rigidbody.AddForce(forwardFourceVec, ForceMode.VelocityChange);
	}


	public virtual void SetHoming(bool homing)
	{
		m_bHoming=homing;
	}

	//　誘導開始位置の敵を探す
	
	public override void SetEnemyObj()
	{		

		int enemy_layer=0;
		
		m_bHoming=false;
		if(m_owner.layer==LayerMask.NameToLayer("Player"))
			enemy_layer= 1<<LayerMask.NameToLayer("Enemy");
		else
			enemy_layer= 1<<LayerMask.NameToLayer("Player");
		
		
		// m_max_range serves as the search radius here and again as the upper distance bound
		// below.
		Collider[] enemy_objs = Physics.OverlapSphere(transform.position,m_max_range, enemy_layer);
		m_homing_out=true;
		foreach ( Collider enemy_obj in enemy_objs) 
		{
			// Any collider on the enemy layer must carry a BelvevexOTMController, or this cast throws;
			// dead targets are skipped.
			if(!((BelvevexOTMController)(enemy_obj.GetComponent(typeof(BelvevexOTMController))) ).IsAlive())
      			{
				continue;
			}
			
			
				
			// The target is assigned before the range test, but the fallback below overwrites it
			// whenever no candidate passes.
			m_target_obj=enemy_obj.gameObject;
			//度の方向から攻撃しているかをチェック
			Vector3 target_pos_temp=new Vector3();
			Vector3 target_vec_temp=new Vector3();
			
			target_pos_temp=m_target_obj.transform.position;
			target_vec_temp=target_pos_temp-m_owner.transform.position;
			
			float temp=Vector3.Dot(target_vec_temp.normalized,
				m_owner.transform.forward);
			
			m_homing_out=true;
			// A dot of 0.8 is a cone of about 37 degrees around the owner's forward. A live enemy
			// 50 units away and 30 degrees off passes when m_min_range is 50 or less.
			if(target_vec_temp.magnitude>=m_min_range
				&&target_vec_temp.magnitude<=m_max_range
				&&temp>=0.8f)
			{
				m_homing_out=false;
				break;
			}
		}
		if(m_homing_out==true)
		{
			// The fallback target is the owner, so RockOn steers toward the owner's position plus
			// the ahead-and-below offset.
			m_target_obj=m_owner.gameObject;
			
		}
	}
}
