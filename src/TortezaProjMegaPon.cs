using UnityEngine;

/// <summary>
/// Only caches its SphereCollider; behavior comes from the base class.
/// </summary>
public class TortezaProjMegaPon : BelvevexProjBase {

	private SphereCollider m_col;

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

		m_col = (SphereCollider)gameObject.GetComponent(typeof(SphereCollider));
	}
}
