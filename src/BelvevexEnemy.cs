using System;
using UnityEngine;

[Serializable]
public class BelvevexEnemy : BelvevexOTMController
{
	public float m_sightRange;

	public float m_sightFOV;

	public float m_maxIdleTime;

	public float m_modeTimeMin;

	public float m_modeTimeMax;

	public eAIMode m_mode;

	public int m_enemy_no;

	protected Vector3 m_vecTarget;

	protected GameObject m_target;

	protected float m_currModeTime;

	protected float m_currModeMax;

	protected bool m_bInSight;

	protected bool m_bInRange;

	protected bool m_bMoving;

	protected Vector3 m_movePos;

	protected bool m_wall_hit;

	private GameObject m_enemy;

	private BelvevexOTMController m_enemy_otm;

	private SdtAIThinkParam m_param;

	private SdtAIThink m_think;

	private SdtAICtrlData m_ctrl_data;

	protected eAILevel m_ai_no;

	protected BelvevexGameInfo m_gameInfo;

	protected int m_ai_tbl_no;

	protected float m_ai_change_timer;

	protected float m_esc_timer;

	protected float m_esc_vec;

	protected int m_match_type;

	protected float m_atack_A_ok_time;

	public BelvevexEnemy()
	{
		this.m_modeTimeMin = (float)10;
		this.m_modeTimeMax = (float)10;
		this.m_ai_no = default(eAILevel);
	}

	public override void Awake()
	{
		
	}

	public override void Init()
	{
		base.Init();
		this.m_gameInfo = BelvevexUserOptions.GetGameInfo();
		this.m_enemy = BelvevexGame.GetPlayer();
		this.m_enemy_otm = (BelvevexOTMController)this.m_enemy.GetComponent(typeof(BelvevexOTMController));
		this.m_match_type = (int)this.m_gameInfo.m_matchTypes[this.m_enemy_no];
		this.m_ai_tbl_no = 0;
		this.SetAI(SdtAIPos.sAItype[this.m_match_type].m_ai_type[this.m_ai_tbl_no]);
		this.m_ctrl_data.m_attack_time = new float[3];
		this.m_ctrl_data.m_attack_push_time = new float[3];
		this.m_ctrl_data.m_attack_keep_time = new float[3];
		this.m_ctrl_data.m_jump_think_time = this.m_param.m_jump.m_time + UnityEngine.Random.value * this.m_param.m_jump.m_time_range;
		this.m_ctrl_data.m_charge_think_time = this.m_param.m_recover.m_time + UnityEngine.Random.value * this.m_param.m_recover.m_time_range;
		this.m_ctrl_data.m_attack_time[0] = this.m_param.m_attack.m_time + UnityEngine.Random.value * this.m_param.m_attack.m_time_range;
		this.m_ctrl_data.m_attack_time[1] = this.m_param.m_attack.m_time + UnityEngine.Random.value * this.m_param.m_attack.m_time_range;
		this.m_ctrl_data.m_attack_time[2] = this.m_param.m_attackA.m_time + UnityEngine.Random.value * this.m_param.m_attackA.m_time_range;
		this.m_ai_tbl_no = 0;
		this.m_ai_change_timer = 0f;
		dtColorChange component = (dtColorChange)this.m_OTM.GetComponent(typeof(dtColorChange));
		component.m_match_type = this.m_match_type;
		dtColorChange dtColorChange = (dtColorChange)this.m_wepL.GetComponent(typeof(dtColorChange));
		dtColorChange.m_match_type = this.m_match_type;
		dtColorChange component1 = (dtColorChange)this.m_wepR.GetComponent(typeof(dtColorChange));
		component1.m_match_type = this.m_match_type;
	}

	public virtual void Update()
	{
		
	}

