using UnityEngine;

/// <summary>
/// No behavior of its own beyond the base class's.
/// </summary>
public class TortezaProjPileBunker : BelvevexProjBase {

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
}
