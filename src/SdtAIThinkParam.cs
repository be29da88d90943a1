/*
 * Plain serializable data types for AI tuning and control state, with no behaviour beyond
 * constructors that copy each argument into its field. SdtAIThinkParam groups one value of each
 * small tuning struct and uses SdtAIAttack three times. SdtAIThink and SdtAICtrlData have no
 * constructors, so they start from default values. Because all of these are structs, assigning one
 * copies its fields, and edits to a copy do not reach the original.
 */
using UnityEngine;

[System.Serializable]
public struct SdtAIAvoid{
	public float m_distance;
	public int m_avoid;

	/// <summary>
	/// Stores dist and avoid as given. No range or sign check is made here, so any limits must be
	/// kept by callers and by values entered in the Unity inspector.
	/// </summary>
	public SdtAIAvoid(float dist, int avoid){
		m_distance = dist;
		m_avoid = avoid;
	}
}

[System.Serializable]
public struct SdtAIAttack{
	public float m_time;
	public int m_time_range;
	public float m_push;
	public int m_push_range;
	public bool m_not_double;

	/// <summary>
	/// The last argument, d_atk, is stored in m_not_double, so callers must pass that flag in this
	/// final slot.
	/// </summary>
	public SdtAIAttack(float time, int time_range, float push, int push_range, bool d_atk){
		m_time = time;
		m_time_range = time_range;
		m_push = push;
		m_push_range = push_range;
		m_not_double = d_atk;
	}
}

[System.Serializable]
public struct SdtAIError{
	public float m_length;
	public float m_time;
	public int m_range;
	public int m_hit;

	public SdtAIError(float length, float time, int range, int hit){
		m_length = length;
		m_time = time;
		m_range = range;
		m_hit = hit;
	}
}

[System.Serializable]
public struct SdtAIJump{
	public float m_time;
	public int m_time_range;
	public int m_action;
	public int m_land;

	public SdtAIJump(float time, int time_range, int action, int land){
		m_time = time;
		m_time_range = time_range;
		m_action = action;
		m_land = land;
	}
}

[System.Serializable]
public struct SdtAIRecover{
	public float m_time;
	public int m_time_range;
	public float m_gage;
	public float m_inner;
	public int m_action;
	public float m_action_time;
	public int m_action_time_range;
	
	public SdtAIRecover(float time, int time_range, float gage, float inner, int action, float action_time, int action_time_range){
		m_time = time;
		m_time_range = time_range;
		m_gage = gage;
		m_inner = inner;
		m_action = action;
		m_action_time = action_time;
		m_action_time_range = action_time_range;
	}
}

[System.Serializable]
public struct SdtAIBalanceError{
	public float m_time;
	public int m_time_range;
	public int m_success;

	public SdtAIBalanceError(float time, int time_range, int success){
		m_time = time;
		m_time_range = time_range;
		m_success = success;
	}
}

[System.Serializable]
public struct SdtAIThinkParam{
	public SdtAIPos m_position;
	public SdtAIAvoid m_avoid;
	public SdtAIAttack m_attack;
	/// <summary>
	/// m_attackA and m_attackD use the same SdtAIAttack layout as m_attack, so each holds its own
	/// separate time, push and range values.
	/// </summary>
	public SdtAIAttack m_attackA;
	public SdtAIAttack m_attackD;
	public SdtAIError m_target;
	public SdtAIRecover m_recover;
	public SdtAIJump m_jump;
	public SdtAIBalanceError m_b_error;
}

[System.Serializable]
public struct SdtAIThink{
	/// <summary>
	/// With no constructor, a new SdtAIThink has every int at 0 and both bools false until code
	/// assigns them.
	/// </summary>
	public int m_distance_type;
	public float m_distance_change_time;
	public int m_turn_type;
	public bool m_turn_ofs;
	public int m_pointing;
	public int m_avoid;
	public bool m_avoid_off;
}

[System.Serializable]
public struct SdtAICtrlData{
	public float m_distance;				// 対戦相手との距離（基本はボーン同士）
	public float m_distance_keep_time;		// 現在の距離感を維持する時間
	public float m_direction;				// 対戦相手との向きの差
	public float m_direction_ofs;			// 向きを合わせるためのオフセット
	public float m_direction_my_ofs;		// 自機の向きのオフセット
	public Vector2 m_enemy_point;			// 相手の位置
	public Vector2 m_disp_point;			// 自機の最終的な位置
	public Vector2 m_move_point;			// 歩く距離

	/// <summary>
	/// The struct does not allocate these arrays, so they are null in a default SdtAICtrlData.
	/// Copying the struct copies only the array references, so both copies share the same arrays.
	/// </summary>
	public float[] m_attack_time;			// 攻撃するまでの時間(A,D)
	public float[] m_attack_push_time;		// 攻撃ボタンを押した後、離すまでの時間(A,D)
	public float[] m_attack_keep_time;		// 攻撃もう一度押すまでの時間(A,D)
	public int m_attack_flg;				// 攻撃ボタンを押すかどうか
	public Vector3 m_error_offset;			// 精度悪化による射撃場所の変動位置
	public float m_error_time;				// 精度悪化が更新されるまでの時間
	public float m_charge_time;				// 近接攻撃用チャージ構え時間
	public float m_charge_think_time;		// チャージ構えを再考させる間
	public bool m_charge_alway;				// チャージし続けるか
	public int m_wall_hit;					// 壁に当たっているかどうか 0：当たっていない 1：到達確率 2・3：衝突
	public float m_wall_time;				// 壁に衝突時間(tmp)
	public float m_wall_mode_time;			// 自分から見て壁の位置の方向を向いていない時間
	public float m_jump_think_time;			// ジャンプ行動を許可するまでの時間
	public bool m_alpha_action_error;		// アルファがジャンプ行動しているかどうか
	public bool m_balance_error_flg;		// バランスを崩すかどうか
}
