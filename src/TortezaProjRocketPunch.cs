using UnityEngine;

/// <summary>
/// Launches along its local up and homes only through the base class's use of m_bHoming.
/// </summary>
public class TortezaProjRocketPunch : BelvevexProjBase {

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
	/// 物理演算に基づく処理を行う
	/// </summary>
	public override void FixedUpdate() {

		base.FixedUpdate();
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	public override void Update() {
		base.Update();
	}

	/// <summary>
	/// 撃ち出す速度の初期化
	/// </summary>
	public virtual void SetInitialVelocity() {
		// The launch vector has length 1, so the velocity change is 1 unit along local up.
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
}
