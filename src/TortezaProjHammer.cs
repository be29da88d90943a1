using UnityEngine;

/// <summary>
/// The two star bodies get their launch impulse on every enable.
/// </summary>
public class TortezaProjHammer : BelvevexProjBase {

	private BoxCollider m_col;

	public Rigidbody star1;
	public Rigidbody star2;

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

		m_col = (BoxCollider)gameObject.GetComponent(typeof(BoxCollider));

		Vector3 vec;

		// Impulses are in local space, rotated to the hammer's facing; star2 is launched flatter.
		vec = transform.rotation * new Vector3(20,10,0);
		star1.AddForce(vec, ForceMode.VelocityChange);

		vec = transform.rotation * new Vector3(20,5,0);
		star2.AddForce(vec, ForceMode.VelocityChange);
	
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	public override void Update() {
		base.Update();


	}
}
