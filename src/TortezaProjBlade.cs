/*
 * When an armed projectile's trigger meets an object carrying a BelvevexOTMController, it applies
 * HP, BP and knockback damage, plays its sound at the projectile and spawns the optional effect at
 * the target.
 */
using UnityEngine;

public class TortezaProjBlade : BelvevexProjBase {

	public override void OnTriggerEnter(
		Collider other    // 移動方向にぶつかったオブジェクト
	) {
		// 相手から 'BelvevexOTMController' コンポーネントを取得
		BelvevexOTMController otm = (BelvevexOTMController)other.gameObject.GetComponent(typeof(BelvevexOTMController));

		if(otm && m_armed) {
			// 相手のダメージ値を算出
			otm.TakeHPDamage(m_HPDamage);
			otm.TakeBPDamage(m_BPDamage);
			otm.TakeKnockback(m_knockback);

			BelvevexGame.GetSoundManager().play((int)m_se_no, transform.position, false);

			GameObject healObj = null;
			if(m_deathEffect) {
				healObj = BelvevexObjectManager.InstantiateObject(
						m_deathEffect
					,	other.transform.position
					,	Quaternion.identity
				);
				// Parenting the effect to the target makes it move with the target.
				healObj.transform.parent = otm.transform;
			}
		}
	}
}
