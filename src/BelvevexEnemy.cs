/*
 * Drives a computer-controlled opponent that fights the player object. Each frame Run skips dead,
 * off-balance or stunned units, updates aiming, and picks one of four AI table slots from
 * remaining game time, own HP or a periodic random toggle. On a change, SetAI copies that level's
 * tuning groups into m_param. AIMove turns m_param into movement, turning, aim error, timed weapon
 * presses, a held special weapon, jumps and BP recovery, all through countdown timers in
 * m_ctrl_data. Targeting reads the aim error offset that AIMove writes, and collision callbacks
 * set m_wall_hit for AIMove to consume.
 */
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

	/// <summary>
	/// Index of this opponent's slot, used to read its match type from the game info and to address
	/// its HP gauge.
	/// </summary>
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

	/// <summary>
	/// The player object, which is the only opponent this AI moves toward, aims at and reacts to.
	/// </summary>
	private GameObject m_enemy;

	private BelvevexOTMController m_enemy_otm;

	/// <summary>
	/// Tuning groups copied from the SdtAIPos tables by SetAI; every timer and percentage roll in
	/// AIMove reads from here.
	/// </summary>
	private SdtAIThinkParam m_param;

	private SdtAIThink m_think;

	/// <summary>
	/// Per-unit countdown timers and flags shared by AIMove, Targeting, Attack and BalanceError;
	/// most count down by Time.deltaTime and treat zero as idle.
	/// </summary>
	private SdtAICtrlData m_ctrl_data;

	protected eAILevel m_ai_no;

	protected BelvevexGameInfo m_gameInfo;

	/// <summary>
	/// Row into the match type's m_ai_type list: 0 and 1 alternate at random, 2 is forced by low
	/// game time and 3 by low HP.
	/// </summary>
	protected int m_ai_tbl_no;

	protected float m_ai_change_timer;

	/// <summary>
	/// Sidestep timer and side for the escape move in AIMove; the side is held for 2.5 seconds of
	/// qualifying frames.
	/// </summary>
	protected float m_esc_timer;

	protected float m_esc_vec;

	protected int m_match_type;

	/// <summary>
	/// Remaining special-press time at or below which the held special may be released early.
	/// </summary>
	protected float m_atack_A_ok_time;

	public BelvevexEnemy()
	{
		this.m_modeTimeMin = 10f;
		this.m_modeTimeMax = 10f;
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
		// The match type chosen for this slot selects the SdtAIPos.sAItype row used here and in
		// Run.
		this.m_match_type = (int)this.m_gameInfo.m_matchTypes[this.m_enemy_no];
		this.m_ai_tbl_no = 0;
		// SetAI must run before the timers below, because they are seeded from m_param.
		this.SetAI(SdtAIPos.sAItype[this.m_match_type].m_ai_type[this.m_ai_tbl_no]);
		// Three timer slots: 0 drives the left weapon, 1 the right weapon and 2 the special
		// weapon.
		this.m_ctrl_data.m_attack_time = new float[3];
		this.m_ctrl_data.m_attack_push_time = new float[3];
		this.m_ctrl_data.m_attack_keep_time = new float[3];
		// Each timer starts at its base time plus a random share of its range, so repeated actions
		// do not line up frame for frame.
		this.m_ctrl_data.m_jump_think_time = this.m_param.m_jump.m_time + UnityEngine.Random.value * this.m_param.m_jump.m_time_range;
		this.m_ctrl_data.m_charge_think_time = this.m_param.m_recover.m_time + UnityEngine.Random.value * this.m_param.m_recover.m_time_range;
		this.m_ctrl_data.m_attack_time[0] = this.m_param.m_attack.m_time + UnityEngine.Random.value * this.m_param.m_attack.m_time_range;
		this.m_ctrl_data.m_attack_time[1] = this.m_param.m_attack.m_time + UnityEngine.Random.value * this.m_param.m_attack.m_time_range;
		this.m_ctrl_data.m_attack_time[2] = this.m_param.m_attackA.m_time + UnityEngine.Random.value * this.m_param.m_attackA.m_time_range;
		this.m_ai_tbl_no = 0;
		this.m_ai_change_timer = 0f;
		// Each colour component gets the match type.
		dtColorChange otmColor = (dtColorChange)this.m_OTM.GetComponent(typeof(dtColorChange));
		otmColor.m_match_type = this.m_match_type;
		dtColorChange wepLColor = (dtColorChange)this.m_wepL.GetComponent(typeof(dtColorChange));
		wepLColor.m_match_type = this.m_match_type;
		dtColorChange wepRColor = (dtColorChange)this.m_wepR.GetComponent(typeof(dtColorChange));
		wepRColor.m_match_type = this.m_match_type;
	}

	public virtual void Update()
	{
		
	}

	public override void Run()
	{
		// Kept so SetAI runs only when the slot actually changes this frame.
		int prevAITblNo = this.m_ai_tbl_no;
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
		// Targeting runs before movement, so weapons aim with last frame's error offset.
		this.Targeting();
		this.m_ai_change_timer += Time.deltaTime;
		// Checks are in priority order: the game-time limit wins over the HP limit, which wins
		// over the periodic random toggle.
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
			// Roll in 0 to 100; with m_ai_change_par at 30, about 30 percent of elapsed intervals
			// swap between slots 0 and 1.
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
		if (prevAITblNo != this.m_ai_tbl_no)
		{
			this.SetAI(SdtAIPos.sAItype[this.m_match_type].m_ai_type[this.m_ai_tbl_no]);
		}
		// In VS_COM mode NETMATCH parameters are applied every frame after the table-driven
		// choice, so they replace it while m_ai_tbl_no keeps changing.
		if (this.m_gameInfo.m_gameMode == eGameMode.VS_COM)
		{
			this.SetAI(eAILevel.NETMATCH);
		}
	}

	public virtual void AIMove()
	{
		float desiredDist;
		desiredDist = this.m_param.m_position.m_distance;
		Vector3 goalPos = new Vector3();
		Vector3 toGoal = new Vector3();
		Vector3 toEnemy = new Vector3();
		float goalDist = 0f;
		float distBand = this.m_param.m_position.m_range;
		Vector3 avoidVec = new Vector3();
		Vector3 goalDir = new Vector3();
		Vector3 moveInput = new Vector3();
		bool bDodge = false;
		bool bEnemyFiring = false;
		bool bReleaseSpecial = false;
		// Fraction of maximum BP, later compared with the recovery gauge threshold and 0.9.
		float bpRate = this.m_BP / this.m_OTM.m_maxBP;
		goalPos = this.m_enemy.transform.position;
		toEnemy = goalPos - base.transform.position;
		// In wall mode the goal becomes 1.1 times this unit's own position, so toGoal is a tenth
		// of its position vector instead of the line to the player.
		if (this.m_ctrl_data.m_wall_mode_time != 0)
		{
			goalPos = base.transform.position * 1.1f;
		}
		toGoal = goalPos - base.transform.position;
		goalDist = toGoal.magnitude;
		goalDir = toGoal.normalized;
		bool bEnemyVisible = this.m_enemy_otm.GetVisible();
		// When the hold time expires, a new distance type and a new dodge on/off roll are chosen;
		// with m_avoid at 40, dodging is enabled about 40 percent of the time.
		if (this.m_ctrl_data.m_distance_keep_time <= 0)
		{
			this.m_ctrl_data.m_distance_keep_time = this.m_param.m_position.m_time + 1f;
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
		// Recomputed every frame from the stored type: base distance 10, range 5 and type 2 give
		// (2+1)*5+10 = 25.
		desiredDist = (float)((this.m_think.m_distance_type + 1) * this.m_param.m_position.m_distance_range) + desiredDist;
		if (this.m_enemy)
		{
			bEnemyFiring = ((BelvevexOTMController)this.m_enemy.GetComponent(typeof(BelvevexOTMController))).IsFiring();
		}
		// While the player fires, a lateral avoid vector of plus or minus the avoid distance is
		// picked at random; bDodge stays false if dodging was rolled off.
		if (bEnemyFiring)
		{
			if (UnityEngine.Random.value < 0.5f)
			{
				avoidVec.x = -this.m_param.m_avoid.m_distance;
			}
			else
			{
				avoidVec.x = this.m_param.m_avoid.m_distance;
			}
			if (!this.m_think.m_avoid_off)
			{
				bDodge = true;
			}
		}
		Vector3 approach = new Vector3();
		Vector3 dodge = new Vector3();
		if (desiredDist != 0f)
		{
			// Outside the band around desiredDist, the unit heads for the point desiredDist short
			// of the goal, scaled so an offset of desiredDist gives input 1. Goal 40 away, desired
			// 25, band 5: 40 is at least 30, so the offset is 15 toward the goal and the input is
			// 0.6. At 15 away the offset points away with input 0.4. Here the avoid component
			// applies even when dodging was rolled off.
			if (goalDist <= desiredDist - distBand || goalDist >= desiredDist + distBand)
			{
				approach = toGoal.normalized * -desiredDist;
				approach = goalPos + approach;
				approach = approach - base.transform.position;
				moveInput.x = approach.x / desiredDist;
				moveInput.z = approach.z / desiredDist;
				dodge.x = avoidVec.x / this.m_param.m_avoid.m_distance;
				dodge.z = avoidVec.z / this.m_param.m_avoid.m_distance;
			}
			else if (bDodge)
			{
				approach.x = avoidVec.x / this.m_param.m_avoid.m_distance;
				approach.z = avoidVec.z / this.m_param.m_avoid.m_distance;
				dodge.x = approach.x;
				dodge.z = approach.z;
			}
		}
		// 1 when this unit faces the player head-on.
		float facingDot = Vector3.Dot(toEnemy.normalized, base.transform.forward);
		float enemyFacingDot = 1f;
		Vector3 enemyForward = new Vector3();
		if (this.m_enemy)
		{
			enemyForward = this.m_enemy.transform.forward;
		}
		enemyFacingDot = Vector3.Dot(toEnemy.normalized, enemyForward);
		// Negated so the value is 1 when the player faces straight at this unit.
		enemyFacingDot = -enemyFacingDot;
		Quaternion toLocal = new Quaternion();
		// Rotation by minus own yaw converts world-space input to local space; the dodge and
		// escape terms are added after this, directly on local axes.
		toLocal.eulerAngles = new Vector3(toLocal.eulerAngles.x, -base.transform.localEulerAngles.y, toLocal.eulerAngles.z);
		moveInput = toLocal * moveInput;
		// The escape sidestep needs no dodge this frame, a passing avoid roll and the player
		// facing within about 35 degrees (cosine 0.82). The timer only counts down on qualifying
		// frames.
		if (dodge.x == 0f && UnityEngine.Random.value * 100f <= this.m_param.m_avoid.m_avoid && enemyFacingDot > 0.82f)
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
			moveInput.x = moveInput.x + this.m_esc_vec;
		}
		moveInput.x = moveInput.x + dodge.x;
		moveInput.z = moveInput.z + dodge.z;
		// Each axis is clamped to the range -1 to 1 before being passed as forward and sideways
		// input.
		if (moveInput.x > 1f)
		{
			moveInput.x = 1f;
		}
		if (moveInput.x < -1f)
		{
			moveInput.x = -1f;
		}
		if (moveInput.z > 1f)
		{
			moveInput.z = 1f;
		}
		if (moveInput.z < -1f)
		{
			moveInput.z = -1f;
		}
		this.MoveHor(moveInput.z, moveInput.x);
		// Turn rate is the angle to the player over 90, so 90 degrees or more turns at full rate.
		// It is negative when the player lies on the local left: 45 degrees left gives -0.5.
		float turn = Vector3.Angle(toEnemy, base.transform.forward);
		turn = turn / 90f;
		Vector3 localEnemy = toLocal * (this.m_enemy.transform.position - base.transform.position);
		if (localEnemy.x < 0f)
		{
			turn = -turn;
		}
		if (turn > 1f)
		{
			turn = 1f;
		}
		else if (turn < -1f)
		{
			turn = -1f;
		}
		this.RotateY(turn);
		float rand = 0f;
		float errorLen = 0f;
		float angleRad = 0f;
		float errorDist = 0f;
		float distScale = 0f;
		// When the error timer expires, a new aim offset is drawn: a hit roll under m_hit percent
		// gives none. Otherwise its length is 50 to 100 percent of m_length, compressed above 20
		// to 20 + length/10, then scaled by distance from 0 under 20 units to full at 250. For
		// example, length 30 becomes 23, and at 125 units it becomes 11.5 on a random horizontal
		// heading.
		if (this.m_ctrl_data.m_error_time <= 0f)
		{
			this.m_ctrl_data.m_error_time = this.m_param.m_target.m_time + UnityEngine.Random.value * this.m_param.m_target.m_range;
			rand = UnityEngine.Random.value * 100f;
			if (rand < this.m_param.m_target.m_hit)
			{
				this.m_ctrl_data.m_error_offset = Vector3.zero;
			}
			else
			{
				rand = UnityEngine.Random.value * 50f;
				rand = rand + 50f;
				errorLen = rand / 100f * this.m_param.m_target.m_length;
				rand = UnityEngine.Random.value * 360f;
				errorDist = errorLen;
				if (errorDist >= 20f)
				{
					errorDist = 20f + errorLen / 10f;
				}
				distScale = toGoal.magnitude;
				if (distScale < 20f)
				{
					distScale = 0f;
				}
				else
				{
					distScale = distScale / 250f;
					if (distScale > 1f)
					{
						distScale = 1f;
					}
				}
				errorDist = errorDist * distScale;
				angleRad = rand / 180f * 3.1415927f;
				this.m_ctrl_data.m_error_offset.x = Mathf.Sin(angleRad) * errorDist;
				this.m_ctrl_data.m_error_offset.z = Mathf.Cos(angleRad) * errorDist;
				this.m_ctrl_data.m_error_offset.y = 0f;
			}
		}
		else
		{
			this.m_ctrl_data.m_error_time = this.m_ctrl_data.m_error_time - Time.deltaTime;
		}
		// While the player reports visible and the offset is within 20, a fresh offset is drawn
		// every frame, with a looser cap of 40 + length/25.
		if (bEnemyVisible)
		{
			if (this.m_ctrl_data.m_error_offset.magnitude <= 20f)
			{
				rand = UnityEngine.Random.value * 50f;
				rand = rand + 50f;
				errorLen = rand / 100f * this.m_param.m_target.m_length;
				rand = UnityEngine.Random.value * 360f;
				errorDist = errorLen;
				if (errorDist >= 40f)
				{
					errorDist = 40f + errorLen / 25f;
				}
				distScale = toGoal.magnitude;
				if (distScale < 20f)
				{
					distScale = 0f;
				}
				else
				{
					distScale = distScale / 250f;
					if (distScale > 1f)
					{
						distScale = 1f;
					}
				}
				errorDist = errorDist * distScale;
				angleRad = rand / 180f * 3.1415927f;
				this.m_ctrl_data.m_error_offset.x = Mathf.Sin(angleRad) * errorDist;
				this.m_ctrl_data.m_error_offset.z = Mathf.Cos(angleRad) * errorDist;
				this.m_ctrl_data.m_error_offset.y = 0f;
			}
		}
		else if (this.m_ctrl_data.m_alpha_action_error)
		{
			this.m_ctrl_data.m_error_time = 0f;
			this.m_ctrl_data.m_alpha_action_error = false;
		}
		// While the error timer runs, the offset shrinks: by 0.9999 per frame when visible, by
		// half within 30 units or 0.999 per frame beyond that when hidden. A hidden offset within
		// 5 on x is dropped once within 20 units. After expiry it is zeroed so Targeting locks on
		// directly.
		if (this.m_ctrl_data.m_error_time > 0f)
		{
			distScale = toEnemy.magnitude;
			if (bEnemyVisible)
			{
				distScale = 0.9999f;
				this.m_ctrl_data.m_error_offset.x = this.m_ctrl_data.m_error_offset.x * distScale;
				this.m_ctrl_data.m_error_offset.z = this.m_ctrl_data.m_error_offset.z * distScale;
			}
			else if (this.m_ctrl_data.m_error_offset.x <= 5f && this.m_ctrl_data.m_error_offset.x >= -5f)
			{
				if (distScale <= 20f)
				{
					this.m_ctrl_data.m_error_offset.x = 0;
					this.m_ctrl_data.m_error_time = 0;
				}
			}
			else
			{
				if (distScale <= 30f)
				{
					distScale = 0.5f;
				}
				else
				{
					distScale = 0.999f;
				}
				this.m_ctrl_data.m_error_offset.x = this.m_ctrl_data.m_error_offset.x * distScale;
				this.m_ctrl_data.m_error_offset.z = this.m_ctrl_data.m_error_offset.z * distScale;
			}
		}
		else
		{
			this.m_ctrl_data.m_error_offset.x = 0f;
			this.m_ctrl_data.m_error_offset.z = 0f;
		}
		float attackTime = 0f;
		float attackPush = 0f;
		int attackTimeRange = 0;
		int attackPushRange = 0;
		int dueWeps = 0;
		attackTime = this.m_param.m_attack.m_time;
		attackPush = this.m_param.m_attack.m_push;
		attackTimeRange = this.m_param.m_attack.m_time_range;
		attackPushRange = this.m_param.m_attack.m_push_range;
		dueWeps = 0;
		bool bHoldSpecial = false;
		// Both branches count the weapon as due, so a weapon is left out only when its timer has
		// run out and no attack time is configured. The expired branch also restarts its press
		// duration and cycle.
		for (int i = 0; i < 2; i++)
		{
			if (this.m_ctrl_data.m_attack_time[i] > 0f)
			{
				this.m_ctrl_data.m_attack_time[i] = this.m_ctrl_data.m_attack_time[i] - Time.deltaTime;
				// dueWeps encodes which of the two regular weapons are due: 1 left, 2 right, 3 both,
				// mapped to attack flags 0, 1 and 3.
				dueWeps = dueWeps + 1 * (i + 1);
			}
			else if (attackTime != 0f)
			{
				this.m_ctrl_data.m_attack_push_time[i] = attackPush + UnityEngine.Random.value * attackPushRange;
				this.m_ctrl_data.m_attack_time[i] = attackTime + UnityEngine.Random.value * attackTimeRange;
				dueWeps = dueWeps + 1 * (i + 1);
			}
		}
		// If no weapon is due, m_attack_flg keeps its previous value.
		if (dueWeps == 1)
		{
			this.m_ctrl_data.m_attack_flg = 0;
		}
		else if (dueWeps == 2)
		{
			this.m_ctrl_data.m_attack_flg = 1;
		}
		else if (dueWeps == 3)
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
			// The special may be released once at least 3 seconds of its press have passed. A
			// press of 5 gives 2, while a press under 3 gives 0.5, holding it until half a second
			// remains.
			this.m_atack_A_ok_time = this.m_ctrl_data.m_attack_push_time[2] - 3f;
			if (this.m_atack_A_ok_time < 0f)
			{
				this.m_atack_A_ok_time = 0.5f;
			}
			bHoldSpecial = true;
		}
		// During a special press the weapon is held until the early-release point is reached while
		// facing within about 23 degrees (cosine 0.92), or the press time runs out.
		if (this.m_ctrl_data.m_attack_push_time[2] != 0f)
		{
			this.m_ctrl_data.m_attack_push_time[2] = this.m_ctrl_data.m_attack_push_time[2] - Time.deltaTime;
			bReleaseSpecial = false;
			if (this.m_ctrl_data.m_attack_push_time[2] <= this.m_atack_A_ok_time && facingDot >= 0.92f)
			{
				bReleaseSpecial = true;
			}
			if (this.m_ctrl_data.m_attack_push_time[2] <= 0f || bReleaseSpecial)
			{
				this.m_ctrl_data.m_attack_push_time[2] = 0f;
				bReleaseSpecial = true;
				bHoldSpecial = false;
			}
			else
			{
				bHoldSpecial = true;
			}
		}
		// Holding the special fires it through Attack(2). A release, or no press left on any
		// weapon, stops the special. Otherwise the regular press timers count down to zero while
		// Attack fires the chosen flag.
		bool bStopSpecial = false;
		if (bHoldSpecial)
		{
			this.Attack(2);
		}
		else
		{
			if (bReleaseSpecial)
			{
				bStopSpecial = true;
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
				bStopSpecial = true;
			}
			if (bStopSpecial)
			{
				this.m_wepSP.StopFire();
			}
		}
		bool bJump = false;
		// Every think interval a roll under m_jump.m_action percent triggers one jump.
		if (this.m_ctrl_data.m_jump_think_time > 0f)
		{
			this.m_ctrl_data.m_jump_think_time = this.m_ctrl_data.m_jump_think_time - Time.deltaTime;
		}
		else
		{
			this.m_ctrl_data.m_jump_think_time = this.m_param.m_jump.m_time + UnityEngine.Random.value * this.m_param.m_jump.m_time_range;
			if (UnityEngine.Random.value * 100f < this.m_param.m_jump.m_action)
			{
				bJump = true;
			}
		}
		if (bJump)
		{
			this.Jump();
		}
		// Recovery starts when BP is at or below the gauge fraction, the player is not facing this
		// unit closely enough to pass m_inner, and no charge is running.
		if (bpRate <= this.m_param.m_recover.m_gage && enemyFacingDot < this.m_param.m_recover.m_inner && this.m_ctrl_data.m_charge_time == 0f)
		{
			this.m_ctrl_data.m_charge_time = this.m_param.m_recover.m_action_time + UnityEngine.Random.value * this.m_param.m_recover.m_action_time_range;
		}
		// While charging, RecoverBP runs and the regular weapons stop, unless the special is held.
		// A normal charge also ends once BP passes 90 percent or the player faces within about 46
		// degrees (cosine 0.7); a forced charge ends only when its timer runs out.
		if (this.m_ctrl_data.m_charge_time != 0f && !bHoldSpecial)
		{
			this.m_ctrl_data.m_charge_time = this.m_ctrl_data.m_charge_time - Time.deltaTime;
			this.RecoverBP();
			if (!this.m_ctrl_data.m_charge_alway)
			{
				if (this.m_ctrl_data.m_charge_time <= 0f || bpRate > 0.9f || enemyFacingDot >= 0.7f)
				{
					this.m_ctrl_data.m_charge_time = 0f;
					this.StopRecovery();
				}
			}
			else if (this.m_ctrl_data.m_charge_time <= 0f)
			{
				this.m_ctrl_data.m_charge_time = 0f;
				this.StopRecovery();
			}
			this.StopCurrentWep();
		}
		else if (bHoldSpecial)
		{
			this.StopRecovery();
		}
		// Each recovery think interval rolls m_recover.m_action percent to force a charge that
		// ignores the early-stop checks.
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
		// Each flagged wall contact counts once and opens a 2.5-second window. A second hit inside
		// it switches the goal to wall mode for one second; if the window lapses, the count
		// resets.
		if (this.m_wall_hit)
		{
			this.m_ctrl_data.m_wall_hit = this.m_ctrl_data.m_wall_hit + 1;
			this.m_ctrl_data.m_wall_time = 2.5f;
			this.m_wall_hit = false;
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
		// Mode time accumulates, and a new random mode is picked once it exceeds m_currModeMax.
		eAIMode mode = this.m_mode;
		if (mode == eAIMode.Attack)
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
		// A target is kept only while active, within m_sightRange and within m_sightFOV degrees of
		// forward; a dropped target is reacquired on a later frame. The squared distance
		// comparison avoids a square root.
		Vector3 forward = base.transform.rotation * Vector3.forward;
		Vector3 aimPoint = new Vector3();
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
			float sqrDist = Vector3.SqrMagnitude(this.m_target.transform.position - base.transform.position);
			if (sqrDist > this.m_sightRange * this.m_sightRange)
			{
				this.m_target = null;
			}
			else
			{
				Vector3 toTarget = this.m_target.transform.position - base.transform.position;
				toTarget.Normalize();
				float angle = Vector3.Angle(forward, toTarget);
				if (angle > this.m_sightFOV)
				{
					this.m_target = null;
				}
			}
		}
		if (this.m_target)
		{
			if (this.m_wepL)
			{
				// With no aim error, the weapon locks onto the target object. Otherwise it aims at
				// a fixed point offset from it, so shots land off target by the error from AIMove.
				if (this.m_ctrl_data.m_error_offset.magnitude == 0f)
				{
					this.m_wepL.SetTarget(this.m_target);
				}
				else
				{
					this.m_wepL.SetTarget(null);
					aimPoint = this.m_target.transform.position + this.m_ctrl_data.m_error_offset;
					this.m_wepL.SetVecTarget(aimPoint);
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
					aimPoint = this.m_target.transform.position + this.m_ctrl_data.m_error_offset;
					this.m_wepR.SetVecTarget(aimPoint);
				}
			}
		}
		else
		{
			// With no target, the weapons aim at whatever the forward ray hits, ignoring the
			// Enemy, Projectile and StageWall layers. If the ray hits nothing, the previous aim is
			// left unchanged.
			Ray ray = new Ray(base.transform.position, forward);
			RaycastHit raycastHit = new RaycastHit();
			// The & 31 keeps each shift within the 32 bits of the mask.
			int layerMask = 1 << (LayerMask.NameToLayer("Enemy") & 31);
			layerMask = layerMask | 1 << (LayerMask.NameToLayer("Projectile") & 31);
			layerMask = layerMask | 1 << (LayerMask.NameToLayer("StageWall") & 31);
			layerMask = ~layerMask;
			if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, layerMask))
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
		// Vector3.Angle is between 0 and 180, so m_sightFOV acts as a half-angle on either side of
		// forward.
		GameObject enemy = this.m_enemy;
		if (!enemy)
		{
			return null;
		}
		if (Vector3.Distance(enemy.transform.position, base.transform.position) <= this.m_sightRange)
		{
			Vector3 forward = base.transform.rotation * Vector3.forward;
			Vector3 toTarget = enemy.transform.position - base.transform.position;
			toTarget.Normalize();
			float angle = Vector3.Angle(forward, toTarget);
			if (angle <= this.m_sightFOV)
			{
				return enemy;
			}
		}
		return null;
	}

	protected override void BalanceError()
	{
		base.BalanceError();
		bool recovery = false;
		// Once the elapsed time reaches the limit, recovery succeeds on a roll under m_success
		// percent. The flag is cleared so the next balance error gets a new random limit.
		if (this.m_balErrorElapsed >= this.m_balErrorLimit)
		{
			if (UnityEngine.Random.value * 100f < this.m_param.m_b_error.m_success)
			{
				recovery = true;
			}
			else
			{
				recovery = false;
			}
			this.StopBalanceError(recovery);
			this.m_ctrl_data.m_balance_error_flg = false;
		}
		else
		{
			// The limit is rolled only on the first frame of a balance error; the flag stops it
			// from being re-rolled every frame.
			if (!this.m_ctrl_data.m_balance_error_flg)
			{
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
		// An active charge stops every weapon and fires nothing. Recovering, stunned, off-balance
		// or dead units return without touching the weapons.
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
		// Flags: 0 fires left only, 1 right only, 2 the special only, and 3 both regular weapons.
		// A weapon that is not hold-to-fire and not idle is stopped and left disabled, so it fires
		// again only from idle.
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
			// The special fires only on the ground; when airborne, the method returns before
			// FireEnabledWeps with every weapon flag cleared.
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
		this.FireEnabledWeps();
	}

	protected virtual void SwitchToRandomMode()
	{
		// The integer overload of Random.Range excludes its maximum, so the mode is 0 or 1.
		int mode = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
		this.m_mode = (eAIMode)mode;
		this.m_currModeMax = this.m_modeTimeMax;
		this.m_currModeTime = 0f;
	}

	public virtual void SetAI(eAILevel no)
	{
		// The level value doubles as the row index into every SdtAIPos parameter table, and all
		// nine groups are replaced together.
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
		// Only StageWall contacts set the flag, which AIMove consumes and clears.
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
		// The gauge for this slot is updated with the HP fraction after the base class has applied
		// the damage.
		BelvevexGame.GetHPGaugeManager().Play(this.m_HP / this.m_maxHP, this.m_enemy_no);
	}

	public override void Main()
	{
		
	}
}
