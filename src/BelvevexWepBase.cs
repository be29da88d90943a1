/*
 * Shared behaviour for arm weapons. Fire and StopFire record input, and Update runs a state
 * machine (Idle, Extend, Fire, Retract) that drives the model's animations. Subclasses override
 * LaunchProjectile to spawn shots once the base check passes. Hold-to-fire weapons keep launching
 * while held and reverse their extend from the current frame when released. Single-shot weapons
 * extend once per press, launch up to m_multiFire shots while the fire clip plays, then retract.
 * Launches spend rounds, StartReload begins a countdown, and Update refills the magazine when it
 * ends.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexWepBase : MonoBehaviour
{
	//外部設定パラメータセット----------
	public eWeapon m_type;					//武器の種類
	public GameObject m_projectile;			//プロジェクタイル（弾）
	public GameObject m_fireEffect;			//エフェクト
	public GameObject m_armRoot;			//射線方向（親の時点でオーバーライドしてると効きません）
	public GameObject m_modelRoot;			//武器のモデル
	public eArm m_modelArm = eArm.None;				//武器の装備位置（AorB) prefabでの初期値をオーバーライドするときはこちらも
	public float m_fireDelay = 0.0f;		//撃つときの硬直／ディレイ
	public float m_reloadTime = 0.0f;		//リロードタイム
	public float m_magCap = 0.0f;			//マガジン容量
	public float m_multiFire = 1.0f;		//一回の射撃でどのくらいの弾数を放出するか
	public float m_muzzleVelocity = 0.0f;	//発射速度
	public float m_range = 0.0f;			//最大射程

	public float m_immobileTime = 0.0f;		//移動停止する時間
	public bool m_immobileOnExtend = false;	//伸ばし始めの時点で停止するかどうか

	public Transform m_spawnTrans;			//弾の発射位置
	public float m_spawnOffset = 0.0f;		//発射位置からのオフセット

	public float m_maxAngularVelo = 3.14159f;//レティクルを向ける最大の角速度
	public bool m_bAutoAim = true;			//位置取得等にターゲット補正をかけるかどうか
	public bool m_bHoldToFire = false;		//押しっぱなしが撃てるかどうか（デフォルトでなく一部武器のオーバーライド用）
	public bool m_overridePrefabStats = false;//prefabの設定を外部の値で上書きするかどうか
	
	//アニメーション名------------
	public string m_animIdle;			//プライマリアニメーション
	public string m_animExtend;		//ニュウッ！と伸びるアニメーション
	public string m_animFire;			//発射キー視点を配置するアニメーション
	public string m_animRetract;				//元に戻る or 死ぬアニメーション
	public bool m_bReverseExtend = false;		//工数的にアニメーション逆再生ではなく、戻しだけ用用意したパターンの時用

	//サウンド	--------------------
	public bool	m_bExtendSfx  = false;						//伸び開始で出すかどうか
	public kySoundList		m_extendSfx = kySoundList.OTM_MOT01A_01_b;	//足<<「ポヒュゥ〜―ン」
	

	//内部設定データ--------------
	protected Component m_subTypeComp;
	
	protected GameObject m_owner;					//持ち主
	protected BelvevexOTMController m_ownerOTM = null;		//持ち主はOTMか
	protected eArm m_arm;				//装備する位置
	protected bool m_modelReversed = false;
	
	protected eWepState m_wepState;		//利き腕の状態
	protected Vector3 m_vecTarget;				//ターゲット位置
	protected GameObject m_target;						//ターゲット

	protected float m_lastFire;					//最後に撃った時間
	
	protected int m_magAmmo;						//マガジンの残弾数
	/// <summary>
	/// Shots launched in the current volley; reset when a single-shot extend starts and compared
	/// against m_multiFire.
	/// </summary>
	protected int m_fireCount;					//一回の射撃で何発撃っているか
	protected float m_reloadTimer;				//リロードが終わるまでのカウンター
	protected bool m_bReloading = false;			//リロード中かどうか

	protected bool m_bLockedOn = false;			//ターゲットロックしてるかどうか
	protected bool m_fireHold = false;				//押しっぱなしで撃っているかどうか
	
	protected Transform m_armTransform;
	
	protected kySoundManager m_sound_manager;
	public kySoundList m_se_no = kySoundList.OTM_FIRE01_a; 	//"ちゅ〜ん,サードパーソン撃ちしたとき"

	public BelvevexWepBase() {
		m_modelArm = eArm.None;
		m_multiFire = 1.0f;
		m_maxAngularVelo = 3.14159f;
		m_bAutoAim = true; //from Wep3Rifle 
		m_extendSfx = kySoundList.OTM_MOT01A_01_b;
		m_bFireReady = true;
		m_se_no = kySoundList.OTM_FIRE01_a;
	}
	// from Wep2 ロケお
	//射撃用の連続起動用の動作フラグ
	protected bool m_bFireReady = true;
	//---------------------------------
	// init
	//---------------------------------
	public virtual void  Awake ()	{	Init(); }

	// from wep1 ガトられ
	//awake
	public virtual void  Init ()
	{
		m_wepState = eWepState.Idle;
		m_fireHold = false;
		
		//---------------------------------
		// can reset value from script.
		//---------------------------------
		m_bFireReady = true;			//射撃用の連続起動用の動作フラグ
		m_bReloading = false;
		// With m_overridePrefabStats, prefab values are replaced from mtParams: normal weapons by
		// their own type, SP weapons by the robot type. Muzzle speed is the table speed times
		// three, so 20 becomes 60.
		if(m_overridePrefabStats)
		{
			if (m_type != eWeapon.SP){
				m_muzzleVelocity = mtParams.wepStats[(int)m_type].speed * 3f;
				m_magCap = mtParams.wepStats[(int)m_type].ammo;
				m_multiFire = mtParams.wepStats[(int)m_type].multifire;
				m_reloadTime = mtParams.wepStats[(int)m_type].reloadTime;
				m_bHoldToFire = mtParams.wepStats[(int)m_type].automatic;
				m_bAutoAim = mtParams.wepStats[(int)m_type].autoAim;
				m_modelArm = mtParams.wepStats[(int)m_type].modelArm;
				m_range = mtParams.wepStats[(int)m_type].range;
			}else{
				// SP weapons take stats by the robot type, read from a BelvevexOtmBase on this same
				// object.
				eOTM otmType = ((BelvevexOtmBase)this.GetComponent(typeof(BelvevexOtmBase))).m_otmType;
				m_muzzleVelocity = mtParams.spWepStats[(int)otmType].speed * 3f;
				m_magCap = mtParams.spWepStats[(int)otmType].ammo;
				m_multiFire = mtParams.spWepStats[(int)otmType].multifire;
				m_reloadTime = mtParams.spWepStats[(int)otmType].reloadTime;
				m_range = mtParams.spWepStats[(int)otmType].range;
			}
		}
		// Auto-aim ends up off after Init, whatever the prefab or table set.
		m_bAutoAim = false;
		
		// The magazine starts full; a fractional capacity truncates, so 7.9 gives 7 rounds.
		m_magAmmo = (int)m_magCap;
		
		// m_armTransform is set only here, and SetVecTarget rotates it, so any weapon that aims
		// needs m_armRoot.
		if(m_armRoot)		m_armTransform = m_armRoot.transform;
		
		if(BelvevexGame.Instance()) m_sound_manager = BelvevexGame.GetSoundManager();
	}
	

	// from Wep1 ガトられ
	//---------------------------------
	public virtual void  Update ()
	{
		//四肢
		if(m_bHoldToFire){
			// Hold-to-fire: Extend waits for the extend clip to end while the button is held. A
			// release mid-extend plays that clip backward from its current time, so the arm
			// retracts from where it is.
			switch (m_wepState){
				case eWepState.Idle:												break;				//伸ばしていない
				case eWepState.Extend:
					if(m_fireHold){
						if(!m_modelRoot.animation.IsPlaying(m_animExtend))	m_wepState = eWepState.Fire;
					} else {
						if( m_modelRoot.animation.IsPlaying(m_animExtend) ){
							float playingTime = m_modelRoot.animation[m_animExtend].time;
							m_modelRoot.animation.Stop( m_animExtend );
							RetractWep( playingTime );
						} else {
							RetractWep();
						}
					}
					break;	//伸ばして射撃準備
				case eWepState.Fire:
					if(m_fireHold && !m_bReloading)			LaunchProjectile();
					else									RetractWep();
					break;	//発射
				case eWepState.Retract:
					if(m_fireHold && !m_bReloading){
						if( m_modelRoot.animation.IsPlaying(m_animRetract) ){
							float playingTime;
							if(m_bReverseExtend){
								playingTime = m_modelRoot.animation[m_animRetract].time;
							} else {
								// Resuming mid-retract maps retract progress to extend time: with
								// a 1.0 s extend clip and the retract at 0.3 s, the extend
								// restarts at 0.7 s. A reversed retract clip already runs
								// backward, so its time is used as it stands.
								playingTime = m_modelRoot.animation[m_animExtend].length - m_modelRoot.animation[m_animRetract].time;
							}
							ExtendWep( playingTime );
						} else {
							ExtendWep();
						}
					} else {
						if(!m_modelRoot.animation.IsPlaying(m_animRetract))	m_wepState = eWepState.Idle;		//戻す
					}
					break;
			}
		} else {
			switch (m_wepState){
				case eWepState.Idle:													break;				//伸ばしていない
				// Single-shot: once the extend clip ends, the fire clip plays and LaunchProjectile
				// is tried every frame until that clip ends; then the arm retracts.
				case eWepState.Extend:
					if(!m_modelRoot.animation.IsPlaying(m_animExtend)){
						m_wepState = eWepState.Fire;
						m_modelRoot.animation.Play(m_animFire);
					}
					break;	//伸ばして射撃準備
				case eWepState.Fire:
					LaunchProjectile();
					if(!m_modelRoot.animation.IsPlaying(m_animFire))	RetractWep();
					break;	//発射
				case eWepState.Retract:
					if(!m_modelRoot.animation.IsPlaying(m_animRetract))	m_wepState = eWepState.Idle	;	//戻す
					break;
			}
		}
		
		//require
		if (m_bReloading)		Reloading();				//リロード中なら処理
	}
	
	public virtual void  SetOwner ( GameObject owner  )	{	m_owner = owner; m_ownerOTM = (BelvevexOTMController)owner.GetComponent(typeof(BelvevexOTMController));}//set owner myself object(camera or weapon)
	public virtual void  SetArm ( eArm arm  )				{ 	m_arm = arm;	}
		
	//モデルを反転させる
	public virtual void ReverseModel ()
	{
		// Mirrors the model with a negative scale and turns the spawn point and aim root 180
		// degrees about X; the flag makes SetVecTarget apply the same turn to its target rotation.
		m_modelReversed = true;
		transform.localScale = new Vector3(-1, -1, -1);
		m_spawnTrans.localRotation = m_spawnTrans.localRotation * Quaternion.Euler(180, 0, 0);
		m_armRoot.transform.localRotation = m_armRoot.transform.localRotation * Quaternion.Euler(180, 0, 0);
	}
	
	//伸ばしてくるアニメ
	protected virtual void  ExtendWep ( float time )
	{
		m_modelRoot.animation[m_animExtend].time = time;
		ExtendWep();
	}

	public virtual void  ExtendWep ()
	{
		m_wepState = eWepState.Extend;
		// The state changes even when the model lacks the clip; Update then moves on as soon as it
		// sees no extend playing.
		if( m_modelRoot.animation[m_animExtend] ){
			m_modelRoot.animation[m_animExtend].speed = 1.0f;
			m_modelRoot.animation.Play(m_animExtend);
		}
                // 音の発生（初動）
		if(m_bExtendSfx)											m_sound_manager.play((int) m_extendSfx, false);  //足<<「ポヒュゥ〜―ン」
	}
	
	protected virtual void  RetractWep ( float time )
	{
		m_wepState = eWepState.Retract;
		if( m_modelRoot.animation[m_animExtend] ){
			// Negative speed plays the extend clip backward from the given time, retracting from
			// the current pose.
			m_modelRoot.animation[m_animExtend].speed = -1.0f;
			m_modelRoot.animation[m_animExtend].time = time;
			m_modelRoot.animation.Play(m_animExtend);
		}
	}
	
	
	protected virtual void  RetractWep ()
	{
		m_wepState = eWepState.Retract;
		
		if( m_modelRoot.animation[m_animRetract] ){
			// Where the retract is authored like an extend clip, it is played backward from its
			// end.
			if(m_bReverseExtend){
				m_modelRoot.animation[m_animRetract].speed = -1.0f;
				m_modelRoot.animation[m_animRetract].time = m_modelRoot.animation[m_animRetract].length;
			}
			m_modelRoot.animation.Play(m_animRetract);
		}
	}
	
	//ターゲットをロックするメソッド
	public virtual void SetVecTarget (Vector3 vec  )
	{
		m_vecTarget = vec;
		
		Vector3 directV = m_vecTarget - m_spawnTrans.position;
		Vector3 myDownV = (transform.rotation * Vector3.down);
		// bias is how far the target lies along the weapon's down axis. Below 20, directV is
		// pushed along down until that component is exactly 20, so a bias of 5 adds 15 units.
		float bias = Vector3.Dot(myDownV, directV);
		float biasMax = 20f;// てきと〜
		if(bias < biasMax){
			myDownV *= (bias - biasMax);
			directV -= myDownV;
		}
		directV.Normalize();

		
		// The weapon's forward axis serves as up for the look rotation. RotateTowards turns the
		// arm by at most m_maxAngularVelo degrees per call, so large changes take several frames.
		Vector3 upV = (transform.rotation * Vector3.forward);
		Quaternion targetRot = Quaternion.LookRotation(directV, upV);
		if(m_modelReversed)	targetRot *= Quaternion.Euler(180, 0, 0);
		m_armTransform.rotation = Quaternion.RotateTowards(m_armTransform.rotation, targetRot, m_maxAngularVelo);
	}
	
	//ターゲットのロックオン情報
	public virtual void SetTarget (GameObject target )
	{
		m_target = target;
		
		if(target){
			m_bLockedOn = true;
			
			//仮算出
			Vector3 directV = target.transform.position - m_spawnTrans.position;
			// Leads the target once: travel time is distance over muzzle speed. For example, 30
			// units at a speed of 60 gives 0.5 s, so a target moving 10 units/s along x is aimed
			// at 5 units ahead. The target needs a Rigidbody.
			float estimatedTime = directV.magnitude / m_muzzleVelocity;
			Vector3 newTargetPos = target.transform.position + (target.rigidbody.velocity * estimatedTime);

			//本算出
			SetVecTarget(newTargetPos);
		} else {
			m_bLockedOn = false;
		}
	}
	
	//-----------------------------------------------------
	//action
	//-----------------------------------------------------
	// 発射口を伸ばす
	public virtual void  Fire (){
		//リロード中なら撃てない。
		if(m_bReloading)	return;
		
		//自動生成武器なら、
		if(m_bHoldToFire){
			// Hold-to-fire only records the press here; Update does the launching, and the extend
			// starts only from Idle.
			m_fireHold = true;	//撃ってるフラグを発火
			//伸ばしはじめていない場合にはじめる
			if(m_wepState == eWepState.Idle){
				ExtendWep();
			}
			
		} 
		//単発電撃ち
		else {
			// Single-shot firing needs m_bFireReady, which is cleared when an extend starts and
			// restored only by a StopFire while Idle, so each press yields at most one volley.
			if(!m_bFireReady)	return;
			
			if(m_wepState == eWepState.Idle){
				m_bFireReady = false;
				ExtendWep();
				// Weapons set to freeze on extend stop the owner here rather than on each launch.
				if(m_immobileOnExtend && m_immobileTime > 0)	((BelvevexOTMController) m_owner.GetComponent(typeof(BelvevexOTMController))).StartImmobile(  m_immobileTime );
				m_fireCount = 0;
			}
		}
	}
	
	public virtual void  StopFire (){
		if(m_bHoldToFire){
			m_fireHold = false;
		} else {
			// Readiness comes back only if the release arrives while the weapon is Idle.
			if(m_wepState == eWepState.Idle)	m_bFireReady = true;		//連続射撃用次の発射準備
		}
	}
	
	// 打つの止める？意味不・・著しく1 exact the mouthpiece ないな
	public virtual void  StopFiring (){
	}

	//デッド時にとる挙動
	public virtual void  DeadStop (){
		// Only an extending weapon reacts; one already firing or retracting is left to the state
		// machine.
		if(m_wepState == eWepState.Extend){
			if( m_modelRoot.animation.IsPlaying(m_animExtend) ){	//伸ばしてるとちゅう
				// The extend clip reverses from where it is now, read before Stop rewinds it.
				float time = m_modelRoot.animation[m_animExtend].time;
				m_modelRoot.animation.Stop( m_animExtend );
				RetractWep( time );
			} else {
				RetractWep();
			}
		}
	}

	//-----------------------------------------------------
	//data Reference
	//-----------------------------------------------------	
	public virtual float GetRange ()		{	return m_range;				}
	public virtual eWepState GetState ()		{	return m_wepState;			}
	/// <summary>
	/// Fraction of the reload done: a 2 s reload with 0.5 s left gives 0.75.
	/// </summary>
	public virtual float GetReloadPercentDone ()	{	return (m_reloadTime - m_reloadTimer) / m_reloadTime;	}
	public virtual bool  IsReloading ()		{	return m_bReloading;		}
	public virtual int   GetMagAmmo ()			{	return m_magAmmo;	}

	//-----------------------------------------------------
	//action (runtime)
	//-----------------------------------------------------	
	//-------------------------------------
	// 実際にPrefab化されるほうの実射撃処理
	//-------------------------------------
	public virtual bool LaunchProjectile	()
	{
		//発射条件無視
		if ( (Time.time - m_lastFire < m_fireDelay)		// 発射間隔以下で発射を試みた。
			||  m_bReloading ){		// リロード中に発射を試みた。
			// A launch is refused within m_fireDelay of the last shot or while reloading.
			return false;
		}

		// （押しっぱなしで撃ち放題ではない）武器で、かつ複数射出武器ならループで複数複製する。
		if ( m_bHoldToFire == false  &&  m_fireCount >= m_multiFire )		return false;
		//射撃確立ディレイ付きの場合
		else {
			//動かなくする
			if(!m_immobileOnExtend && m_immobileTime > 0)	((BelvevexOTMController) m_owner.GetComponent(typeof(BelvevexOTMController))).StartImmobile(  m_immobileTime );
			
			// 音の発生 fire sound
			m_sound_manager.play((int)m_se_no, transform.position , false);	//ちゅ～ん,サードパーソン撃ちしたとき  for weapno.6
			// A passing check counts the shot and stamps its time. With m_multiFire 3, a
			// single-shot volley lets counts 0, 1 and 2 through and refuses the fourth try.
			m_fireCount++;
			m_lastFire = Time.time;
		}
		// True only tells the subclass to spawn its shot and spend ammo; this method spawns
		// nothing itself.
		return true;
	}
	
	//-------------------------------------
	//ミサイル自身の初期化
	//-------------------------------------
	virtual protected GameObject CreateSingleProjectile(
		Vector3 vecPos, Quaternion rotation, Vector3 initVelo )
	{
		//プロジェクタイルを生成
		GameObject goProj = BelvevexObjectManager.InstantiateObject (m_projectile, vecPos, rotation);
		
		//有効状態なら。
		if (goProj)
		{
			BelvevexProjBase projBase = (BelvevexProjBase)goProj.GetComponent(typeof(BelvevexProjBase));
			projBase.SetInitialVelocity(initVelo);	//初速を設定
			projBase.SetOwner(m_owner);
			projBase.SetArm(m_arm);
			if(m_overridePrefabStats){
				// With overridden stats, the projectile lives just long enough to cover the range:
				// a range of 120 at speed 60 gives 2 s.
				if(m_muzzleVelocity > 0)	projBase.m_lifeTime = m_range / m_muzzleVelocity;
				else						projBase.m_lifeTime = 1.0f;		
			}
		}
		
		return goProj;
	}
	
	//-------------------------------------
	// リロード開始
	//-------------------------------------
	protected virtual void StartReload ()
	{
		// Keeps a running reload from restarting its timer.
		if (m_bReloading)	return;
		
		m_bReloading = true;
		m_reloadTimer = m_reloadTime;
	}
	
	//-------------------------------------
	// リロード処理群
	//-------------------------------------
	protected virtual void Reloading ()
	{
		//リロード終了
		m_reloadTimer -= Time.deltaTime;
		// The reload ends once the timer reaches zero, refilling the magazine to the truncated
		// capacity; Update calls this only while reloading.
		if (m_reloadTimer <= 0)
		{
			m_bReloading	= false;
			m_magAmmo 		= (int)m_magCap;
			m_reloadTimer	= 0;
		}
	}
	
	
	//-----------------------------------------------------
	//main
	//-----------------------------------------------------
	public virtual void  Main (){}

}
