/*
 * Fires a flame that slides at its launch horizontal velocity and shows its flame effect in
 * bursts. ShotInit must run after m_vecInitVelo is set, because it fixes the total lifetime and
 * the launch speed that the stall test compares against. Each frame Update runs DeadCheck, then
 * ShotMove, then FlameCalc. FlameCalc turns bursts on and off through SetFlameActive, and each
 * switch-on re-arms the projectile that OnCollisionEnter disarms after a hit.
 */
using UnityEngine;

public class TortezaProjFlame : BelvevexProjBase {

    // Sound
    public kySoundList m_flame_se_no = kySoundList.OTM_BLT_F_LOOP_b;

	// 移動系
	private Rigidbody m_rig;

	// コライダー
	public CapsuleCollider m_col;

	// 炎
	public GameObject m_flame;

	// 炎活性化
	private bool m_flame_active = false;

	// 炎動作
	private float m_flame_timer;
	public float m_flame_itv = 0.35f;
	public float m_flame_up_time = 0.2f;
	public float m_flame_view_time = 0.7f;
	public int m_flame_num = 4;
	private float m_flame_max_time;

	// 炎発生時間
	private float m_flame_old_time;

	// 初期速度
	private float m_init_speed;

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

		// 物理関係
		m_rig = transform.rigidbody;
	}

	/// <summary>
	/// 発射時の初期化を行います。
	/// </summary>
	public virtual void ShotInit() {
		SetFlameActive(true);
	
		// The lifetime covers four visible bursts plus the three gaps between them. With the
		// defaults that is 0.7*4 + 0.35*3 = 3.85 seconds.
		m_flame_max_time = (m_flame_view_time * m_flame_num) + (m_flame_itv * (m_flame_num -1));
		m_flame_old_time = Time.time;
		m_init_speed = m_vecInitVelo.magnitude;
	}

	/// <summary>
	/// 物理演算に基づく処理を行う
	/// </summary>
	public override void FixedUpdate() {

	}

	/// <summary>
	/// 発射中の移動
	/// </summary>
	private void ShotMove() {
		Vector3 velocity;

		velocity = m_vecInitVelo;
		// Only the vertical component comes from the physics body, so gravity still acts while x
		// and z are held at their launch values.
		velocity.y = m_rig.velocity.y;
		m_rig.velocity = velocity;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	public override void Update() {

		// DeadCheck must read the velocity that physics produced before ShotMove overwrites it.
		// Run after ShotMove, the stall test would only ever see the launch velocity.
		DeadCheck();

		ShotMove();
	
		FlameCalc();
	}
	
	/// <summary>
	/// 炎エフェクトの計算を行います。
	/// </summary>
	private void FlameCalc() {
		m_flame_timer += Time.deltaTime;
	
		if(m_flame_active) {
			if(m_flame_timer < m_flame_up_time) {
				// While the flame grows, its x and y scale rise linearly from 0 to 1. At timer 0.1
				// with an up time of 0.2, both are 0.5.
				var tmpx = m_flame_timer / m_flame_up_time;
				var tmp_scale = m_flame.transform.localScale;
				tmp_scale.x = tmpx;
				m_flame.transform.localScale = tmp_scale;

				var tmpz = m_flame_timer / m_flame_up_time;
				tmp_scale = m_flame.transform.localScale;
				tmp_scale.y = tmpz;
				m_flame.transform.localScale = tmp_scale;
			} else {
				// Once grown, the y scale flickers randomly between 0.9 and 1.1. The timer resets
				// on activation, so a burst lasts m_flame_view_time in total, growth included.
				var tmp = 1.0f + (Random.value * 0.2f - 0.1f);
				Vector3 tmp_scale = m_flame.transform.localScale;
				tmp_scale.y = tmp;
				m_flame.transform.localScale = tmp_scale;

				if(m_flame_timer >= m_flame_view_time) SetFlameActive(false);
			}
		} else {
			// While the flame is off, the timer measures the gap before the next burst.
			if(m_flame_timer >= m_flame_itv) SetFlameActive(true);
		}
	}

	/// <summary>
	/// フレームのアクティブ設定を行います。
	/// </summary>
	private void SetFlameActive(
		  bool flg
	) {
		// コライダーを切る
		m_col.enabled = flg;
	
		// 炎表示
		m_flame.SetActiveRecursively(flg);

		// 炎時間をクリア
		m_flame_timer = 0;

		// フラグ設定
		m_flame_active = flg;

		// 炎の展開
		if(flg) {
			// Scale starts at zero so FlameCalc grows the flame from nothing. Re-arming here lets
			// every burst deal damage again after a hit disarmed the projectile.
			var tmpx = 0.0f;
			var tmp_scale = m_flame.transform.localScale;
			tmp_scale.x = tmpx;
			m_flame.transform.localScale = tmp_scale;

			var tmpz = 0.0f;
			tmp_scale = m_flame.transform.localScale;
			tmp_scale.y = tmpz;
			m_flame.transform.localScale = tmp_scale;

			// 発射可能状態
			m_armed = true;

			// サウンドを鳴らす
	        BelvevexGame.GetSoundManager().play((int)m_flame_se_no, transform.position, false);
		}
	}

	/// <summary>
	/// 当たり判定の削除
	/// </summary>
	private void DeadCheck() {
		var tmp_time = Time.time - m_flame_old_time; 
		if(tmp_time > m_flame_max_time) {
			BelvevexObjectManager.DestroyObject(gameObject);
			return;
		}

		Vector3 speed;
		speed = m_rig.velocity;
		speed.y = 0;
		// Only horizontal speed counts, so falling is not treated as stalling. With a launch speed
		// of 30, dropping below 25 destroys the projectile.
		if(m_init_speed > (speed.magnitude+5)) {
			BelvevexObjectManager.DestroyObject(gameObject);
			return;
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
				// Hit voice index = Hit_B + weapon slot + 1, so enum order must follow weapon
				// order.
				int se_no = (int)kyHudList.Hit_B + (int)m_arm + 1;
				BelvevexGame.GetHUD().play((kyHudList)se_no, 0);
			}

			// 一定距離以内なら削除
			if((transform.position - collisionInfo.gameObject.transform.position).magnitude <= 5) {
				BelvevexObjectManager.DestroyObject(gameObject);
			}
	
			// 発射しない
			m_armed = false;
		}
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
}
