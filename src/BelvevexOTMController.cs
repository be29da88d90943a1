/*
 * Runs a combat unit made of a body (m_OTM) with left, right and spirit weapons, tracking health
 * (HP), balance (BP) and a set of status flags: stunned, balance error, knockback, immobile,
 * searching, recovering and dead. Init or SetOTM copies stats from the body into this controller,
 * and SetWeaponL and SetWeaponR attach weapons to the body's arms. Run is called each frame: it
 * passes the buffered movement command to the body and advances every timed state. Movement,
 * rotation, jump and fire overrides refuse to act while a blocking flag is set, so these flags
 * gate all input. BP is spent by jumps, searches and spirit charge, and BP damage down to zero can
 * start a balance error that ends in a full refill or a stun. HP damage to zero calls Kill, which
 * starts the death timer read by IsDeathOver.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BelvevexOTMController : BelvevexMovable
{
    // * EXTERNAL OBJECTS * //
    public float m_HP;							// QUANTIFIED HEALTH POINTS OF MOVABLE
    public float m_BP;							// QUANTIFIED BALANCE POINTS OF MOVABLE
    
    public GameObject m_LeftWeapon;				// LEFT WEAPON OBJECT (CLASS BelvevexWepBase)
    public GameObject m_RightWeapon;			// RIGHT WEAPON OBJECT (CLASS BelvevexWepBase)
    public BelvevexOtmBase m_OTM;				//[BelvevexOtmBase]
    public GameObject m_recoveryEffect;		// BALANCE POINT RECOVERY VISUAL EFFECT PREFAB
    public GameObject m_errorEffect;			// BALANCE ERROR VISUAL EFFECT PREFAB
    public GameObject m_stunEffect;			// STUN VISUAL EFFECT PREFAB
    public GameObject m_landingEffect;		// LANDING EFFECT PREFAB
    /// <summary>
    /// Copied from the body's m_maxHP in RetrieveOTMStats and scaled by SetHPHandicap.
    /// GetHPPercentage divides by it.
    /// </summary>
    protected float m_maxHP;					// MAXIMUM HP CAP OF MOVABLE
    /// <summary>
    /// Only x (side) and z (forward) are used. Run forwards them to the body and clears them each
    /// frame, so movement needs a MoveHor call every frame.
    /// </summary>
    protected Vector3 m_vecMovCommand = new Vector3();		// STORES ADDITIVE MOVEMENT INPUT
    protected eArm m_currWepArm;				// CURRENT ACTIVE WEAPON ARM
    protected bool m_enabledWepL;				// IS TRUE IF LEFT WEAPON CAN BE FIRED
    protected bool m_enabledWepR;				// IS TRUE IF RIGHT WEAPON CAN BE FIRED
    protected bool m_enabledWepSP;				// IS TRUE IF SPIRIT GUN CAN BE FIRED
    protected float m_chargeTime;				// HOW MUCH CHARGE TIME PASSED SINCE CHARGE START
    protected bool m_bInvulnerable;				// TRUE IF MOVABLE HP CANT BE DEPLETED BY DAMAGE
    protected bool m_bZombie;					// TRUE IF MOVABLE CANT DIE (CHECK TakeHPDamage for internal behavior)
    protected bool m_bCharging;					// TRUE IF MOVABLE IS CHARGING SPIRIT GUN
    protected bool m_bChargeSounded;			// TRUE IF MOVABLE'S SPIRIT CHARGE SOUND EFFECT HAS ALREADY BEEN PLAYED
    protected bool m_bFiring;					// TRUE IF MOVABLE IS IN A STATE OF FIRING, INDEPENDENT OF WEAPON'S FIRING STATUS
    protected bool m_bFreezeRot;				// TRUE IF MOVABLE CANT ROTATE (Y ONLY)
    protected bool m_bKnockbackImmune;			// TRUE IF MOVABLE WILL NOT GET KNOCKED BACK
    protected bool m_bSearching;				// TRUE IF MOVABLE IS IN A STATE OF AUTOMATIC TURNING TOWARD TARGET
    protected GameObject m_searchObj;			// OBJECT SEARCHED BY MOVABLE
    protected bool m_bRecovering;				// TRUE IF MOVABLE IS CURRENTLY IN A STATE OF RECOVERING BP
    /// <summary>
    /// Grows by Time.deltaTime with each RecoverBP call, up to m_maxBPRecoveryFactor, and is
    /// squared in the recovery rate. StopRecovery resets it to zero.
    /// </summary>
    protected float m_bpRecoveryFactor;			// FACTOR BY WHICH CURRENT BP RECOVERY RATE IS INCREMENTED
    protected float m_maxBPRecoveryFactor = 5f;	// MAX VALUE THAT m_bpRecoveryFactor CAN REACH
    protected bool m_bKnockback;				// TRUE IF MOVABLE IS IN A STATE OF BEING KNOCKED BACK
    protected float m_knockbackFactor;			// ANGULAR ACCELERATION APPLIED WHEN MOVABLE IS KNOCKED BACK
    protected float m_knockbackTimeLeft;		// TIME REMAINING IN KNOCKBACK
    protected bool m_bBalanceError;				// TRUE IF MOVABLE IS IN A STATE OF BALANCE ERROR
    protected bool m_bBalanceErrorImmune;		// TRUE IF MOVABLE IS IMMUNE TO BALANCE ERROR
    protected float m_balErrorElapsed;			// TIME ELAPSED IN BALANCE ERROR
    protected float m_balErrorLimit = 6f;		// MAX TIME THAT BALANCE ERROR CAN PERSIST; OTHERWISE, MOVABLE WILL END BALANCE ERROR
    protected float m_baseJumpHeight;			// BASE VERTICAL HEIGHT USED IN QUANTIFICATION OF JUMP MOTION
    protected bool m_bStunned;					// TRUE IF MOVABLE IS IN A STATE OF HAVING BP DEPLETED
    /// <summary>
    /// Counts up from zero in Run. It is compared with m_startupTime to restart the body and with
    /// m_stunTime to end the stun.
    /// </summary>
    protected float m_stunTimer;				// TIMER FOR BP DEPLETION
    protected float m_stunTime;					// DURATION TO WAIT UNTIL BP RECOVERY CONTINUES
    protected float m_stunMaxTime = 5f;			// MAX VALUE THAT m_stunTime CAN REACH
    protected bool m_bImmobile;					// TRUE IF MOVABLE IS IN A STATE OF BEING STUNNED
    protected float m_currImmobileTime;			// HOW LONG MOVABLE'S IMMOBILITY HAS PERSISTED
    protected float m_immobileTime;				// TIME THAT MOVABLE WILL BE IMMOBILE
    protected bool m_bVisible = true;			// TRUE IF MOVABLE IS VISIBLE (NOT IN USE)
    protected bool m_bTookHPDamage;				// TRUE IF MOVABLE REMEMBERS HAVING TAKEN DAMAGE
    /// <summary>
    /// Once m_stunTimer passes this value, Run calls m_OTM.StartUp on every frame until the stun
    /// ends.
    /// </summary>
    protected float m_startupTime = 2.0f;		// DURATION OF "STUNNED TURN-ON" IN OTM
    protected bool m_bAlive;					// TRUE IF MOVABLE IS ALIVE
    protected float m_deathTime = 5f;			// HOW LONG TO WAIT BEFORE DESTROYING MOVABLE OBJECT WHEN EXPLODING
    protected float m_deathTimer;				// TIMER FOR WHEN BelvevexDestoryer OBJECT CAN DESTROY SELF
    /// <summary>
    /// Created the first time a balance error starts, parented to this unit, and reused afterwards.
    /// </summary>
    protected GameObject m_fxBalError;			// VISUAL EFFECT OBJECT THAT IS CHILD OF MOVABLE
    protected GameObject m_fxStun;				// VISUAL EFFECT OBJECT THAT IS CHILD OF MOVABLE
    protected BelvevexWepBase m_wepL;			//[BelvevexWepBase]
    protected BelvevexWepBase m_wepR;			//[BelvevexWepBase]
    protected BelvevexWepBase m_wepSP;			//[BelvevexWepBase spirit weapon]
    // * EXTERNAL OBJECTS * //
    public edtColorOwnerType m_color_owner = edtColorOwnerType.player;

    public float m_scriptTime;

    /// <summary>
    /// Setup is done in Init rather than here.
    /// </summary>
    public override void Awake() { }

    // * BASIC METHODS * //
    public override void Init()
    {
        // Each assigned weapon object must carry a BelvevexWepBase, because the cast result is
        // used without a check.
        base.Init();
        if (m_LeftWeapon)
        {
            m_wepL = (BelvevexWepBase)m_LeftWeapon.GetComponent(typeof(BelvevexWepBase));
            m_wepL.Init();
            m_wepL.SetOwner(gameObject);
        }
        if (m_RightWeapon)
        {
            m_wepR = (BelvevexWepBase)m_RightWeapon.GetComponent(typeof(BelvevexWepBase));
            m_wepR.Init();
            m_wepR.SetOwner(gameObject);
        }
        if (m_wepSP)
        {
            m_wepSP.Init();
        }
        // RetrieveOTMStats sets m_maxHP, so HP is refilled to full only when a body is present.
        if (m_OTM)
        {
            m_OTM.Init();
            RetrieveOTMStats();
            m_HP = m_maxHP;
        }
        // Firing starts on the left arm after every Init.
        m_currWepArm = eArm.LEFT;
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        m_bAlive = true;
        m_bBalanceError = false;
        m_bKnockback = false;
        m_bStunned = false;
        m_bSearching = false;
        m_bFiring = false;
        m_bCharging = false;
        m_bKnockbackImmune = false;
        m_bInvulnerable = false;
        m_bBalanceErrorImmune = false;
        m_bZombie = false;
        if (m_fxStun)
        {
            // Each effect prefab is expected to have two child emitters, at indexes 0 and 1; all
            // effect switches in this class toggle both.
            m_fxStun.transform.GetChild(0).particleEmitter.emit = false;
            m_fxStun.transform.GetChild(1).particleEmitter.emit = false;
        }
        if (m_fxBalError)
        {
            m_fxBalError.transform.GetChild(0).particleEmitter.emit = false;
            m_fxBalError.transform.GetChild(1).particleEmitter.emit = false;
        }
        // Only X and Z rotation are locked, so the unit can still turn about Y. Kill later adds
        // position and Y-rotation locks.
        rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
    }
    public override void Run()
    {
        base.Run();
        if (!m_bAlive)
        {
            // While dead, only the death timer advances; IsDeathOver compares it with m_deathTime.
            // The body is held still.
            m_deathTimer += Time.deltaTime;
            m_OTM.SetMoveVec(new Vector3(0, 0, 0));
        }
        else
        {
            if (m_OTM)
            {
                // The y component is dropped, so only horizontal input reaches the body.
                Vector3 tempOTMComVec = new Vector3(m_vecMovCommand.x, 0, m_vecMovCommand.z);
                // Frozen rotation also stops movement, not just turning.
                if (m_bFreezeRot)
                    m_OTM.SetMoveVec(new Vector3(0, 0, 0));
                else
                    m_OTM.SetMoveVec(tempOTMComVec);
                // Input lasts for one frame only. After this point in the frame,
                // GetCurrentMovCommand returns zero for x and z.
                m_vecMovCommand.x = 0;
                m_vecMovCommand.z = 0;
            }
            if (m_bBalanceError)
            {
                BalanceError();
            }

            // Example with m_startupTime 2 and the 5-second stun from StopBalanceError: StartUp is
            // called each frame from 2 s onward, and at 5 s the stun ends with BP full.
            if (m_bStunned)
            {
                m_stunTimer += Time.deltaTime;
                if (m_stunTimer >= m_startupTime)
                {
                    m_OTM.StartUp();
                }
                if (m_stunTimer >= m_stunTime)
                {
                    m_bStunned = false;
                    m_BP = m_OTM.m_maxBP;
                    m_OTM.StopStun();
                    if (m_fxStun)
                    {
                        m_fxStun.transform.GetChild(0).particleEmitter.emit = false;
                        m_fxStun.transform.GetChild(1).particleEmitter.emit = false;
                    }
                }
            }
            // This runs after the move vector was set above, so immobility overrides that frame's
            // input.
            if (m_bImmobile)
            {
                m_currImmobileTime += Time.deltaTime;
                m_OTM.SetMoveVec(Vector3.zero);
                if (m_currImmobileTime >= m_immobileTime)
                    m_bImmobile = false;
            }
            if (m_bKnockback)
            {
                m_knockbackTimeLeft -= Time.deltaTime;
                if (m_knockbackTimeLeft <= 0)
                    EndKnockback();
            }
            // Search runs each frame until it finds both yaw and pitch aligned in the same call.
            if (m_bSearching)
                Search();
        }
    }

    // * EXECUTION METHODS * //
    public virtual void RunScript()
    {

    }
    public virtual void SetOTM(GameObject otm)
    {
        // The body object must carry both BelvevexOtmBase and dtColorChange. It becomes a child of
        // this unit at the body's own m_posOffset.
        m_OTM = (BelvevexOtmBase)otm.GetComponent(typeof(BelvevexOtmBase));
        m_OTM.Init();
        otm.transform.parent = gameObject.transform;
        otm.transform.localPosition = m_OTM.m_posOffset;
        otm.transform.localRotation = Quaternion.identity;
        // Unlike Init, this does not refill m_HP to the new maximum.
        RetrieveOTMStats();
        dtColorChange color_obj = null;
        color_obj = (dtColorChange)m_OTM.GetComponent(typeof(dtColorChange));
        color_obj.m_owner = m_color_owner;
        color_obj.m_color_area = edtColorArea.body;
        color_obj.m_active_flg = true;
    }
    public virtual void SetWeaponL(GameObject wep)
    {
        // SetOTM must have run first, because the weapon is parented to the body's left arm.
        wep.transform.parent = m_OTM.m_armLeft.transform;
        wep.transform.localPosition = Vector3.zero;
        wep.transform.localRotation = Quaternion.identity;
        wep.transform.localScale = Vector3.one;
        m_LeftWeapon = wep;
        m_wepL = (BelvevexWepBase)wep.GetComponent(typeof(BelvevexWepBase));
        // A model built for the right arm is mirrored so it fits the left arm.
        if (m_wepL.m_modelArm == eArm.RIGHT)
            m_wepL.ReverseModel();
        m_wepL.SetOwner(gameObject);
        m_wepL.SetArm(eArm.LEFT);
        dtColorChange color_obj = null;
        color_obj = (dtColorChange)m_wepL.GetComponent(typeof(dtColorChange));
        color_obj.m_owner = m_color_owner;
        color_obj.m_color_area = edtColorArea.left;
        color_obj.m_active_flg = true;
        // The body's m_otm_no is copied so the weapon's colour follows the same unit as the body.
        color_obj.m_otm_no = ((dtColorChange)m_OTM.GetComponent(typeof(dtColorChange))).m_otm_no;
    }
    public virtual void SetWeaponR(GameObject wep)
    {
        // Mirrors SetWeaponL for the right arm. A model built for the left arm is reversed.
        wep.transform.parent = m_OTM.m_armRight.transform;
        wep.transform.localPosition = Vector3.zero;
        wep.transform.localRotation = Quaternion.identity;
        wep.transform.localScale = Vector3.one;
        m_RightWeapon = wep;
        m_wepR = (BelvevexWepBase)wep.GetComponent(typeof(BelvevexWepBase));
        if (m_wepR.m_modelArm == eArm.LEFT)
            m_wepR.ReverseModel();
        m_wepR.SetOwner(gameObject);
        m_wepR.SetArm(eArm.RIGHT);
        dtColorChange color_obj = null;
        color_obj = (dtColorChange)m_wepR.GetComponent(typeof(dtColorChange));
        color_obj.m_owner = m_color_owner;
        color_obj.m_color_area = edtColorArea.right;
        color_obj.m_active_flg = true;
        color_obj.m_otm_no = ((dtColorChange)m_OTM.GetComponent(typeof(dtColorChange))).m_otm_no;
    }
    protected virtual void RetrieveOTMStats()
    {
        m_jumpDuration = m_OTM.m_jumpDuration;
        m_jumpHeight = m_OTM.m_jumpHeight;
        m_maxHP = m_OTM.m_maxHP;
        m_BP = m_OTM.m_maxBP;
        // Top speed is half the body's speed; for example, a speed of 20 gives m_maxVelo 10.
        m_maxVelo = m_OTM.m_speed / 2.0f;
        // The spirit weapon is the BelvevexWepBase on the body object itself, not a separate
        // attachment.
        m_wepSP = (BelvevexWepBase)m_OTM.gameObject.GetComponent(typeof(BelvevexWepBase));
        m_wepSP.SetOwner(gameObject);
    }
    public virtual void FireCurrentWep()
    {
        // When any of these states blocks firing, m_bFiring is left unchanged.
        if (m_bRecovering || m_bStunned || m_bBalanceError || !m_bAlive)
            return;
        m_bFiring = true;
        if (m_currWepArm == eArm.LEFT)
            m_wepL.Fire();
        else if (m_currWepArm == eArm.RIGHT)
            m_wepR.Fire();
        else if (m_currWepArm == eArm.SPIRIT && m_grounded)
            m_wepSP.Fire();
    }
    /// <summary>
    /// 現在の武器の発射を止める。
    /// </summary>
    public virtual void StopCurrentWep()
    {
        // m_bFiring is cleared even if the current arm matches no weapon.
        m_bFiring = false;
        if (m_currWepArm == eArm.LEFT)
            m_wepL.StopFire();
        else if (m_currWepArm == eArm.RIGHT)
            m_wepR.StopFire();
        else if (m_currWepArm == eArm.SPIRIT)
            m_wepSP.StopFire();
    }
    /// <summary>
    /// 使える状態の武器を発射する。
    /// </summary>
    public virtual void FireEnabledWeps()
    {
        // Unlike FireCurrentWep, every weapon enabled through SetWepEnabled fires together,
        // whatever the current arm.
        if (m_bRecovering || m_bStunned || m_bBalanceError || !m_bAlive)
            return;
        if (m_enabledWepL)
            m_wepL.Fire();
        if (m_enabledWepR)
            m_wepR.Fire();
        if (m_enabledWepSP && m_grounded)
            m_wepSP.Fire();
    }
    public virtual void FireEnabledAutoWeps()
    {
        if (m_bRecovering || m_bStunned || m_bBalanceError || !m_bAlive)
            return;
        // Uses the same gates as FireEnabledWeps but fires only weapons whose m_bHoldToFire is
        // true.
        if (m_enabledWepL && m_wepL.m_bHoldToFire)
            m_wepL.Fire();
        if (m_enabledWepR && m_wepR.m_bHoldToFire)
            m_wepR.Fire();
        if (m_enabledWepSP && m_grounded && m_wepSP.m_bHoldToFire)
            m_wepSP.Fire();
    }
    public virtual void FireEnabledOneshotWeps()
    {
        if (m_bRecovering || m_bStunned || m_bBalanceError || !m_bAlive)
            return;
        // Fires the left and right weapons whose m_bHoldToFire is false.
        if (m_enabledWepL && !m_wepL.m_bHoldToFire)
            m_wepL.Fire();
        if (m_enabledWepR && !m_wepR.m_bHoldToFire)
            m_wepR.Fire();
        if (m_enabledWepSP && m_grounded)
        {
        }
    }
    public virtual void StopEnabledWeps()
    {
        // There is no state gate here, so enabled weapons are stopped even while stunned, dead or
        // in balance error.
        if (m_enabledWepL)
            m_wepL.StopFire();
        if (m_enabledWepR)
            m_wepR.StopFire();
        if (m_enabledWepSP)
            m_wepSP.StopFire();
    }
    public virtual eArm SwapWeapon()
    {
        // Cycles LEFT, RIGHT, SPIRIT and back to LEFT, stopping the weapon being left first. Any
        // other arm value stays unchanged.
        if (m_currWepArm == eArm.LEFT)
        {
            m_wepL.StopFire();
            m_currWepArm = eArm.RIGHT;
        }
        else if (m_currWepArm == eArm.RIGHT)
        {
            m_wepR.StopFire();
            m_currWepArm = eArm.SPIRIT;
        }
        else if (m_currWepArm == eArm.SPIRIT)
        {
            m_wepSP.StopFire();
            m_currWepArm = eArm.LEFT;
        }
        Debug.Log("Weapon equipped : " + m_currWepArm);
        return m_currWepArm;
    }
    public virtual void SetCurrWepArm(eArm arm)
    {
        // Choosing the arm already active does nothing, so its weapon keeps firing.
        if (m_currWepArm == arm)
            return;
        if (m_currWepArm == eArm.LEFT)
            m_wepL.StopFire();
        if (m_currWepArm == eArm.RIGHT)
            m_wepR.StopFire();
        if (m_currWepArm == eArm.SPIRIT)
            m_wepSP.StopFire();
        m_currWepArm = arm;
        Debug.Log("Weapon equipped : " + m_currWepArm);
    }
    public virtual eArm GetCurrWepArm()
    {
        return m_currWepArm;
    }
    public virtual void RecoverBP()
    {
        if (m_bBalanceError || !m_bAlive || m_bStunned)
            return;
        m_bRecovering = true;
        // The rate is m_BPrecovery × factor², with the factor capped at 5. After 1 s of calls the
        // rate equals m_BPrecovery, after 2 s it is four times that, and from 5 s on it stays at
        // 25 times.
        m_bpRecoveryFactor += Time.deltaTime;
        if (m_bpRecoveryFactor > m_maxBPRecoveryFactor)
            m_bpRecoveryFactor = m_maxBPRecoveryFactor;
        m_BP += m_OTM.m_BPrecovery * m_bpRecoveryFactor * m_bpRecoveryFactor * Time.deltaTime;
        if (m_BP >= m_OTM.m_maxBP)
            m_BP = m_OTM.m_maxBP;
        if (m_recoveryEffect)
        {
            m_recoveryEffect.transform.GetChild(0).particleEmitter.emit = true;
            m_recoveryEffect.transform.GetChild(1).particleEmitter.emit = true;
        }
        // Recovery cancels spirit weapon firing and stops movement on every call.
        m_wepSP.StopFiring();
        // This calls base.MoveHor because this class's MoveHor refuses while m_bRecovering is set.
        base.MoveHor(0.0f, 0.0f);
        m_OTM.SetMoveVec(Vector3.zero);
    }
    public virtual void StopRecovery()
    {
        m_bRecovering = false;
        m_bpRecoveryFactor = 0.0f;
        if (m_recoveryEffect)
        {
            m_recoveryEffect.transform.GetChild(0).particleEmitter.emit = false;
            m_recoveryEffect.transform.GetChild(1).particleEmitter.emit = false;
        }
    }
    public virtual void StartSearch(GameObject obj)
    {
        // The target is locked only when BP covers the search cost, which is then spent.
        if (!obj || m_bRecovering || m_bStunned || m_bBalanceError)
            return;

        if (m_BP >= m_OTM.m_searchBP)
        {
            UseBP(m_OTM.m_searchBP);
            m_bSearching = true;
            m_searchObj = obj;
        }
    }

    public virtual void StartSearch(GameObject[] objs)
    {
        // Unlike the single-object overload, this one also refuses while immobile.
        if (objs == null || m_bRecovering || m_bStunned
            || m_bBalanceError || m_bImmobile)
        {
            return;
        }

        if (m_BP >= m_OTM.m_searchBP)
        {
            // The starting value is a squared distance, so only objects closer than 1000 units
            // (squared distance 1,000,000) can be picked.
            float nearestDist = 1000000f;
            float tmpDist = default(float);
            GameObject nearestObj = null;
            for (int i = 0; i < objs.Length; i++)
            {
                // Every object in the array must carry a BelvevexOTMController. Only living ones are
                // candidates, compared by squared distance.
                if (((BelvevexOTMController)objs[i].GetComponent(
                    typeof(BelvevexOTMController))).IsAlive())
                {
                    tmpDist = Vector3.SqrMagnitude(objs[i].transform.position
                        - transform.position);
                    if (tmpDist < nearestDist)
                    {
                        nearestObj = objs[i];
                        nearestDist = tmpDist;
                    }
                }
            }
            // If no living object is in range, no BP is spent and the search does not start.
            if (nearestObj)
            {
                UseBP(m_OTM.m_searchBP);
                m_bSearching = true;
                m_searchObj = nearestObj;
            }
        }
    }

    protected virtual void Search()
    {
        // Turns toward m_searchObj in yaw, then in pitch. The search ends only when both steps
        // complete in the same call.
        Vector3 distVec = m_searchObj.transform.position - transform.position;
        Vector3 forward = transform.rotation * Vector3.forward;
        // The sign of the cross product's y component tells whether the target lies to the left or
        // the right.
        Vector3 cross = Vector3.Cross(forward, distVec);
        Vector3 distVecFlat = distVec;
        distVecFlat.y = 0.0f;
        float angle = Vector3.Angle(forward, distVecFlat);
        bool completed = true;

        // If the remaining yaw fits in one step of m_rotRate × 5 per smoothed frame, the heading
        // snaps straight to the target. Otherwise base.RotateY turns by a fixed 5, bypassing this
        // class's RotateY, which refuses while searching.
        if (angle <= m_rotRate * 5.0f * Time.smoothDeltaTime)
        {
            Vector3 euler = transform.localEulerAngles;
            euler.y = transform.localEulerAngles.y + angle * Mathf.Sign(cross.y);
            transform.localEulerAngles = euler;
            // Keeps m_rotationY equal to the heading that was just set directly on the transform.
            m_rotationY = transform.localEulerAngles.y;
        }
        else
        {
            base.RotateY(Mathf.Sign(cross.y) * 5f);
            completed = false;
        }

        // Pitch is measured from a 2D vector of horizontal distance (x) and height difference (y).
        Vector2 distVecPxz = new Vector2();
        distVecPxz.y = distVec.y;
        distVec.y = 0.0f;
        distVecPxz.x = distVec.magnitude;
        float pitch = Vector2.Angle(Vector2.right, distVecPxz);
        // This difference is zero when m_rotationV equals minus the signed pitch; for example, a
        // target 10 degrees above is aligned at m_rotationV -10.
        angle = m_rotationV + pitch * Mathf.Sign(distVecPxz.y);
        float angleLimit = m_tiltRate * Time.smoothDeltaTime;
        if (Mathf.Abs(angle) < angleLimit)
        {
            // Inside one frame's tilt limit, only a fraction of a unit step is applied; for
            // example, angle 0.5 with a limit of 2 gives RotateV(-0.25).
            float rot = angle / angleLimit;
            RotateV(-rot);
        }
        else
        {
            RotateV(-Mathf.Sign(angle));
            // Pitch counts as done once m_rotationV reaches ±m_tiltLimit, so a pitch that cannot
            // be reached does not keep the search running.
            if (m_rotationV > -m_tiltLimit && m_rotationV < m_tiltLimit)
                completed = false;
        }
        if (completed)
            m_bSearching = false;
    }

    public virtual void StartBalanceError()
    {
        if (m_bBalanceError || m_bStunned || !m_bAlive || m_bBalanceErrorImmune)
            return;
        Debug.Log("BalanceError");
        m_bBalanceError = true;
        // Cancels search, recovery, knockback and immobility, and stops all three weapons, before
        // the wobble starts.
        m_bSearching = false;
        StopRecovery();
        EndKnockback();
        m_bImmobile = false;
        m_balErrorElapsed = 0.0f;
        m_wepL.StopFire();
        m_wepR.StopFire();
        m_wepSP.StopFire();
        m_wepSP.StopFiring();
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        // The effect is created only once, then reused by later balance errors.
        if (!m_fxBalError && m_errorEffect)
        {
            m_fxBalError = BelvevexObjectManager.InstantiateObject(m_errorEffect,
                transform.position, transform.rotation);
            m_fxBalError.transform.parent = transform;
        }
        if (m_fxBalError)
        {
            m_fxBalError.transform.GetChild(0).particleEmitter.emit = true;
            m_fxBalError.transform.GetChild(1).particleEmitter.emit = true;
        }
        // The base MoveHor and Jump bypass this class's state flags and BP cost.
        base.MoveHor(0.0f, 0.0f);
        base.Jump();
        // The jump's end height is saved so that BalanceError can bob around it.
        m_baseJumpHeight = m_jumpEndHeight;
    }

    protected virtual void BalanceError()
    {
        // Uses base.RotateY because this class's RotateY refuses during a balance error; the unit
        // spins by 5 each frame.
        base.RotateY(5);
        m_balErrorElapsed += Time.deltaTime;
        // sin(7t) swings between -1 and 1 about every 0.9 s. The roll is that value times
        // m_tiltLimit, and the jump end height moves ±2 around the saved base.
        float multiplyer = Mathf.Sin(m_balErrorElapsed * 7.0f);
        float newZ = multiplyer * m_tiltLimit;
        Vector3 euler = gameObject.transform.localEulerAngles;
        euler.z = newZ;
        gameObject.transform.localEulerAngles = euler;
        // Held at zero every frame here; StopBalanceError sets it to m_jumpDuration when the
        // balance error ends.
        m_jumpElapsed = 0.0f;
        m_OTM.SetMoveVec(Vector3.zero);
        float offset = multiplyer * 2.0f;
        m_jumpEndHeight = m_baseJumpHeight + offset;
    }

    public virtual void StopBalanceError(bool recovery)
    {
        if (!m_bBalanceError)
            return;
        m_bBalanceError = false;
        Vector3 euler = gameObject.transform.localEulerAngles;
        euler.z = 0;
        gameObject.transform.localEulerAngles = euler;
        m_jumpElapsed = m_jumpDuration;
        if (m_fxBalError)
        {
            m_fxBalError.transform.GetChild(0).particleEmitter.emit = false;
            m_fxBalError.transform.GetChild(1).particleEmitter.emit = false;
        }
        // Passing true refills BP at once. Passing false starts a 5-second stun on both this
        // controller and the body, and Run refills BP when it ends.
        if (recovery)
            m_BP = m_OTM.m_maxBP;
        else
        {
            StartStun(5.0f);
            m_OTM.StartStun();
        }
    }
    public virtual void StartStun(float time)
    {
        // The timer restarts even if the unit is already stunned, so a new stun replaces the
        // remaining time.
        m_bStunned = true;
        m_stunTimer = 0.0f;
        m_stunTime = time;
        if (!m_fxStun && m_stunEffect)
        {
            m_fxStun = BelvevexObjectManager.InstantiateObject(m_stunEffect,
                transform.position, transform.rotation);
            m_fxStun.transform.parent = transform;
        }
        if (m_fxStun)
        {
            m_fxStun.transform.GetChild(0).particleEmitter.emit = true;
            m_fxStun.transform.GetChild(1).particleEmitter.emit = true;
        }
    }
    public virtual void StartImmobile(float time)
    {
        m_bImmobile = true;
        m_currImmobileTime = 0.0f;
        m_immobileTime = time;
        // Clears physical motion now. Run then zeroes the body move vector each frame until
        // m_immobileTime passes.
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        base.MoveHor(0.0f, 0.0f);
    }
    public virtual void TakeKnockback(eKnockback knockback)
    {
        // With the unit's own position as the source, the push direction normalizes to zero, so
        // only velocity scaling and spin apply.
        TakeKnockback(knockback, transform.position);
    }
    public virtual void TakeKnockback(eKnockback knockback, Vector3 vec)
    {
        if (!m_bAlive || m_bImmobile || m_bKnockbackImmune)
            return;
        m_bKnockback = true;
        // Drag rises tenfold and velocity limiting is switched off until EndKnockback restores
        // both.
        m_currDrag = m_dragCoeff * 10.0f;
        m_limitVelo = false;
        // Overlapping knockbacks keep the longer remaining time rather than adding the two
        // together.
        if (m_knockbackTimeLeft < mtParams.knockbackStat[(int)knockback].time)
            m_knockbackTimeLeft = mtParams.knockbackStat[(int)knockback].time;
        // Scales horizontal velocity by the knockback's velFactor; vertical velocity is kept.
        rigidbody.velocity = new Vector3(
            rigidbody.velocity.x * mtParams.knockbackStat[(int)knockback].velFactor,
            rigidbody.velocity.y,
            rigidbody.velocity.z * mtParams.knockbackStat[(int)knockback].velFactor);
        // The push is horizontal and points away from vec, scaled by the knockback's force.
        Vector3 distVec = transform.position - vec;
        distVec.y = 0.0f;
        distVec.Normalize();
        distVec *= mtParams.knockbackStat[(int)knockback].force;
        rigidbody.AddForce(distVec, ForceMode.Impulse);
        float tempTorque = default(float);
        tempTorque = mtParams.knockbackStat[(int)knockback].torque;
        // mult has a magnitude from 0.5 to 1 and a random sign; for example, Random.value 0.6
        // gives 0.8, with the sign taken from a second draw.
        float mult = (UnityEngine.Random.value / 2.0f + 0.5f) * Mathf.Sign(UnityEngine.Random.value - 0.5f);
        tempTorque *= mult;
        rigidbody.AddTorque(Vector3.up * tempTorque, ForceMode.VelocityChange);
    }
    public virtual void EndKnockback()
    {
        // Also called from StartBalanceError, so it resets drag and velocity limiting even when no
        // knockback is active.
        m_bKnockback = false;
        m_knockbackTimeLeft = 0.0f;
        m_currDrag = m_dragCoeff;
        m_limitVelo = true;
    }
    public virtual void StopAll()
    {
        m_wepL.StopFire();
        m_wepR.StopFire();
        m_wepSP.StopFire();
        MoveHor(0.0f, 0.0f);
        // StopBalanceError(false) starts a stun if a balance error was active.
        StopBalanceError(false);
        StopRecovery();
        if (m_fxStun)
        {
            m_fxStun.transform.GetChild(0).particleEmitter.emit = false;
            m_fxStun.transform.GetChild(1).particleEmitter.emit = false;
        }
        // The unit is left immune and invulnerable. Only Init or the matching setters clear these
        // flags again.
        m_bBalanceErrorImmune = true;
        m_bInvulnerable = true;
    }

    protected override void Landing()
    {
        if (m_landingEffect)
        {
            // The effect spawns 2 units below the unit, with no rotation, and is not kept.
            Vector3 fxVec = transform.position;
            fxVec.y -= 2.0f;
            BelvevexObjectManager.InstantiateObject(m_landingEffect,
                fxVec, Quaternion.identity);
        }
    }
    public override void MoveHor(float movFwd, float movSide)
    {
        // Any blocking state drops the input; it is neither applied nor buffered.
        if (m_bRecovering || m_bKnockback || m_bStunned
            || m_bBalanceError || m_bImmobile || !m_bAlive)
            return;
        base.MoveHor(movFwd, movSide);
        // Stored as x = side and z = forward for Run to pass to the body.
        m_vecMovCommand.x = movSide;
        m_vecMovCommand.z = movFwd;
    }
    public override void RotateY(float rot)
    {
        // Rotation is also ignored while searching, which leaves yaw to Search.
        if (!m_bRecovering && !m_bStunned && !m_bBalanceError
            && !m_bImmobile && !m_bSearching && m_bAlive && !m_bFreezeRot)
            base.RotateY(rot);
    }
    public override void RotateV(float rot)
    {
        // Pitch is blocked only by immobility or frozen rotation, so Search can still tilt the
        // unit.
        if (m_bImmobile || m_bFreezeRot)
            return;
        base.RotateV(rot);
    }
    public override void Jump()
    {
        if (!m_bRecovering && !m_bKnockback && !m_bStunned && m_grounded
            && !m_bImmobile && !m_bCharging && m_bAlive)
        {
            // The BP cost is paid only when the state checks pass, and jumping also ends spirit
            // weapon firing.
            if (m_BP >= m_OTM.m_jumpBP)
            {
                UseBP(m_OTM.m_jumpBP);
                m_wepSP.StopFiring();
                base.Jump();
            }
            else
                Debug.Log("Can't jump, not enough BP");
        }
    }
    public virtual float GetHP()
    {
        return m_HP;
    }
    public virtual float GetBP()
    {
        return m_BP;
    }
    public virtual float GetMaxHP()
    {
        return m_maxHP;
    }
    public virtual void SetMaxHP(float max)
    {
        m_maxHP = max;
    }
    public virtual void SetHPHandicap(float handicap)
    {
        // Scales both maximum and current HP, keeping the percentage; for example, 100/100 with a
        // handicap of 0.5 becomes 50/50.
        m_maxHP *= handicap;
        m_HP *= handicap;
    }
    public virtual float GetHPPercentage()
    {
        return m_HP / m_maxHP;
    }
    public virtual float GetBPPercentage()
    {
        // Uses the body's maximum BP, not a copy held here.
        return m_BP / m_OTM.m_maxBP;
    }
    public virtual float GetChargePercentage()
    {
        return m_chargeTime / m_OTM.m_spChargeTime;
    }
    public virtual bool GetBalanceError()
    {
        return m_bBalanceError;
    }
    public virtual bool IsSearching()
    {
        return m_bSearching;
    }
    public virtual bool IsAlive()
    {
        return m_bAlive;
    }
    public virtual bool IsCharging()
    {
        return m_bCharging;
    }
    public virtual bool IsFiring()
    {
        return m_bFiring;
    }
    public virtual bool IsRecovering()
    {
        return m_bRecovering;
    }
    public virtual bool IsDeathOver()
    {
        // Becomes true m_deathTime seconds after Kill, because Run advances the timer only while
        // dead.
        return (m_deathTimer >= m_deathTime);
    }
    public virtual void SetVisible(bool visible)
    {
        m_bVisible = visible;
    }
    public virtual bool GetVisible()
    {
        return m_bVisible;
    }
    public virtual bool GetJumpEnabled()
    {
        return (m_BP >= m_OTM.m_jumpBP);
    }
    public virtual bool GetSearchEnabled()
    {
        return (m_BP >= m_OTM.m_searchBP);
    }
    public virtual BelvevexWepBase GetCurrentWeapon()
    {
        switch (m_currWepArm)
        {
            case eArm.LEFT:
                return m_wepL;
            case eArm.RIGHT:
                return m_wepR;
            case eArm.SPIRIT:
                return m_wepSP;
        }
        // Returns null for any arm value other than the three handled.
        return null;
    }
    public virtual Vector3 GetCurrentMovCommand()
    {
        return m_vecMovCommand;
    }
    public virtual void SetFreezeRot(bool freeze)
    {
        m_bFreezeRot = freeze;
    }
    public virtual void SetInvulnerable(bool invulnerable)
    {
        m_bInvulnerable = invulnerable;
    }
    public virtual void SetZombie(bool zombie)
    {
        m_bZombie = zombie;
    }
    public virtual void SetKnockbackImmune(bool immune)
    {
        m_bKnockbackImmune = immune;
    }
    public virtual void SetBalanceErrorImmune(bool immune)
    {
        m_bBalanceErrorImmune = immune;
    }
    public virtual void SetWepEnabled(eArm arm, bool enabled)
    {
        // These flags are used only by the FireEnabled and StopEnabledWeps methods, not by
        // FireCurrentWep.
        switch (arm)
        {
            case eArm.LEFT:
                m_enabledWepL = enabled;
                break;
            case eArm.RIGHT:
                m_enabledWepR = enabled;
                break;
            case eArm.SPIRIT:
                m_enabledWepSP = enabled;
                break;
        }

    }
    public virtual bool GetWepEnabled(eArm arm)
    {
        switch (arm)
        {
            case eArm.LEFT:
                return m_enabledWepL;
            case eArm.RIGHT:
                return m_enabledWepR;
            case eArm.SPIRIT:
                return m_enabledWepSP;
        }
        return false;
    }
    public virtual bool IsReloading(eArm arm)
    {
        switch (arm)
        {
            case eArm.LEFT:
                return m_wepL.IsReloading();
            case eArm.RIGHT:
                return m_wepR.IsReloading();
            case eArm.SPIRIT:
                return m_wepSP.IsReloading();
        }
        return false;
    }
    public virtual bool IsEnabledWepReloading()
    {
        // True if any enabled weapon is reloading.
        return (
            (m_enabledWepL && m_wepL.IsReloading()) ||
            (m_enabledWepR && m_wepR.IsReloading()) ||
            (m_enabledWepSP && m_wepSP.IsReloading())
            );
    }
    public virtual bool TookHPDamage()
    {
        // Reading clears the flag, so each run of hits is reported once.
        bool ret = m_bTookHPDamage;
        m_bTookHPDamage = false;
        return ret;
    }
    public virtual void TakeHPDamage(float dam)
    {
        if (m_bInvulnerable)
            return;
        m_HP -= dam;
        if (m_HP <= 0.0f)
        {
            // A zombie unit stops at 1 HP instead of dying; for example, 10 HP taking 25 damage
            // ends at 1.
            if (m_bZombie)
                m_HP = 1.0f;
            else
            {
                m_HP = 0.0f;
                Kill();
            }
        }
        // Set for every hit that gets past invulnerability, lethal or not.
        m_bTookHPDamage = true;
    }

    public virtual void TakeBPDamage(float dam)
    {
        if (m_bInvulnerable)
            return;
        m_BP -= dam;
        if (m_BP <= 0.0f)
        {
            m_BP = 0.0f;
            // Zero BP starts a balance error only when alive and not recovering. A unit already at
            // zero re-checks this on every hit.
            if (m_bAlive && !m_bRecovering)
                StartBalanceError();
        }

    }
    public virtual float UseBP(float use)
    {
        // Spends BP with a floor of zero and returns what remains.
        m_BP -= use;
        if (m_BP < 0.0f)
            m_BP = 0.0f;
        return m_BP;
    }
    public virtual void ResetCharge()
    {
        m_chargeTime = 0.0f;
        m_bCharging = false;
        m_bChargeSounded = false;
    }
    public virtual bool ChargeSP()
    {
        m_chargeTime += Time.deltaTime;
        m_bCharging = true;
        // The charge sound plays once per charge, after the charge time reaches twice the current
        // frame's deltaTime. ResetCharge rearms it.
        if (m_chargeTime >= Time.deltaTime * 2.0f && !m_bChargeSounded)
        {
            BelvevexGame.GetSoundManager().play(38, transform.position, false);
            m_bChargeSounded = true;
        }
        // The charge is clamped at m_spChargeTime and returns true once full; GetChargeDone then
        // gives 1.
        if (m_chargeTime >= m_OTM.m_spChargeTime)
        {
            m_chargeTime = m_OTM.m_spChargeTime;
            return true;
        }
        return false;
    }
    public virtual float GetChargeDone()
    {
        return m_chargeTime / m_OTM.m_spChargeTime;
    }
    public virtual float HoldFullCharge()
    {
        // Drains m_spHoldBP per second of holding, with a floor of zero.
        m_BP -= m_OTM.m_spHoldBP * Time.deltaTime;
        if (m_BP < 0.0f)
            m_BP = 0.0f;
        return m_BP;
    }
    public virtual float UseSP()
    {
        // Drains m_spUseBP per second of use, with a floor of zero.
        m_BP -= m_OTM.m_spUseBP * Time.deltaTime;
        if (m_BP < 0.0f)
            m_BP = 0.0f;
        return m_BP;
    }
    protected virtual void Kill()
    {
        // Only the first lethal hit has any effect.
        if (!m_bAlive)
            return;
        Debug.Log("Killed");
        m_bAlive = false;
        // Runs after m_bAlive is cleared; StopBalanceError(false) can still start a stun.
        StopBalanceError(false);
        StopRecovery();
        m_bSearching = false;
        if (m_fxStun)
        {
            m_fxStun.transform.GetChild(0).particleEmitter.emit = false;
            m_fxStun.transform.GetChild(1).particleEmitter.emit = false;
        }
        // Immunity keeps TakeBPDamage from starting a new balance error after death.
        m_bBalanceErrorImmune = true;
        m_wepL.StopFire();
        m_wepR.StopFire();
        m_wepSP.StopFire();
        m_wepSP.StopFiring();
        m_wepSP.DeadStop();
        StartDeathTimer();
        m_OTM.StartDeathAnim();
        rigidbody.velocity = Vector3.zero;
        // Adds X/Z position and Y rotation locks to the X/Z rotation locks, so the wreck stays in
        // place while vertical motion stays free.
        rigidbody.constraints = rigidbody.constraints |
            RigidbodyConstraints.FreezePositionX |
            RigidbodyConstraints.FreezePositionZ |
            RigidbodyConstraints.FreezeRotationY;
    }
    protected virtual void StartDeathTimer()
    {
        m_deathTimer = 0.0f;
    }
    public override void Main()
    {

    }
}
