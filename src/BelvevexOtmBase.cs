/*
 * Animates a robot body each frame: it bobs vertically, and its torso and optional base tilt
 * toward a smoothed movement vector. Init has to run before play. It resets state and rewinds the
 * death clip, and when m_overridePrefabStats is set it copies stats from mtParams.otmStats indexed
 * by m_otmType. Update calls Run every frame. Before StartDeathAnim, Run does floating, torso and
 * base motion; after it, only the tilts, and only while the death clip is still playing.
 * SetMoveVec feeds the tilt and should be called each frame to ease m_vecMovement toward the
 * latest input.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexOtmBase : MonoBehaviour {
	public eOTM m_otmType;
	public float m_maxHP;
	public float m_maxBP;
	public float m_speed;
	public float m_jumpDuration = 2;
	public float m_jumpHeight = 15;
	public float m_jumpBP;
	public float m_searchBP;
	public float m_spUseBP;
	public float m_spHoldBP;
	public float m_spChargeTime;
	public float m_BPrecovery;
	
	public bool m_overridePrefabStats = true;
	
	public float m_floatSpeed;
	public float m_floatRange;
	public bool m_floatEnabled = true;
	public Vector3 m_posOffset;
	public float m_maxBaseRot = 20.0f;
	public float m_maxBodyRot = 10.0f;
	public float m_maxRotDelta = 1.0f;
		
	public GameObject m_otmRoot;
	public GameObject m_armLeft;
	public GameObject m_armRight;
	public GameObject m_base;
	
	public string m_deathAnim;
	public GameObject m_deathEffect;
	
	/// <summary>
	/// Bob phase in radians. FloatUpdate advances it by m_floatSpeed per second and wraps it at 4π.
	/// </summary>
	protected float m_currentFloat = 0.0f;
	protected float m_baseHeight = 0.0f;
	protected Vector3 m_vecMovement;
	/// <summary>
	/// Maximum change of m_vecMovement per second. At 60 fps each SetMoveVec call moves it at most
	/// 5/60 ≈ 0.083.
	/// </summary>
	protected float m_movMaxDelta = 5;
	
	protected bool m_bDeathAnimStarted = false;
	protected bool m_bActiveAnims = true;
	
	protected GameObject m_deathFxInstance;
	
	public virtual void Awake(){
	}
	
	public virtual void Init()
	{
		m_vecMovement = new Vector3( 0, 0, 0 );
		m_bDeathAnimStarted = false;	
		m_bActiveAnims = true;
		
		Quaternion leftRot = m_armLeft.transform.localRotation;
		leftRot.eulerAngles = new Vector3( 0,0,0 );
		m_armLeft.transform.localRotation = leftRot;
		
		Quaternion rightRot = m_armRight.transform.localRotation;
		rightRot.eulerAngles = new Vector3( 0,0,0 );
		m_armRight.transform.localRotation = rightRot;
		
		// Sets the death clip to time 0 at speed -1 and plays it, so a later StartDeathAnim (speed
		// 1) replays it forward. m_deathAnim must name a clip on m_otmRoot.
		m_otmRoot.animation[ m_deathAnim ].time = 0.0f;
		m_otmRoot.animation[ m_deathAnim ].speed = -1.0f;
		m_otmRoot.animation.Play( m_deathAnim );
		
		m_baseHeight = m_posOffset.y;
		
		// Only these seven stats come from the table; m_jumpHeight and m_BPrecovery keep their
		// prefab values.
		if( m_overridePrefabStats )
		{
			m_maxHP = mtParams.otmStats[(int)m_otmType].maxHP;
			m_maxBP = mtParams.otmStats[(int)m_otmType].maxBP;
			m_speed = mtParams.otmStats[(int)m_otmType].speed;
			m_jumpDuration = mtParams.otmStats[(int)m_otmType].jumpDuration;
			m_jumpBP = mtParams.otmStats[(int)m_otmType].jumpBP;
			m_searchBP = mtParams.otmStats[(int)m_otmType].searchBP;
			m_spUseBP = mtParams.otmStats[(int)m_otmType].spWepUseBPRate;
			m_spHoldBP = mtParams.otmStats[(int)m_otmType].spWepHoldBPRate;
			m_spChargeTime = mtParams.otmStats[(int)m_otmType].spChargeTime;
		}
		
		// A death effect left from an earlier life is removed, so StartDeathAnim can create a new
		// one.
		if( m_deathFxInstance )
			BelvevexObjectManager.DestroyObject( m_deathFxInstance );
	}
	
	public virtual void Update(){ Run(); }
	protected virtual void Run(){
		if( m_bDeathAnimStarted == false )
		{
			FloatUpdate();
			TorsoUpdate();
			BaseUpdate();
		}
		else
		{
			// After death the body stops bobbing and keeps tilting only while the clip runs.
			if( m_otmRoot.animation.IsPlaying( m_deathAnim ) )
			{
				TorsoUpdate();
				BaseUpdate();
			}
		}
	}
	
	protected virtual void FloatUpdate(){
		if( m_floatEnabled == true )
		{
			m_currentFloat += Time.deltaTime * m_floatSpeed;
			// Sine repeats every 2π, so wrapping at 4π keeps the height continuous while keeping
			// the float value small.
			if( m_currentFloat >= Mathf.PI * 4.0f )
				m_currentFloat -= Mathf.PI * 4.0f;
			
			// With m_floatRange 0.5 the height swings between m_baseHeight - 0.5 and m_baseHeight
			// + 0.5.
			float newHeight = Mathf.Sin( m_currentFloat ) * m_floatRange; 
			
			newHeight += m_baseHeight;	
										
			Vector3 pos = transform.localPosition;
			pos.y = newHeight;
			transform.localPosition = pos;
		}
	}
	
	protected virtual void TorsoUpdate(){	
		/* Rotate towards the Movement Vector */
		Vector3 torsoRot = transform.localEulerAngles;
		// Forward movement pitches the torso. For example, z = 1 with m_maxBodyRot 10 gives 10°.
		// Re-reading the angles after the first write builds the second change on the values Unity
		// stores.
		torsoRot.x = m_maxBodyRot * m_vecMovement.z;
		transform.localEulerAngles = torsoRot;
		torsoRot = transform.localEulerAngles;
		// Negated, so movement toward +x rolls the torso by a negative z angle.
		torsoRot.z = -m_maxBodyRot * m_vecMovement.x;	
		transform.localEulerAngles = torsoRot;
	}
	
	protected virtual void BaseUpdate(){
		/* If we're going to have a base for robot, the base rotation should be separate from torso */
		if( m_base )
		{
			Vector3 baseRot = m_base.transform.localEulerAngles;
			baseRot.x = m_maxBaseRot * m_vecMovement.z;
			m_base.transform.localEulerAngles = baseRot;
			baseRot = m_base.transform.localEulerAngles;
			// Unlike the torso, sideways movement turns the base around y instead of rolling it.
			baseRot.y = m_maxBaseRot * m_vecMovement.x;			
			m_base.transform.localEulerAngles = baseRot;
		}
	}
	
	public virtual void SetMoveVec( Vector3 vec ){
		float movDelta = Time.deltaTime * m_movMaxDelta;
		// The step is capped per frame, so a sudden input such as (1,0,0) after (0,0,0) is reached
		// over about 12 frames at 60 fps.
		m_vecMovement = Vector3.MoveTowards( m_vecMovement, vec, movDelta );
	}
	
	public virtual void SetBaseHeight( float height ){ m_baseHeight = height; }
	public virtual void StartUp(){
		// Rises by m_floatRange per second. Once above m_baseHeight it clamps there and resets the
		// phase, so bobbing restarts from sin(0) = 0 at the base height.
		float newHeight = transform.localPosition.y + m_floatRange * Time.deltaTime;
		Vector3 pos = transform.localPosition;
		pos.y = newHeight;
		transform.localPosition = pos;
		
		if( transform.localPosition.y > m_baseHeight )
		{
			pos = transform.localPosition;
			pos.y = m_baseHeight;
			transform.localPosition = pos;
			m_currentFloat = 0;
		}
		
		m_bActiveAnims = true;
	}
	
	public virtual void StartStun()
	{
		m_floatEnabled = false;
		m_bActiveAnims = false;
		
		// Drops the body two ranges below base; for example, base 3 and range 0.5 give y = 2.
		float newHeight = m_baseHeight - m_floatRange* 2;
		Vector3 pos = transform.localPosition;
		pos.y = newHeight;
		transform.localPosition = pos;
	}
	
	/// <summary>
	/// Floating resumes from the lowered height, but m_bActiveAnims stays false.
	/// </summary>
	public virtual void StopStun(){ m_floatEnabled = true; }
	
	public virtual void StartDeathAnim()
	{
		if( !string.IsNullOrEmpty( m_deathAnim ) )
		{
			m_otmRoot.animation[ m_deathAnim ].speed = 1.0f;
			m_otmRoot.animation.Blend( m_deathAnim );
		}
		
		// At most one effect per life; Init destroys it.
		if( m_deathEffect && m_deathFxInstance == null )
		{
			m_deathFxInstance = BelvevexObjectManager.InstantiateObject( m_deathEffect, transform.position, transform.rotation );
			m_deathFxInstance.transform.parent = transform;
			Vector3 fxPos = m_deathFxInstance.transform.localPosition;
			// The effect is a child of this body, so setting local y to -m_posOffset.y places it
			// back by the body's offset.
			fxPos.y = -m_posOffset.y;
			m_deathFxInstance.transform.localPosition = fxPos;
		}		
		
		m_bDeathAnimStarted = true;
	}
	
	public virtual void Main()
	{
	}
}