	public override void Run()
	{
		int mAITblNo = this.m_ai_tbl_no;
		base.Run();
		if (!this.m_bAlive)
		{
			return;
		}
		if (this.m_bBalanceError)
		{
			return;
		}
		if (this.m_bStunned)
		{
			return;
		}
		this.Targeting();
		this.m_ai_change_timer += Time.deltaTime;
		if (this.m_gameInfo.m_gameTime <= SdtAIPos.sAItype[this.m_match_type].m_ai_change_limit_time)
		{
			this.m_ai_tbl_no = 2;
		}
		else if (this.m_HP <= SdtAIPos.sAItype[this.m_match_type].m_ai_change_limit_hp)
		{
			this.m_ai_tbl_no = 3;
		}
		else if (this.m_ai_change_timer >= SdtAIPos.sAItype[this.m_match_type].m_ai_change_time)
		{
			this.m_ai_change_timer = 0f;
			float value = UnityEngine.Random.value * 100f;
			if (SdtAIPos.sAItype[this.m_match_type].m_ai_change_par >= value)
			{
				if (this.m_ai_tbl_no == 0)
				{
					this.m_ai_tbl_no = 1;
				}
				else
				{
					this.m_ai_tbl_no = 0;
				}
			}
		}
		if (mAITblNo != this.m_ai_tbl_no)
		{
			this.SetAI(SdtAIPos.sAItype[this.m_match_type].m_ai_type[this.m_ai_tbl_no]);
		}
		if (this.m_gameInfo.m_gameMode == eGameMode.VS_COM)
		{
			// In this mode the level-table choice above is overridden every frame.
			this.SetAI(eAILevel.NETMATCH);
		}
	}

