/*
 * A thrown ball that explodes on its first collision. Phase 0 is flight. Explosion switches to
 * phase 1: it stops and freezes the body, swaps the ball model for a flickering blast, widens the
 * collider and plays the sound. Update then destroys the object once m_exp_time has passed. Init
 * runs on every enable and restores the flight state.
 */
using UnityEngine;

public class TortezaProjMechPitcher : BelvevexProjBase {

	private int m_mech_phase;
	private float m_mech_timer;

	public float m_exp_time;

	public GameObject m_ball_obj;
	public GameObject m_exp_obj;
	public dtSpriteAnimation m_sprite;

	private SphereCollider m_col;

	public TortezaProjMechPitcher() {
		m_exp_time = 0.8f;
	}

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

		m_mech_phase = 0;
		m_ball_obj.SetActiveRecursively(true);
		m_exp_obj.SetActiveRecursively(false);
		m_exp_obj.transform.localScale = new Vector3(1, 1, 1);

		transform.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		m_col = (SphereCollider)gameObject.GetComponent(typeof(SphereCollider));
		RestoreShape(m_col);
	}

	/// <summary>
	/// 物理演算に基づく処理を行う
	/// </summary>
	public override void FixedUpdate() {

	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	public override void Update() {

		m_mech_timer += Time.deltaTime;

		// Only phase 1 acts here; in flight the timer just accumulates and Explosion resets it.
		if(m_mech_phase == 1) {
			if(m_mech_timer >= m_exp_time) {
				BelvevexObjectManager.DestroyObject(gameObject);
			} else {
				// One random value between 0.9 and 1.1 is used for both x and y, so the blast
				// flickers evenly.
				var tmp = 1.0f + (Random.value * 0.2f - 0.1f);
				var tmp_scale = m_exp_obj.transform.localScale;
				tmp_scale.x = tmp;
				m_exp_obj.transform.localScale = tmp_scale;

				tmp_scale = m_exp_obj.transform.localScale;
				tmp_scale.y = tmp;
				m_exp_obj.transform.localScale = tmp_scale;
			}
		}
	}
	
	/// <summary>
	/// 衝突した際に呼ばれる
	/// </summary>
	public override void OnCollisionEnter(
		Collision collisionInfo
	) {
		// 相手から 'BelvevexOTMController' コンポーネントを取得
		BelvevexOTMController otm = (BelvevexOTMController)collisionInfo.gameObject.GetComponent(typeof(BelvevexOTMController));

		if(otm && m_armed) {
			// 相手のダメージ値を算出
			otm.TakeHPDamage(m_HPDamage);
			otm.TakeBPDamage(m_BPDamage);
			otm.TakeKnockback(m_knockback);

			// ナビ
			if(m_owner == BelvevexGame.GetPlayer()) {
				int se_no = (int)kyHudList.Hit_B + (int)m_arm + 1;
				BelvevexGame.GetHUD().play((kyHudList)se_no, 0);
			}

			// 爆発していなかったら爆発へ
			if(m_mech_phase != 1) {
				transform.rigidbody.useGravity = false;
				Explosion();
			}

			// 発射しない
			m_armed = false;
		} else {
			// Any other contact in flight also explodes the ball, including a controller hit while
			// disarmed.
			if (m_mech_phase == 0) {
				transform.rigidbody.useGravity = false;
				Explosion();
			}
		}
	}

	/// <summary>
	/// 爆発させます。
	/// </summary>
	private void Explosion () {

		m_mech_phase = 1;
		m_mech_timer = 0;

		transform.rigidbody.velocity = Vector3.zero;

		m_ball_obj.SetActiveRecursively(false);
		m_exp_obj.SetActiveRecursively(true);
		transform.rigidbody.constraints = RigidbodyConstraints.FreezeAll;

		// If a non-controller contact set off the blast, the projectile is still armed. The first
		// controller touching the radius-7 sphere then takes the damage and disarms it.
		m_col.radius = 7;

		m_sprite.SetInit();

		//　爆発サウンドを鳴らす
		BelvevexGame.GetSoundManager().play((int)m_se_no, transform.position, false);
	}
}
