/*
 * A mine with four phases held in m_mine_phase: 0 spins in flight, 1 rests after landing and scans
 * for targets, 2 lunges at a found target, and 3 shows the blast until it is destroyed after
 * m_exp_time. SetEnemyTrans fills the target slots that EnemyCheck scans during phase 1; Init
 * replaces them with three empty slots and restores the mine model. m_mine_timer is reset at each
 * phase change, so it measures time within the current phase.
 */
using UnityEngine;

public class TortezaProjMine : BelvevexProjBase {

	private int m_mine_phase;
	private float m_mine_timer;
	private float m_atk_time;
	public int m_atk_frame = 5;
	public float m_exp_time = 1.25f;
	public float m_rot_vec = 12.5f;
	protected Transform[] m_target_trans; // ターゲットのリスト
	protected int m_target_num;           // 現在の敵の数

	public GameObject m_mine_obj;
	public GameObject m_exp_obj;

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

		m_mine_phase = 0;
		// Frames are converted to seconds at 30 per second, so the default 5 frames gives about
		// 0.167 seconds of lunge.
		m_atk_time = 0.033333335f * m_atk_frame;
		m_mine_obj.SetActiveRecursively(true);
		m_exp_obj.SetActiveRecursively(false);
		m_exp_obj.transform.localScale = new Vector3(1, 1, 1);

		// ミサイルが回る
		transform.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;

		// ターゲットリストの初期化
		m_target_trans = new Transform[3];

		RestoreShape((SphereCollider)gameObject.GetComponent(typeof(SphereCollider)));
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	public override void Update() {

		m_mine_timer += Time.deltaTime;

		if(m_mine_phase == 0) {
			// 回転
			transform.Rotate(Vector3.right * m_rot_vec);
		}
		else if(m_mine_phase == 1) {
			// Resting ends in an explosion after m_lifeTime even if no target ever comes within
			// range.
			if(m_mine_timer >= m_lifeTime) {
				Explosion();
			} else {
				// 敵を探す
				EnemyCheck();
			}
		} else if(m_mine_phase == 2) {
			// A lunge that hits nothing still explodes when its time is up.
			if(m_mine_timer >= m_atk_time) {
				Explosion();
			}
		} else if(m_mine_phase == 3) {
			if(m_mine_timer >= m_exp_time) {
				BelvevexObjectManager.DestroyObject(gameObject);
			} else {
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
			if(m_mine_phase != 3) {
				transform.rigidbody.useGravity = false;
				Explosion();
			}

			// 発射しない
			m_armed = false;
		} else {
			// In flight, any contact that is not an armed controller hit stops the mine in place
			// and starts the resting phase.
			if (m_mine_phase == 0) {
				// 停止
				transform.rigidbody.velocity = Vector3.zero;
				transform.rigidbody.useGravity = false;
				m_mine_phase = 1;
				m_mine_timer = 0;
			}
		}
	}

	/// <summary>
	/// 索敵範囲内に敵がいたら
	/// </summary>
	private void EnemyCheck () {
		Vector3 pos;
		int i;

		// The far starting offset (about 1732 units) makes a leading empty slot fail the range
		// test. An empty slot later in the list reuses the previous slot's offset.
		pos = new Vector3(1000, 1000, 1000);

		for(i=0; i<m_target_num; ++i){

			if(m_target_trans[i])	pos = m_target_trans[i].position - transform.position;

			if(pos.magnitude < m_range) {
				// Speed is m_range / m_atk_frame * 25. With a range of 30 and 5 frames this is 150
				// units per second, covering about 25 units in the 0.167-second lunge.
				transform.rigidbody.velocity = pos.normalized * (m_range / m_atk_frame) * 25;
				m_mine_phase = 2;
				m_mine_timer = 0;
				break;
			}
		}
	}
	
	/// <summary>
	/// 爆発させます。
	/// </summary>
	private void Explosion () {

		m_mine_phase = 3;
		m_mine_timer = 0;

		transform.rigidbody.velocity = Vector3.zero;

		m_mine_obj.SetActiveRecursively(false);
		m_exp_obj.SetActiveRecursively(true);
		transform.rigidbody.constraints = RigidbodyConstraints.FreezeAll;

		SphereCollider col = (SphereCollider)gameObject.GetComponent(typeof(SphereCollider));
		col.radius = 5;

		//　爆発サウンドを鳴らす
		BelvevexGame.GetSoundManager().play((int)m_se_no, transform.position, false);
	}

	/// <summary>
	/// 敵の設定を行います。
	/// </summary>
	public virtual void SetEnemyTrans () {
		int layer_mask;

		// Targets are taken from the layer opposite to the owner's.
		if(m_owner.layer == LayerMask.NameToLayer("Player")) {
			layer_mask = 1 << LayerMask.NameToLayer("Enemy");
		} else {
			layer_mask = 1 << LayerMask.NameToLayer("Player");
		}

		m_target_num = 0;
		// The 999-unit sphere gathers the opposing colliders; dead ones are skipped, and the count
		// restarts at zero on every call.
		Collider[] colliders  =  Physics.OverlapSphere(transform.position, 999.0f, layer_mask);
		foreach(Collider ua in colliders) {

			// 死んでたら
			if(!((BelvevexOTMController)ua.GetComponent(typeof(BelvevexOTMController))).IsAlive()) {
				continue;
			}

			// The first three live targets fill the three slots.
			if(m_target_num >= m_target_trans.Length) break;
			m_target_trans[m_target_num] = ua.gameObject.transform;
			m_target_num = m_target_num + 1;
		}
	}
}