	public virtual void AIMove()
	{
		float single;
		single = this.m_param.m_position.m_distance;
		Vector3 mEnemy = new Vector3();
		Vector3 vector3 = new Vector3();
		Vector3 vector31 = new Vector3();
		float single1 = 0f;
		float mPosition = this.m_param.m_position.m_range;
		Vector3 vector32 = new Vector3();
		Vector3 vector33 = new Vector3();
		Vector3 vector34 = new Vector3();
		bool flag = false;
		bool flag1 = false;
		bool flag2 = false;
		float mBP = this.m_BP / this.m_OTM.m_maxBP;
		mEnemy = this.m_enemy.transform.position;
		vector31 = mEnemy - base.transform.position;
		if (this.m_ctrl_data.m_wall_mode_time != 0)
		{
			mEnemy = base.transform.position * 1.1f;
		}
		vector3 = mEnemy - base.transform.position;
		single1 = vector3.magnitude;
		vector33 = vector3.normalized;
		bool vISIBLE = this.m_enemy_otm.GetVisible();
		if (this.m_ctrl_data.m_distance_keep_time <= 0)
		{
			this.m_ctrl_data.m_distance_keep_time = this.m_param.m_position.m_time + 1f;
			// Distance band is chosen again each keep period; the added second keeps a zero table
			// time from re-rolling every frame.
			this.m_think.m_distance_type = (int)(UnityEngine.Random.value * this.m_param.m_position.m_distance_range);
			if (UnityEngine.Random.value * 100f <= this.m_param.m_avoid.m_avoid)
			{
				this.m_think.m_avoid_off = false;
			}
			else
			{
				this.m_think.m_avoid_off = true;
			}
		}
		else
		{
			this.m_ctrl_data.m_distance_keep_time = this.m_ctrl_data.m_distance_keep_time - Time.deltaTime;
		}
		// Example: base distance 20, range 5, type 2 gives a desired distance of 20 + 3*5 = 35.
		single = (float)((this.m_think.m_distance_type + 1) * this.m_param.m_position.m_distance_range) + single;
		if (this.m_enemy)
		{
			flag1 = ((BelvevexOTMController)this.m_enemy.GetComponent(typeof(BelvevexOTMController))).IsFiring();
		}
		if (flag1)
		{
			if (UnityEngine.Random.value < 0.5f)
			{
				vector32.x = -this.m_param.m_avoid.m_distance;
			}
			else
			{
				vector32.x = this.m_param.m_avoid.m_distance;
			}
			if (!this.m_think.m_avoid_off)
			{
				flag = true;
			}
		}
		Vector3 vector35 = new Vector3();
		Vector3 zero = new Vector3();
		if (single != 0f)
		{
			// Outside the band it moves toward the ring point at the desired distance; inside it
			// only dodges, and only while the opponent fires and dodging is on.
			if (single1 <= single - mPosition || single1 >= single + mPosition)
			{
				vector35 = vector3.normalized * -single;
				vector35 = mEnemy + vector35;
				vector35 = vector35 - base.transform.position;
				vector34.x = vector35.x / single;
				vector34.z = vector35.z / single;
				zero.x = vector32.x / this.m_param.m_avoid.m_distance;
				zero.z = vector32.z / this.m_param.m_avoid.m_distance;
			}
			else if (flag)
			{
				vector35.x = vector32.x / this.m_param.m_avoid.m_distance;
				vector35.z = vector32.z / this.m_param.m_avoid.m_distance;
				zero.x = vector35.x;
				zero.z = vector35.z;
			}
		}
		float single2 = Vector3.Dot(vector31.normalized, base.transform.forward);
		float single3 = 1f;
		Vector3 forward = new Vector3();
		if (this.m_enemy)
		{
			forward = this.m_enemy.transform.forward;
		}
		single3 = Vector3.Dot(vector31.normalized, forward);
		// Negated so values near 1 mean the opponent faces this unit; above 0.82 it may strafe
		// away with a 2.5 second escape direction.
		single3 = -single3;
		Quaternion quaternion1 = new Quaternion();
		// Rotates world-space movement into this unit's local frame before MoveHor, which takes
		// forward and sideways inputs.
		quaternion1.eulerAngles = new Vector3(quaternion1.eulerAngles.x, -base.transform.localEulerAngles.y, quaternion1.eulerAngles.z);
		vector34 = quaternion1 * vector34;
		if (zero.x == 0f && UnityEngine.Random.value * 100f <= this.m_param.m_avoid.m_avoid && single3 > 0.82f)
		{
			if (this.m_esc_timer > 0f)
			{
				this.m_esc_timer -= Time.deltaTime;
			}
			else
			{
				this.m_esc_timer = 2.5f;
				if (UnityEngine.Random.value < 0.5f)
				{
					this.m_esc_vec = 0.75f;
				}
				else
				{
					this.m_esc_vec = -0.75f;
				}
			}
			vector34.x = vector34.x + this.m_esc_vec;
		}
		vector34.x = vector34.x + zero.x;
		vector34.z = vector34.z + zero.z;
		// Inputs are clamped to -1..1 because escape and dodge offsets are added on top of the
		// approach vector.
		if (vector34.x > 1f)
		{
			vector34.x = 1f;
		}
		if (vector34.x < -1f)
		{
			vector34.x = -1f;
		}
		if (vector34.z > 1f)
		{
			vector34.z = 1f;
		}
		if (vector34.z < -1f)
		{
			vector34.z = -1f;
		}
		((BelvevexOTMController)this).MoveHor(vector34.z, vector34.x);
		float trEnemy = Vector3.Angle(vector31, base.transform.forward);
		// Turn input scales with angle to the opponent: 45 degrees gives 0.5, 90 or more saturates
		// at 1; the sign comes from which side it lies on.
		trEnemy = trEnemy / 90f;
		Vector3 vector36 = quaternion1 * (this.m_enemy.transform.position - base.transform.position);
		if (vector36.x < 0f)
		{
			trEnemy = -trEnemy;
		}
		if (trEnemy > 1f)
		{
			trEnemy = 1f;
		}
		else if (trEnemy < -1f)
		{
			trEnemy = -1f;
		}
		((BelvevexOTMController)this).RotateY(trEnemy);
		float single4 = 0f;
		float single5 = 0f;
		float single6 = 0f;
		float mParam = 0f;
		float single7 = 0f;
		if (this.m_ctrl_data.m_error_time <= 0f)
		{
			this.m_ctrl_data.m_error_time = this.m_param.m_target.m_time + UnityEngine.Random.value * this.m_param.m_target.m_range;
			single4 = UnityEngine.Random.value * 100f;
			// m_hit is a percent chance of perfect aim for this error period; otherwise the offset
			// lies 50-100% of m_length in a random direction.
			if (single4 < this.m_param.m_target.m_hit)
			{
				this.m_ctrl_data.m_error_offset = Vector3.zero;
			}
			else
			{
				single4 = UnityEngine.Random.value * 50f;
				single4 = single4 + 50f;
				single5 = single4 / 100f * this.m_param.m_target.m_length;
				single4 = UnityEngine.Random.value * 360f;
				mParam = single5;
				// Offsets past 20 grow only a tenth as fast. Example: 30 becomes 23.
				if (mParam >= 20f)
				{
					mParam = 20f + single5 / 10f;
				}
				single7 = vector3.magnitude;
				// No error inside 20 units; beyond that it scales with distance up to full at 250
				// units.
				if (single7 < 20f)
				{
					single7 = 0f;
				}
				else
				{
					single7 = single7 / 250f;
					if (single7 > 1f)
					{
						single7 = 1f;
					}
				}
				mParam = mParam * single7;
				single6 = single4 / 180f * 3.1415927f;
				this.m_ctrl_data.m_error_offset.x = Mathf.Sin(single6) * mParam;
				this.m_ctrl_data.m_error_offset.z = Mathf.Cos(single6) * mParam;
				this.m_ctrl_data.m_error_offset.y = 0f;
			}
		}
		else
		{
			this.m_ctrl_data.m_error_time = this.m_ctrl_data.m_error_time - Time.deltaTime;
		}
		if (vISIBLE)
		{
			// While the opponent is visible, a small offset (20 or less) is redrawn every frame
			// with a larger cap, so aim keeps jittering.
			if (this.m_ctrl_data.m_error_offset.magnitude <= 20f)
			{
				single4 = UnityEngine.Random.value * 50f;
				single4 = single4 + 50f;
				single5 = single4 / 100f * this.m_param.m_target.m_length;
				single4 = UnityEngine.Random.value * 360f;
				mParam = single5;
				if (mParam >= 40f)
				{
					mParam = 40f + single5 / 25f;
				}
				single7 = vector3.magnitude;
				if (single7 < 20f)
				{
					single7 = 0f;
				}
				else
				{
					single7 = single7 / 250f;
					if (single7 > 1f)
					{
						single7 = 1f;
					}
				}
				mParam = mParam * single7;
				single6 = single4 / 180f * 3.1415927f;
				this.m_ctrl_data.m_error_offset.x = Mathf.Sin(single6) * mParam;
				this.m_ctrl_data.m_error_offset.z = Mathf.Cos(single6) * mParam;
				this.m_ctrl_data.m_error_offset.y = 0f;
			}
		}
		else if (this.m_ctrl_data.m_alpha_action_error)
		{
			this.m_ctrl_data.m_error_time = 0f;
			this.m_ctrl_data.m_alpha_action_error = false;
		}
		if (this.m_ctrl_data.m_error_time > 0f)
		{
			single7 = vector31.magnitude;
			if (vISIBLE)
			{
				// Visible opponents keep almost the full offset; otherwise a big offset halves
				// each frame within 30 units, and a small one is dropped within 20.
				single7 = 0.9999f;
				this.m_ctrl_data.m_error_offset.x = this.m_ctrl_data.m_error_offset.x * single7;
				this.m_ctrl_data.m_error_offset.z = this.m_ctrl_data.m_error_offset.z * single7;
			}
			else if (this.m_ctrl_data.m_error_offset.x <= 5f && this.m_ctrl_data.m_error_offset.x >= -5f)
			{
				if (single7 <= 20f)
				{
					this.m_ctrl_data.m_error_offset.x = 0;
					this.m_ctrl_data.m_error_time = 0;
				}
			}
			else
			{
				if (single7 <= 30f)
				{
					single7 = 0.5f;
				}
				else
				{
					single7 = 0.999f;
				}
				this.m_ctrl_data.m_error_offset.x = this.m_ctrl_data.m_error_offset.x * single7;
				this.m_ctrl_data.m_error_offset.z = this.m_ctrl_data.m_error_offset.z * single7;
			}
		}
		else
		{
			this.m_ctrl_data.m_error_offset.x = 0f;
			this.m_ctrl_data.m_error_offset.z = 0f;
		}
		float mAttack = 0f;
		float single8 = 0f;
		int mAttack1 = 0;
		int mAttack2 = 0;
		int num = 0;
		mAttack = this.m_param.m_attack.m_time;
		single8 = this.m_param.m_attack.m_push;
		mAttack1 = this.m_param.m_attack.m_time_range;
		mAttack2 = this.m_param.m_attack.m_push_range;
		num = 0;
		bool flag3 = false;
		for (int i = 0; i < 2; i++)
		{
			if (this.m_ctrl_data.m_attack_time[i] > 0f)
			{
				this.m_ctrl_data.m_attack_time[i] = this.m_ctrl_data.m_attack_time[i] - Time.deltaTime;
				// num encodes which of the two regular weapons are due: 1 left, 2 right, 3 both,
				// mapped to attack flags 0, 1 and 3.
				num = num + 1 * (i + 1);
			}
			else if (mAttack != 0f)
			{
				// A zero table attack time leaves the timer at zero, so that weapon never fires at
				// this level.
				this.m_ctrl_data.m_attack_push_time[i] = single8 + UnityEngine.Random.value * mAttack2;
				this.m_ctrl_data.m_attack_time[i] = mAttack + UnityEngine.Random.value * mAttack1;
				num = num + 1 * (i + 1);
			}
		}
		if (num == 1)
		{
			this.m_ctrl_data.m_attack_flg = 0;
		}
		else if (num == 2)
		{
			this.m_ctrl_data.m_attack_flg = 1;
		}
		else if (num == 3)
		{
			this.m_ctrl_data.m_attack_flg = 3;
		}
		if (this.m_ctrl_data.m_attack_time[2] > 0f)
		{
			this.m_ctrl_data.m_attack_time[2] = this.m_ctrl_data.m_attack_time[2] - Time.deltaTime;
		}
		else if (this.m_param.m_attackA.m_time != 0f)
		{
			this.m_ctrl_data.m_attack_push_time[2] = this.m_param.m_attackA.m_push + UnityEngine.Random.value * this.m_param.m_attackA.m_push_range;
			this.m_ctrl_data.m_attack_time[2] = this.m_param.m_attackA.m_time + UnityEngine.Random.value * this.m_param.m_attackA.m_time_range;
			// The special attack may release early once its hold time falls to 3 seconds left, if
			// this unit faces the opponent (dot 0.92 or more); 0.5 is used when the hold is
			// shorter than 3.
			this.m_atack_A_ok_time = this.m_ctrl_data.m_attack_push_time[2] - 3f;
			if (this.m_atack_A_ok_time < 0f)
			{
				this.m_atack_A_ok_time = 0.5f;
			}
			flag3 = true;
		}
		if (this.m_ctrl_data.m_attack_push_time[2] != 0f)
		{
			this.m_ctrl_data.m_attack_push_time[2] = this.m_ctrl_data.m_attack_push_time[2] - Time.deltaTime;
			flag2 = false;
			if (this.m_ctrl_data.m_attack_push_time[2] <= this.m_atack_A_ok_time && single2 >= 0.92f)
			{
				flag2 = true;
			}
			// While the special is held, Attack(2) fires it; release stops only the special
			// weapon.
			if (this.m_ctrl_data.m_attack_push_time[2] <= 0f || flag2)
			{
				this.m_ctrl_data.m_attack_push_time[2] = 0f;
				flag2 = true;
				flag3 = false;
			}
			else
			{
				flag3 = true;
			}
		}
		bool flag4 = false;
		if (flag3)
		{
			this.Attack(2);
		}
		else
		{
			if (flag2)
			{
				flag4 = true;
			}
			else if (this.m_ctrl_data.m_attack_push_time[0] != 0f || this.m_ctrl_data.m_attack_push_time[1] != 0f)
			{
				this.m_ctrl_data.m_attack_push_time[0] = this.m_ctrl_data.m_attack_push_time[0] - Time.deltaTime;
				if (this.m_ctrl_data.m_attack_push_time[0] <= 0f)
				{
					this.m_ctrl_data.m_attack_push_time[0] = 0f;
				}
				this.m_ctrl_data.m_attack_push_time[1] = this.m_ctrl_data.m_attack_push_time[1] - Time.deltaTime;
				if (this.m_ctrl_data.m_attack_push_time[1] <= 0f)
				{
					this.m_ctrl_data.m_attack_push_time[1] = 0f;
				}
				this.Attack(this.m_ctrl_data.m_attack_flg);
			}
			else
			{
				flag4 = true;
			}
			if (flag4)
			{
				this.m_wepSP.StopFire();
			}
		}
		bool flag5 = false;
		if (this.m_ctrl_data.m_jump_think_time > 0f)
		{
			this.m_ctrl_data.m_jump_think_time = this.m_ctrl_data.m_jump_think_time - Time.deltaTime;
		}
		else
		{
			this.m_ctrl_data.m_jump_think_time = this.m_param.m_jump.m_time + UnityEngine.Random.value * this.m_param.m_jump.m_time_range;
			if (UnityEngine.Random.value * 100f < this.m_param.m_jump.m_action)
			{
				flag5 = true;
			}
		}
		if (flag5)
		{
			((BelvevexOTMController)this).Jump();
		}
		// Recharges when the gauge is at or under the table level and the opponent is not facing
		// it closely, starting only if no charge is running.
		if (mBP <= this.m_param.m_recover.m_gage && single3 < this.m_param.m_recover.m_inner && this.m_ctrl_data.m_charge_time == 0f)
		{
			this.m_ctrl_data.m_charge_time = this.m_param.m_recover.m_action_time + UnityEngine.Random.value * this.m_param.m_recover.m_action_time_range;
		}
		// Charging is skipped while the special attack is held, and the special cancels any
		// recovery.
		if (this.m_ctrl_data.m_charge_time != 0f && !flag3)
		{
			this.m_ctrl_data.m_charge_time = this.m_ctrl_data.m_charge_time - Time.deltaTime;
			((BelvevexOTMController)this).RecoverBP();
			if (!this.m_ctrl_data.m_charge_alway)
			{
				// A charge that is not forced ends early above 90% gauge or when the opponent
				// turns to face it (dot 0.7); a forced charge runs its full time.
				if (this.m_ctrl_data.m_charge_time <= 0f || mBP > 0.9f || single3 >= 0.7f)
				{
					this.m_ctrl_data.m_charge_time = 0f;
					((BelvevexOTMController)this).StopRecovery();
				}
			}
			else if (this.m_ctrl_data.m_charge_time <= 0f)
			{
				this.m_ctrl_data.m_charge_time = 0f;
				((BelvevexOTMController)this).StopRecovery();
			}
			((BelvevexOTMController)this).StopCurrentWep();
		}
		else if (flag3)
		{
			((BelvevexOTMController)this).StopRecovery();
		}
		if (this.m_ctrl_data.m_charge_think_time > 0f)
		{
			this.m_ctrl_data.m_charge_think_time = this.m_ctrl_data.m_charge_think_time - Time.deltaTime;
		}
		else
		{
			this.m_ctrl_data.m_charge_think_time = this.m_param.m_recover.m_time + UnityEngine.Random.value * this.m_param.m_recover.m_time_range;
			if (UnityEngine.Random.value * 100f < this.m_param.m_recover.m_action)
			{
				this.m_ctrl_data.m_charge_time = this.m_param.m_recover.m_action_time + UnityEngine.Random.value * this.m_param.m_recover.m_action_time_range;
				this.m_ctrl_data.m_charge_alway = true;
			}
			else
			{
				this.m_ctrl_data.m_charge_alway = false;
			}
		}
		if (this.m_wall_hit)
		{
			this.m_ctrl_data.m_wall_hit = this.m_ctrl_data.m_wall_hit + 1;
			this.m_ctrl_data.m_wall_time = 2.5f;
			this.m_wall_hit = false;
			// Two wall contacts within 2.5 seconds start one second of wall mode.
			if (this.m_ctrl_data.m_wall_hit == 2)
			{
				this.m_ctrl_data.m_wall_mode_time = 1f;
				this.m_ctrl_data.m_wall_hit = 0;
				this.m_ctrl_data.m_wall_time = 0f;
			}
		}
		if (this.m_ctrl_data.m_wall_time != 0f)
		{
			this.m_ctrl_data.m_wall_time = this.m_ctrl_data.m_wall_time - Time.deltaTime;
			if (this.m_ctrl_data.m_wall_time <= 0f)
			{
				this.m_ctrl_data.m_wall_hit = 0;
				this.m_ctrl_data.m_wall_time = 0f;
			}
		}
		if (this.m_ctrl_data.m_wall_mode_time != 0f)
		{
			this.m_ctrl_data.m_wall_mode_time = this.m_ctrl_data.m_wall_mode_time - Time.deltaTime;
			if (this.m_ctrl_data.m_wall_mode_time <= 0f)
			{
				this.m_ctrl_data.m_wall_mode_time = 0f;
			}
		}
	}

