/*
 * A drill projectile that can steer toward a target. SetEnemyObj picks the first live opposing
 * unit that lies within m_min_range to m_max_range of the owner and within 60 degrees of the
 * owner's facing. If none qualifies, it targets the owner and uses an offset aim point. Once
 * m_homing_start_timer reaches 2.5 seconds, Update homes only while the drill is at or below y =
 * -10. While homing, it resets the velocity every frame to the facing direction at launch speed.
 */
using UnityEngine;

public class TortezaProjSPDrill : BelvevexProjBase {

	public float m_min_range;
	public float m_max_range;

	protected float m_homing_start_timer;
	protected bool m_homing_trg;
	protected bool m_homing_out;

	protected Vector3 m_vel;

	/// <summary>
	/// Init this instance.
	/// </summary>
	public override void OnEnable() {
		Init();
	}

	/// <summary>
	/// Ons the disable.
	/// </summary>
	public virtual void OnDisable() {

	}

	/// <summary>
	/// 初期化を行います。
	/// </summary>
	public override void Init() {
		base.Init();
	}

	/// <summary>
	/// 指定したオブジェクトへホーミングします。
	/// </summary>
	protected virtual void RockOn () {
		Vector3 target_vec;
		Vector3 target;
		Vector3 out_vec = Vector3.zero;

		if(m_target_obj && m_bHoming) {
			target = m_target_obj.transform.position;
			if(m_homing_out) {
				// With no valid enemy, the aim point sits 200 units ahead of the owner along its
				// facing, with the y offset set to 50.
				out_vec = m_owner.gameObject.transform.forward * 200;
				out_vec.y = 50;
			}
			target_vec = target - transform.position + out_vec;
		} else {
			return;
		}

		var forward = transform.rotation * Vector3.forward;
		// m_rot is in degrees per second. At 90 with a 0.02-second frame, the facing turns at most
		// about 0.031 radians.
		var radian = m_rot * Mathf.PI / 180 * Time.deltaTime;
		forward = Vector3.RotateTowards(forward, target_vec.normalized, radian, 1);
		// Rebuilding the rotation from the forward vector alone discards any roll.
		transform.rotation = Quaternion.FromToRotation(Vector3.forward, forward);
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	public override void Update() {

		// 速度
		if(m_target_obj && m_bHoming) {
			// Velocity follows the current facing at the launch speed. Zeroing it first makes the
			// VelocityChange set it exactly.
			var velocity = transform.rotation * Vector3.forward * m_vecInitVelo.magnitude;
			
			// ノンキネマティック指定だったら、速度を一度ゼロにしておく
			if(!transform.rigidbody.isKinematic) {
				transform.rigidbody.velocity = new Vector3(0, 0, 0);
			}
			transform.rigidbody.AddForce(velocity, ForceMode.VelocityChange);

			m_vel = velocity;
		}
	
		if(m_homing_start_timer >= 2.5f) {
			if(m_target_obj) {
				if(transform.position.y <= -10) {
					m_bHoming = true;
					RockOn();
				} else {
					m_bHoming = false;
				}
			}
		}
	
		m_homing_start_timer += Time.deltaTime;
	
		base.Update();
	}

	/// <summary>
	/// 撃ち出す速度の初期化
	/// </summary>
	public virtual void SetInitialVelocity() {
		var force = transform.rotation * Vector3.up;
		
		// ノンキネマティック指定だったら、速度を一度ゼロにしておく
		if(!transform.rigidbody.isKinematic) {
			transform.rigidbody.velocity = new Vector3(0, 0, 0);
		}

		transform.rigidbody.AddForce(force, ForceMode.VelocityChange);
	}

	/// <summary>
	/// Sets the homing.
	/// </summary>
	/// <param name="homing">If set to <c>true</c> homing.</param>
	public virtual void SetHoming(
		  bool homing
	) {
		m_bHoming = homing;
	}

	/// <summary>
	/// 敵の設定を行います。
	/// </summary>
	public override void SetEnemyObj () {
		int layer_mask;

		m_bHoming = false;

		if(m_owner.layer == LayerMask.NameToLayer("Player")) {
			layer_mask = 1 << LayerMask.NameToLayer("Enemy");
		} else {
			layer_mask = 1 << LayerMask.NameToLayer("Player");
		}
	
		m_homing_out = true;
		Collider[] colliders  =  Physics.OverlapSphere(transform.position, m_max_range, layer_mask);
		foreach(Collider ua in colliders) {

			// 死んでたら
			if(!((BelvevexOTMController)ua.GetComponent(typeof(BelvevexOTMController))).IsAlive()) {
				continue;
			}

			m_target_obj = ua.gameObject;

			// 条件に合う敵を探す
			Vector3 tmp_vec;
			tmp_vec = m_target_obj.transform.position - m_owner.transform.position;
			float dot = Vector3.Dot(tmp_vec.normalized, m_owner.transform.forward);
			
			// A dot below 0.5 means more than 60 degrees off the owner's facing. An enemy at 45
			// degrees (dot about 0.71) passes if its distance lies within the range limits.
			if(tmp_vec.magnitude < m_min_range || tmp_vec.magnitude > m_max_range || dot < 0.5f) {
				m_homing_out = true;
				continue;
			} else {
				m_homing_out = false;
				break;
			}
		}

		if(m_homing_out) m_target_obj = m_owner.gameObject;
	}

}