	protected virtual void RunAI()
	{
		eAIMode mMode = this.m_mode;
		if (mMode == eAIMode.Attack)
		{
		}
		this.m_currModeTime += Time.deltaTime;
		if (this.m_currModeTime > this.m_currModeMax)
		{
			this.SwitchToRandomMode();
		}
	}

	protected virtual void Targeting()
	{
		Vector3 mForward = base.transform.rotation * Vector3.forward;
		Vector3 vector3 = new Vector3();
		// The target is dropped when inactive, beyond sight range or outside the view cone, and
		// picked up again next frame by AcquireTarget.
		if (!this.m_target)
		{
			this.m_target = this.AcquireTarget();
		}
		else if (!this.m_target.active)
		{
			this.m_target = null;
		}
		else
		{
			float single = Vector3.SqrMagnitude(this.m_target.transform.position - base.transform.position);
			if (single > this.m_sightRange * this.m_sightRange)
			{
				this.m_target = null;
			}
			else
			{
				Vector3 position = this.m_target.transform.position - base.transform.position;
				position.Normalize();
				float single1 = Vector3.Angle(mForward, position);
				if (single1 > this.m_sightFOV)
				{
					this.m_target = null;
				}
			}
		}
		if (this.m_target)
		{
			if (this.m_wepL)
			{
				// A nonzero aim error switches weapons from tracking the object to a fixed offset
				// point.
				if (this.m_ctrl_data.m_error_offset.magnitude == 0f)
				{
					this.m_wepL.SetTarget(this.m_target);
				}
				else
				{
					this.m_wepL.SetTarget(null);
					vector3 = this.m_target.transform.position + this.m_ctrl_data.m_error_offset;
					this.m_wepL.SetVecTarget(vector3);
				}
			}
			if (this.m_wepR)
			{
				if (this.m_ctrl_data.m_error_offset.magnitude == 0f)
				{
					this.m_wepR.SetTarget(this.m_target);
				}
				else
				{
					this.m_wepR.SetTarget(null);
					vector3 = this.m_target.transform.position + this.m_ctrl_data.m_error_offset;
					this.m_wepR.SetVecTarget(vector3);
				}
			}
		}
		else
		{
			Ray ray = new Ray(base.transform.position, mForward);
			RaycastHit raycastHit = new RaycastHit();
			int num = 1 << (LayerMask.NameToLayer("Enemy") & 31 & 31);
			num = num | 1 << (LayerMask.NameToLayer("Projectile") & 31 & 31);
			num = num | 1 << (LayerMask.NameToLayer("StageWall") & 31 & 31);
			// With no target the weapons aim at whatever the forward ray hits, ignoring units,
			// projectiles and stage walls.
			num = ~num;
			if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, num))
			{
				if (this.m_wepL)
				{
					this.m_wepL.SetTarget(null);
					this.m_wepL.SetVecTarget(raycastHit.point + this.m_ctrl_data.m_error_offset);
				}
				if (this.m_wepR)
				{
					this.m_wepR.SetTarget(null);
					this.m_wepR.SetVecTarget(raycastHit.point + this.m_ctrl_data.m_error_offset);
				}
			}
		}
	}

	protected virtual GameObject AcquireTarget()
	{
		GameObject gameObject = this.m_enemy;
		if (!gameObject)
		{
			return null;
		}
		if (Vector3.Distance(gameObject.transform.position, base.transform.position) <= this.m_sightRange)
		{
			Vector3 mForward = base.transform.rotation * Vector3.forward;
			Vector3 vector3 = gameObject.transform.position - base.transform.position;
			vector3.Normalize();
			float single = Vector3.Angle(mForward, vector3);
			if (single <= this.m_sightFOV)
			{
				return gameObject;
			}
		}
		return null;
	}

	protected override void BalanceError()
	{
		base.BalanceError();
		bool flag = false;
		if (this.m_balErrorElapsed >= this.m_balErrorLimit)
		{
			if (UnityEngine.Random.value * 100f < this.m_param.m_b_error.m_success)
			{
				flag = true;
			}
			else
			{
				flag = false;
			}
			((BelvevexOTMController)this).StopBalanceError(flag);
			this.m_ctrl_data.m_balance_error_flg = false;
		}
		else
		{
			if (!this.m_ctrl_data.m_balance_error_flg)
			{
				// The recovery time limit is drawn once per balance error, on its first frame.
				this.m_balErrorLimit = this.m_param.m_b_error.m_time + UnityEngine.Random.value * this.m_param.m_b_error.m_time_range;
			}
			this.m_ctrl_data.m_balance_error_flg = true;
		}
	}

	protected virtual void RandomSearch()
	{
		
	}

	protected virtual void Attack(int flg)
	{
		// Recharging suppresses all firing, including weapons already firing.
		if (this.m_ctrl_data.m_charge_time > 0f)
		{
			if (this.m_wepL)
			{
				this.m_wepL.StopFire();
			}
			if (this.m_wepR)
			{
				this.m_wepR.StopFire();
			}
			if (this.m_wepSP)
			{
				this.m_wepSP.StopFire();
			}
			return;
		}
		if (this.m_bRecovering)
		{
			return;
		}
		if (this.m_bStunned)
		{
			return;
		}
		if (this.m_bBalanceError)
		{
			return;
		}
		if (!this.m_bAlive)
		{
			return;
		}
		this.m_enabledWepL = false;
		this.m_enabledWepR = false;
		this.m_enabledWepSP = false;
		if (this.m_wepL && flg == 0)
		{
			this.m_enabledWepL = true;
			if (this.m_wepSP)
			{
				this.m_wepSP.StopFire();
			}
			if (!this.m_wepL.m_bHoldToFire && this.m_wepL.GetState() != eWepState.Idle)
			{
				this.m_wepL.StopFire();
				this.m_enabledWepL = false;
			}
		}
		else if (this.m_wepR && flg == 1)
		{
			this.m_enabledWepR = true;
			if (this.m_wepSP)
			{
				this.m_wepSP.StopFire();
			}
			if (!this.m_wepR.m_bHoldToFire && this.m_wepR.GetState() != eWepState.Idle)
			{
				this.m_wepR.StopFire();
				this.m_enabledWepR = false;
			}
		}
		else if (this.m_wepSP && flg == 2)
		{
			// The special weapon fires only on the ground.
			if (!this.m_grounded)
			{
				return;
			}
			this.m_enabledWepSP = true;
			if (this.m_wepL)
			{
				this.m_wepL.StopFire();
			}
			if (this.m_wepR)
			{
				this.m_wepR.StopFire();
			}
		}
		else if (flg == 3)
		{
			this.m_enabledWepL = true;
			this.m_enabledWepR = true;
			if (!this.m_wepL.m_bHoldToFire)
			{
				this.m_wepL.StopFire();
			}
			if (!this.m_wepR.m_bHoldToFire)
			{
				this.m_wepR.StopFire();
			}
			if (!this.m_wepL.m_bHoldToFire && this.m_wepL.GetState() != eWepState.Idle)
			{
				this.m_wepL.StopFire();
				this.m_enabledWepL = false;
			}
			if (!this.m_wepR.m_bHoldToFire && this.m_wepR.GetState() != eWepState.Idle)
			{
				this.m_wepR.StopFire();
				this.m_enabledWepR = false;
			}
		}
		((BelvevexOTMController)this).FireEnabledWeps();
	}

	protected virtual void SwitchToRandomMode()
	{
		// Random.Range with int arguments excludes the upper bound, so only modes 0 and 1 are
		// picked.
		int num = Mathf.FloorToInt((float)UnityEngine.Random.Range(0, 2));
		this.m_mode = (eAIMode)num;
		this.m_currModeMax = this.m_modeTimeMax;
		this.m_currModeTime = 0f;
	}

	/// <summary>
	/// Every table is indexed by the level value, so each table needs an entry for every level
	/// used.
	/// </summary>
	public virtual void SetAI(eAILevel no)
	{
		this.m_ai_no = no;
		this.m_param.m_position = SdtAIPos.sAIpos[(int)no];
		this.m_param.m_avoid = SdtAIPos.sAIavoid[(int)no];
		this.m_param.m_attack = SdtAIPos.sAIattack[(int)no];
		this.m_param.m_attackA = SdtAIPos.sAIattackA[(int)no];
		this.m_param.m_attackD = SdtAIPos.sAIattackD[(int)no];
		this.m_param.m_target = SdtAIPos.sAIerror[(int)no];
		this.m_param.m_recover = SdtAIPos.sAIrecover[(int)no];
		this.m_param.m_jump = SdtAIPos.sAIjump[(int)no];
		this.m_param.m_b_error = SdtAIPos.sAIberror[(int)no];
	}

	public virtual void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.layer == LayerMask.NameToLayer("StageWall"))
		{
			this.m_wall_hit = true;
		}
	}

	public virtual void OnCollisionExit(Collision col)
	{
		if (col.gameObject.layer == LayerMask.NameToLayer("StageWall"))
		{
			this.m_wall_hit = false;
		}
	}

	public override void TakeHPDamage(float dam)
	{
		base.TakeHPDamage(dam);
		BelvevexGame.GetHPGaugeManager().Play(this.m_HP / this.m_maxHP, this.m_enemy_no);
	}

	public override void Main()
	{
		
	}
}
