/*
 * Runs one battle scene as a single kept MonoBehaviour. Init builds the stage, spawn points, the
 * player and enemy loadouts and the HUD from the stored game info. After that, each Update calls
 * Run, which steps eGameState from none through ready, play and balance to result, retry, end and
 * loading. While the game is not paused, Run ticks the player and enemies, turns touch drags and
 * buttons into player commands, runs enemy AI and calls CheckEndConditions, which moves to the
 * result state through GameWin, GameLose or GameTimeout. Pausing sets Time.timeScale and
 * m_bPaused, which the pause button, the result dialogs and the tutorial script all share. A retry
 * raises the match record's retry count and then calls RestartGame, which weakens the enemies
 * according to that count.
 */
using UnityEngine;

using UnityScript.Lang;

[System.Serializable]
public class BelvevexGame : MonoBehaviour
{
	#region Constants
	/// <summary>
	/// Run acts on these in this order. none waits for the stage camera, ready waits for the Ready
	/// HUD clip, play and balance are the live match, result, retry and end handle the outro, and
	/// loading makes Run return before anything else happens.
	/// </summary>
	[System.Serializable]
	public enum eGameState
	{
		none,
		intro,
		ready,
		play,
		balance,
		result,
		retry,
		end,
		loading,
		num
	};
	
	/// <summary>
	/// Tutorial moves through these in declaration order, from none to end. Each stage opens one or
	/// more tutorial dialogs and waits for a press or an in-game event.
	/// </summary>
	[System.Serializable]
	public enum eTutorialState
	{
		none,
		start,
		winCons,
		cursor,
		camera,
		movement,
		attack,
		wepSwitch,
		sp,
		jump,
		search,
		recover,
		balanceError,
		end,
		num
	}
	#endregion Constants
	#region Members
	// Accesible via inspector
	public GameObject m_Player;
	/// <summary>
	/// Init reads entries 0 to 2 unconditionally, so the array needs at least three elements even
	/// when fewer enemies fight. Only the first m_enemyNum get weapons and spawn.
	/// </summary>
	public GameObject[] m_Enemy;
	public Camera m_camera;
	/// <summary>
	/// Enabled in place of m_camera while the player is in the balance state.
	/// </summary>
	public Camera m_fpsCamera;
	public GameObject m_lighting;
	public BelvevexGUIManager m_guiManager;
	public kyHudControl m_kyHUD;
	public kySoundManager m_kySoundMan;
	/// <summary>
	/// Its balance_active and balance_result flags decide when and how the balance state ends.
	/// </summary>
	public dtTouchManager m_dtBalanceError;
	public dtHpGauge m_hpManager;
	public LoadGame m_loadScreen;
	
	/// <summary>
	/// Set by the first Awake. Every static accessor below dereferences it.
	/// </summary>
	protected static BelvevexGame m_instance;
	// Private members
	protected bool m_initialized = false;
	protected BelvevexGame.eGameState m_gameState;
	/// <summary>
	/// Sub-step inside a game state. Only the survival result path uses it: 0 opens the result
	/// dialog, 1 waits for its first button. Init and RestartGame reset it to 0.
	/// </summary>
	protected int m_gameSubState;
	protected BelvevexGame.eTutorialState m_tutorialState;
	/// <summary>
	/// Sub-step inside the current tutorial stage. Each stage starts at 0 when it is entered.
	/// </summary>
	protected int m_tutorialSubState;
	
	// Game info
	protected BelvevexGameInfo m_gameInfo;
	/// <summary>
	/// Points at whichever of the two cameras is enabled. GetCurrentCamera returns it.
	/// </summary>
	protected Camera m_currCamera;
    protected bool m_bPaused = false;
	protected bool m_bAIEnabled = true;
	protected bool m_bRetry = false;
	protected bool m_bTimeout = false;
	
	/// <summary>
	/// Set by a pause-button click. The actual pause waits until the FixTimer HUD clip stops
	/// playing.
	/// </summary>
	protected bool m_bDeferredPauseCommand = false;
	/// <summary>
	/// Cached so SetPadEnable and SetPointerEnable only call the GUI manager when the value
	/// changes. m_pointerActive also masks the aim button every frame in Run.
	/// </summary>
	protected bool m_padActive = true;
	protected bool m_pointerActive = true;
	
	// Framework-y thingys
	protected float m_timeRemaining;
	protected float m_timeElapsed;
	/// <summary>
	/// Seconds the result is shown before the next step. The end state also waits at least this
	/// long.
	/// </summary>
	protected float m_endDuration = 3.0f;
	/// <summary>
	/// Reset to 0 by StartResultStateCommon and by EndFade. It grows by scaled time, so it stalls
	/// while Time.timeScale is 0.
	/// </summary>
	protected float m_endTimer;
	/// <summary>
	/// Uses Time.deltaTime, which is 0 while the game is paused. Time spent reading a dialog
	/// therefore adds nothing, and only unpaused trial time counts.
	/// </summary>
	protected float m_tutStateElapsed;
	
	// Players etc
	protected int m_deadCount;
	/// <summary>
	/// Index 0 is the player's spawn. Indices 1 to 3 are used by enemy j at j+1.
	/// </summary>
	protected Transform[] m_spawnPos;
	protected BelvevexPlayer m_scrPlayer;
	protected BelvevexEnemy[] m_scrEnemy;
	protected dtStageStartCameraManager m_dtStageCamera;
	protected BelvevexWepBase m_playerWepL;
	protected BelvevexWepBase m_playerWepR;
	protected BelvevexWepBase m_playerWepSP;
	
	// Sound
	protected int m_sndIDReload = -999;
	protected int m_sndIDRecover = -999;
	protected int m_sndIdBgm = -999;
	
	// HP
	protected float m_displayedHP;				// Represents the currently displaying HP, for lerping
	protected float m_dispSpeed = 300.0f;		// Speed of the number change, use custom unit instead of lerp
	#endregion Members

	#region Constructors
	/// <summary>
	/// Minimum seconds a tutorial stage must last before m_bStateCondition may advance it.
	/// </summary>
	protected float m_stateMinTime;
	/// <summary>
	/// Set when a tutorial stage's last dialog is confirmed. Cleared when the next stage opens.
	/// </summary>
	protected bool m_bStateCondition;
	/// <summary>
	/// Cleared when the SP tutorial stage begins.
	/// </summary>
	protected bool m_bTutSPFired;
	#endregion Constructors

	#region Member Functions
	/// <summary>
	/// Only the first BelvevexGame instance is kept. Any later one destroys its whole GameObject.
	/// </summary>
	public virtual void Awake()
	{
		if( !m_instance )
		{
			m_instance = this;
			// Init runs inside Awake, so the stage, parts and HUD exist before this object's first
			// Update.
			Init();
		}
		else
		{
			Destroy( this.gameObject );
		}
	}
	
	/// <summary>
	/// Returns the kept instance, or null before any Awake has run.
	/// </summary>
	public static BelvevexGame Instance()
	{
		return m_instance;
	}
	
	/// <summary>
	/// Builds the match in dependency order. The stage comes before its spawn points and camera,
	/// the weapon parts come before UpdateHUD reads their ammo, and HUD setup comes before the
	/// final unpause and BGM.
	/// </summary>
	public virtual void Init()
	{
		
		// This only logs. Init still runs in full a second time.
		if( m_initialized )		// Extra protection against double Init(). Without this, there's a problem with the rank score at the end
			Debug.Log( "WARNING : DOUBLE INIT" );
		
		m_gameState = eGameState.none;
		m_gameSubState = 0;
		
		m_scrPlayer = m_Player.GetComponent( typeof( BelvevexPlayer ) ) as BelvevexPlayer;
		
		m_gameInfo = BelvevexUserOptions.GetGameInfo();
		
		// Clears the stored result. GameWin, GameLose, GameDraw and GameTimeout set it again.
		BelvevexUserOptions.SetResult( eResult.none );
		// The match record is created only if missing and is kept across retries. Its m_retry
		// skips the stage intro camera and sets the enemy HP handicap.
		if( BelvevexUserOptions.GetMatchRecord() == null )
			BelvevexUserOptions.ResetMatchRecord();
		
		// Instantiate the stage first
		GameObject stage = (UnityEngine.Object.Instantiate( BelvevexPrefabLoader.GetStage( m_gameInfo.m_stage ),
															Vector3.zero, Quaternion.identity ) as GameObject);
		
		// Create the spawnpoints
		string simpleStageName;
		// Unity appends "(Clone)" to instantiated names, so the prefab's own name is used to build
		// the child paths such as "<stage>_pos/CHR_01".
		simpleStageName = BelvevexPrefabLoader.GetStage( m_gameInfo.m_stage ).name;
		
		m_spawnPos = new Transform[4];
		m_spawnPos[0] = stage.transform.Find( simpleStageName + "_pos/CHR_01" );
		m_spawnPos[1] = stage.transform.Find( simpleStageName + "_pos/CHR_02" );
		m_spawnPos[2] = stage.transform.Find( simpleStageName + "_pos/CHR_03" );
		m_spawnPos[3] = stage.transform.Find( simpleStageName + "_pos/CHR_04" );
		int i;
		for (i = 0; i < 4; i++)
		{
			// A missing spawn point falls back to this object's transform. Several missing points
			// share that one transform, so it is raised once per miss: with CHR_03 and CHR_04 both
			// absent it ends 6 units up.
			if( !m_spawnPos[i] )
				m_spawnPos[i] = this.transform;
			
			Vector3 spawnPos = m_spawnPos[i].position;
			// Moves the stage's own spawn transforms up by 3. Init runs once per scene load, and
			// RestartGame reuses the raised positions.
			spawnPos.y += 3;
			m_spawnPos[i].position = spawnPos;
		}
		
		// Get the stage camera if exist
		m_dtStageCamera = stage.transform.Find( simpleStageName + "_camera" ).GetComponent( typeof( dtStageStartCameraManager ) ) as dtStageStartCameraManager;
		// The stage intro camera plays only in timed, non-tutorial modes on the first attempt. Any
		// retry (m_retry > 0) skips it.
		if( m_gameInfo.m_gameMode == eGameMode.FREE || m_gameInfo.m_gameMode == eGameMode.TUTORIAL || BelvevexUserOptions.GetMatchRecord().m_retry > 0 )
			m_dtStageCamera.active_flg = false;
		else
			m_dtStageCamera.active_flg = true;
		
		// Instantiate the players and enemies
		GameObject part;
		
		// OTM
		part = (UnityEngine.Object.Instantiate( BelvevexPrefabLoader.GetOTM( m_gameInfo.m_playerOTM ),
														Vector3.zero, Quaternion.identity ) as GameObject);
		m_scrPlayer.SetOTM( part );
		// The SP weapon component comes from the OTM part, not from a weapon prefab. UpdateHUD
		// reads its reload state each frame.
		m_playerWepSP = part.GetComponent( typeof( BelvevexWepSPBase ) ) as BelvevexWepSPBase;
		
		// Right Weapon
		part = (UnityEngine.Object.Instantiate( BelvevexPrefabLoader.GetWeapon( m_gameInfo.m_playerWepRight ),
														Vector3.zero, Quaternion.identity ) as GameObject);
		m_scrPlayer.SetWeaponR( part );
		m_playerWepR = part.GetComponent( typeof( BelvevexWepBase ) ) as BelvevexWepBase;
		
		// Left Weapon
		part = (UnityEngine.Object.Instantiate( BelvevexPrefabLoader.GetWeapon( m_gameInfo.m_playerWepLeft ),
														Vector3.zero, Quaternion.identity ) as GameObject);
		m_scrPlayer.SetWeaponL( part );
		m_playerWepL = part.GetComponent( typeof( BelvevexWepBase ) ) as BelvevexWepBase;
		
		m_scrPlayer.SetWepEnabled( eArm.LEFT, true );
		m_scrPlayer.SetWepEnabled( eArm.RIGHT, true );
		
		// Places the player at spawn 0, sets max HP to the current HP and snaps the displayed HP.
		// It runs after the three parts are attached.
		RespawnPlayer();
		
		//**************************************************************************************
		
		m_scrEnemy = new BelvevexEnemy[3];
		int j;
		for (j = 0; j < 3; j++)
			m_scrEnemy[j] = m_Enemy[j].GetComponent( typeof( BelvevexEnemy ) ) as BelvevexEnemy;
		
		// Only the first m_enemyNum enemies get an OTM and two weapons. Each is respawned at spawn
		// j+1, because spawn 0 belongs to the player.
		for (j = 0; j < m_gameInfo.m_enemyNum; j++)
		{
			// OTM
			part = (UnityEngine.Object.Instantiate( BelvevexPrefabLoader.GetOTM( m_gameInfo.m_enemyOTMs[j] ),
														Vector3.zero, Quaternion.identity ) as GameObject);
			m_scrEnemy[j].SetOTM( part );
			
			// Right Weapon
			part = (UnityEngine.Object.Instantiate( BelvevexPrefabLoader.GetWeapon( m_gameInfo.m_enemyWepR[j] ),
														Vector3.zero, Quaternion.identity ) as GameObject);
			m_scrEnemy[j].SetWeaponR( part );
		
			// Left Weapon
			part = (UnityEngine.Object.Instantiate( BelvevexPrefabLoader.GetWeapon( m_gameInfo.m_enemyWepL[j] ),
														Vector3.zero, Quaternion.identity ) as GameObject);
			m_scrEnemy[j].SetWeaponL( part );
			
			RespawnController( m_scrEnemy[j], j+1 );
		}
		// The tutorial starts with enemy AI off. Its end stage turns the AI back on.
		if( m_gameInfo.m_gameMode == eGameMode.TUTORIAL )
			m_bAIEnabled = false;
		
		
		//**************************************************************************************
		
		(m_camera.GetComponent( typeof( BelvevexSmoothFollow ) ) as BelvevexSmoothFollow).ResetView();
		m_currCamera = m_camera;
		
		// Timed modes start from m_gameTime. m_gameInfo.m_timeRemaining stays 0 until GameWin
		// copies the real remaining time into it.
		if( m_gameInfo.m_gameMode == eGameMode.FREE || m_gameInfo.m_gameMode == eGameMode.TUTORIAL )
			m_timeRemaining = 0;
		else
		{
			m_timeRemaining = m_gameInfo.m_gameTime;
			m_timeElapsed = 0.0f;
			m_gameInfo.m_timeRemaining = 0;
		}
		
		m_deadCount = 0;
		m_gameInfo.m_kills = 0;
		
		// Resets the GUI first, so the state changes below apply to freshly initialised buttons.
		m_guiManager.Init();
		
		// Disable all HUD
		int iu;
		// Assumes the eight direction arrows are consecutive enum values starting at Arrow01. The
		// same loop appears in Run.
		for( iu = 0 ; iu < 8 ; iu++ ) { m_kyHUD.setSpriteEnable( (kyHudSprite)((int)kyHudSprite.Arrow01 + iu), false ); }
		m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Off, false );
		m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Off, false );
		m_kyHUD.setSpriteEnable( kyHudSprite.Body_Off, false );
		m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Gauge, false );
		m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Gauge, false );
		m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeRed, false );
		m_kyHUD.setSpriteEnable( kyHudSprite.BodyR_GaugeRed, false );
		m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeYellow, false );
		m_kyHUD.setSpriteEnable( kyHudSprite.BodyR_GaugeYellow, false );
		m_kyHUD.setSpriteEnable( kyHudSprite.Ball01, false );
		m_kyHUD.setSpriteEnable( kyHudSprite.Ball02, false );
		
		(m_guiManager.GetGUIObj( (int) eGUIButton.aim ).GetComponent( typeof( BelvevexGUIPointer ) ) as BelvevexGUIPointer).SetState( BelvevexGUIPointer.ePointerState.neutral );
		
		UpdateHUD();
		
		// The HUD stays hidden during the stage intro. Run re-enables it when leaving the none
		// state.
		m_kyHUD.setHUDEnable( false );
		
		// The first call with true does nothing, because m_pointerActive already starts true.
		SetPointerEnable( BelvevexUserOptions.GetCursorDragEnabled() );
		
		// Pause game stuff
		m_bPaused = true;
		UnPauseGame();
		// The cast binds first and % comes before +, so the track is 2 + stage % 2. Stage 0 gives
		// 2, stage 1 gives 3, stage 4 gives 2.
		m_sndIdBgm = m_kySoundMan.play( 2 + (int) m_gameInfo.m_stage % 2 , true );	// HACK, just do it.
		
		m_initialized = true;
		
		Debug.Log( "Game Initialized" );
	}
	
	// Called only after game becomes lose/win/timeout
	public virtual void RestartGame()
	{
		// Re-runs the per-round part of Init without rebuilding the stage or parts. Run calls it
		// from the end state after a retry has raised m_retry.
		m_guiManager.Init();
		
		// Start from ready state again
		m_gameState = eGameState.none;
		m_gameSubState = 0;
		
		//**************************************************************************************
		
		RespawnPlayer();
		
		int i;
		for (i = 0; i < m_gameInfo.m_enemyNum; i++)
		{
			RespawnController( m_scrEnemy[i], i+1 );
			
			float hp_handicap;
			hp_handicap = 0;
			// Enemy HP scale per retry count: 1 gives 0.75, 2 or more gives 0.5 after the cap.
			// Because m_retry is raised before this runs, even the first restart applies 0.75.
			hp_handicap = BelvevexUserOptions.GetMatchRecord().m_retry;
			if( hp_handicap > 2 ) hp_handicap = 2;
			hp_handicap = 1.0f - (hp_handicap * 0.25f);
			Debug.Log( "Handicap : " + hp_handicap );
			m_scrEnemy[i].SetHPHandicap( hp_handicap );		// Hack
			
			// Resets the HP gauge for enemy index i, matching the index passed to
			// RespawnController.
			m_hpManager.Reset( i );
		}
		
		
		//**************************************************************************************
		
		if( m_gameInfo.m_gameMode == eGameMode.FREE || m_gameInfo.m_gameMode == eGameMode.TUTORIAL )
			m_timeRemaining = 0;
		else
		{
			m_timeRemaining = m_gameInfo.m_gameTime;
			m_timeElapsed = 0.0f;
			m_gameInfo.m_timeRemaining = 0;
		}
		
		m_scrPlayer.SetWepEnabled( eArm.LEFT, true );
		m_scrPlayer.SetWepEnabled( eArm.RIGHT, true );
		// Same default loadout as RespawnPlayer: both arms on, the SP (spirit) slot off.
		m_scrPlayer.SetWepEnabled( eArm.SPIRIT, false );
		
		UpdateHUD();
		// Syncs the on/off arm and body sprites with the loadout just set.
		UpdateHUDWepButtons();
		
		// Pause game stuff
		m_bPaused = true;
		UnPauseGame();
		
		m_bRetry = false;
		
		(m_camera.GetComponent( typeof( BelvevexSmoothFollow ) ) as BelvevexSmoothFollow).ResetView();
		
		m_deadCount = 0;
		m_gameInfo.m_kills = 0;
		
		// Fades back in from the Black_Out that EndFade started.
		m_kyHUD.fade( ekyFadeType.Black_In );
		
		// EndFade faded out the previous BGM, so a fresh track is started and its id stored for
		// the next EndFade.
		m_sndIdBgm = m_kySoundMan.play( 2 + (int) m_gameInfo.m_stage % 2 , true );	// HACK, just do it.
	}
	
	public virtual void Update()
	{
		// All per-frame game logic runs from here. Nothing else in the class is driven by Unity
		// callbacks besides Awake.
		Run();
	}
	
	/// <summary>
	/// Each frame does three things in order: the state-specific block, then ticking and HUD while
	/// unpaused, then input, AI, pause handling and end checks, but only in play or balance. Only
	/// the loading state returns early, so result, retry and end still tick actors.
	/// </summary>
	protected virtual void Run()
	{
		int i;
		
		if( m_gameState == eGameState.none )
		{
            // Leaves none once the stage intro camera reports inactive. With active_flg cleared in
            // Init this can happen on the first frame.
            if (m_dtStageCamera.isActive() == false)
            {
				// Sets up the HUD for the default loadout. The later calls win, so Body_Off ends
				// shown, and the left and right pointers are on while the body pointer is off.
				m_gameState = eGameState.ready;
				
				m_kyHUD.setHUDEnable( true );
				m_guiManager.Init();
				m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Off, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Off, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.Body_Off, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Gauge, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Gauge, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeRed, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.BodyR_GaugeRed, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeYellow, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.BodyR_GaugeYellow, true );
				
				m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Off, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Off, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.Body_Off, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_L, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_R, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_B, false );
				m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointL, true );
				m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointR, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameL, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameR, true );
				// The ready state polls this clip and enters play when it stops.
				m_kyHUD.play( kyHudList.Ready );
				
				m_kySoundMan.play( 53, false );
				
				for( i = 0 ; i < 8 ; i++ ) { m_kyHUD.setSpriteEnable( (kyHudSprite)((int)kyHudSprite.Arrow01 + i), false ); }
				
				UpdateHUD();
            }
		}
		else if( m_gameState == eGameState.ready )
		{
			// Player and enemies are still ticked below during ready, but ProcessInput and AI only
			// run from play onward.
			if( m_kyHUD.isPlay( kyHudList.Ready ) == false )
			{
				m_gameState = eGameState.play;
				
				// The first-game flag is cleared on the first transition into play.
				if( BelvevexUserOptions.GetFirstGame() )
				{
					Debug.Log( "First Game" );
					BelvevexUserOptions.SetFirstGame( false );
				}
			}
			else
				UpdateHUD();
		}
		else if( m_gameState == eGameState.play )
		{
			// The tutorial runs before the balance check, and in both play and balance, so its
			// stages can watch the balance error.
			if( m_gameInfo.m_gameMode == eGameMode.TUTORIAL )
				Tutorial();
			
			// A balance error swaps to the FPS camera, hides most of the HUD, starts the touch
			// minigame and moves to balance.
			if( m_scrPlayer.GetBalanceError() ) {
				
				Debug.Log( "Calling Balance error" );
				
				m_dtBalanceError.BalanceErrorActive();
        		SetHudEnableOnBalanceError( false );
				
				m_kyHUD.play( kyHudList.BalanceError );
				
				m_fpsCamera.enabled = true;
				m_camera.enabled = false;
				m_currCamera = m_fpsCamera;
				
				m_gameState = eGameState.balance;
			}
		}
		else if( m_gameState == eGameState.balance )
		{
			if( m_gameInfo.m_gameMode == eGameMode.TUTORIAL )
				Tutorial();
			
			// There are two ways out. When the minigame finishes, its result goes to the player
			// with recover or miss feedback. When the player's error clears by itself, the
			// minigame is closed with BalanceErrorEnd and no feedback.
			if( !m_dtBalanceError.balance_active ) {
				m_fpsCamera.enabled = false;
				m_camera.enabled = true;
				m_currCamera = m_camera;
				
				m_scrPlayer.StopBalanceError( m_dtBalanceError.balance_result );
				
				if( m_dtBalanceError.balance_result ) {
					m_kyHUD.play( kyHudList.Recover );
					m_kySoundMan.play( 47, false );
				} else {
					m_kyHUD.play( kyHudList.RecoverMiss );
					m_kySoundMan.play( 43, false );
				}
				
				m_gameState = eGameState.play;
				SetHudEnableOnBalanceError( true );
				
			} else if( !m_scrPlayer.GetBalanceError() )	// Error Ended via balanceout
			{
				m_fpsCamera.enabled = false;
				m_camera.enabled = true;
				m_currCamera = m_camera;
				
				m_dtBalanceError.BalanceErrorEnd();
				
				SetHudEnableOnBalanceError( true );
				m_gameState = eGameState.play;
			}
		}
		else if( m_gameState == eGameState.result )
		{
			// Scaled time, so the result countdown stalls while paused.
			m_endTimer += Time.deltaTime;
			
			// Each result frame closes a still-open minigame and restores the normal camera and
			// HUD.
			if( m_dtBalanceError.balance_active )		// In case of knockout
				EndBalanceError();
			
			// m_endDuration seconds of result display come first. After that, a tournament loss
			// offers a retry, survival waits for its result dialog, and every other outcome
			// fades straight to the end state.
			if( m_endTimer >= m_endDuration ) {
				// GOTO END STATE
				if( (BelvevexUserOptions.GetResult() == eResult.win && m_gameInfo.m_gameMode == eGameMode.TOURNAMENT) ||
				    m_gameInfo.m_gameMode == eGameMode.FREE || m_gameInfo.m_gameMode == eGameMode.TUTORIAL ) {
					EndFade();
				}
				else if( m_gameInfo.m_gameMode == eGameMode.SURVIVAL) {
					// Result Dialog Stuffs... Please Hack
					if( m_gameSubState == 0 )
					{
						// Survival opens its result dialog once, then waits on substate 1 for the
						// dialog's first button.
						m_gameSubState++;
						m_kyHUD.openResultDlg();
					}
					else if( m_gameSubState == 1 )
					{
						if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )	// Hack.
						{
							EndFade();
						}
					}
				}
				else if( m_gameInfo.m_gameMode == eGameMode.TOURNAMENT && (BelvevexUserOptions.GetResult() != eResult.win) )
				{
					// How bout a retry dialog?
					RetryDialog();
					
					// The retry state polls the dialog opened just above.
					m_gameState = eGameState.retry;
				}
			}
		}
		else if( m_gameState == eGameState.retry )
		{
			// Either answer goes through EndFade to the end state. m_bRetry is read there to pick
			// restart or quit.
			if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )			// Retry
			{
				m_bRetry = true;
				EndFade();
			}
			else if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push02 )		// Don't Retry
			{
				m_bRetry = false;
				EndFade();
			}
		}
		else if( m_gameState == eGameState.end )
		{
			// Waits for the Fade clip to finish and for m_endDuration seconds after EndFade. The
			// timer only grows in the else branch.
			if( !m_kyHUD.isPlay( kyHudList.Fade ) && m_endTimer >= m_endDuration )
			{
				// m_retry is raised before RestartGame so the new handicap uses it. RestartGame
				// then sets the state to none, replacing the loading value set here.
				if( m_bRetry )
				{
					(BelvevexUserOptions.GetMatchRecord().m_retry)++;		// Landed it
					Debug.Log( "Retries : " + BelvevexUserOptions.GetMatchRecord().m_retry );
					
					// Advance retry count... FOR HUD
					m_gameState = eGameState.loading;
					
					// Hides the outcome clips so they do not carry into the next round.
					m_kyHUD.setEnable( kyHudList.Lose, false );
					m_kyHUD.setEnable( kyHudList.Draw, false );
					m_kyHUD.setEnable( kyHudList.Win, false );
					m_kyHUD.setEnable( kyHudList.Timeup, false );
					
					RestartGame();
				}
				else
				{
					// Starts the garage load, or just sets loading when there is no load screen.
					QuitGame();
				}
			}
			else
				m_endTimer += Time.deltaTime;
		} else if( m_gameState == eGameState.loading ) {
			// Stops all ticking once loading has begun.
			return;
		}
		
		// So still run in retry or end
		if( !m_bPaused )
		{
			// Actors keep running in the result, retry and end states while unpaused. Entering
			// result has already called StopAll on them.
			m_scrPlayer.Run();
			for (i = 0; i < m_gameInfo.m_enemyNum; i++)
				m_scrEnemy[i].Run();
			
			BelvevexMovable player;
			// Cast so the camera follow can be offset by the player's relative jump height.
			player = (BelvevexMovable) m_scrPlayer;
			float jumpHeight;
			jumpHeight = player.GetJumpRelHeight();
			(m_camera.GetComponent( typeof( BelvevexSmoothFollow ) ) as BelvevexSmoothFollow).SetJumpAdjustment( jumpHeight );
			
			UpdateHUD();
		}
		
		// This check has to be here so no other shenanigans with the touch controls befall
		if( m_gameState == eGameState.play || m_gameState == eGameState.balance )
		{
			if( !m_bPaused )
			{
				
				// GUI buttons are polled only in play and balance while unpaused. Button clicks
				// read later in this frame come from this run.
				m_guiManager.Run();
				
				// New dragging pointer stuff
				BelvevexGUIObject ptr;
				BelvevexTrackball tba;
				
				ptr = m_guiManager.GetGUIObj( (int)eGUIButton.aim );		// Aiming pointer
				tba = m_guiManager.GetGUIObj( (int)eGUIButton.pad ).GetComponent( typeof( BelvevexTrackball ) ) as BelvevexTrackball;		// Track ball
				
				
				// A trackball drag moves the aim pointer in pixels. The relative vector is scaled
				// by the screen size, so (0.1, -0.05) on 1280x720 gives (128, -36).
				if( tba.GetDown() )		// Mouse Move on touch move
				{
					// While the player is searching, drags do not move the pointer.
					if( !m_scrPlayer.IsSearching() )	// Check for search and jump
					{
						Vector2 vec;
						vec = tba.GetRelTrackVec();
						vec.x = vec.x*Screen.width;
						vec.y = vec.y*Screen.height;
						
						(ptr.GetComponent( typeof( BelvevexGUIPointer ) ) as BelvevexGUIPointer).MoveByVec( vec );
						
						for( i = 0 ; i < 8 ; i++ ) { m_kyHUD.setSpriteEnable( (kyHudSprite)((int)kyHudSprite.Arrow01 + i), false ); }
						
						// Any drag lights a reticle sprite, a purely horizontal or vertical one
						// too.
						if( vec.x != 0 || vec.y != 0 ) {
							if( m_gameState != eGameState.balance ) {
								// Turns the drag into a compass sector measured clockwise from
								// straight up, offset by half a sector. Up (0,1) gives 0+22.5,
								// index 0, Arrow01. Right (1,0) gives 90+22.5, index 2, Arrow03.
								// Down (0,-1) gives 202.5, index 4, Arrow05.
								float angle = Mathf.Atan2( vec.y, vec.x );
								angle = angle * 180 / 3.1415927f;
								angle -= 90;
								angle *= -1;
								angle += 22.5f;	// 360 / 16
								angle = (angle + 360) % 360;
								i = (int) (angle/45);
								m_kyHUD.setSpriteEnable( (kyHudSprite) ((int) kyHudSprite.Arrow01 + i), true ); }
						}
					}
				}
				else	// No move on touch end
				{
					// When the touch is released, the arrows are hidden. During a search the
					// pointer is snapped back to the centre.
					for( i = 0 ; i < 8 ; i++ ) { m_kyHUD.setSpriteEnable( (kyHudSprite)((int)kyHudSprite.Arrow01 + i), false ); }
					
					if( m_scrPlayer.IsSearching() )		// Check if cursor is in the middle becuz of search button
						(ptr.GetComponent( typeof( BelvevexGUIPointer ) ) as BelvevexGUIPointer).MoveToCenter();
				}
				// The aim button is off while the trackball is held or when the pointer-drag
				// option is off.
				m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, (!tba.GetDown()) && m_pointerActive );
				
				// Process user inputs
				if( m_gameState != eGameState.balance )
					ProcessInput();
				
				// AI move for enemies
				if( m_bAIEnabled )
				{
					for (i = 0; i < m_gameInfo.m_enemyNum; i++)
						m_scrEnemy[i].AIMove();
				}
			// END !BPAUSE
			}
			
			// Don't need to be put on the internal !bPause condition
			if( !m_bPaused )
			{
				// A pause click plays FixTimer first. The pause happens on a later frame once that
				// clip stops, and no new click is read while it waits.
				if( m_bDeferredPauseCommand )
				{
					if( !m_kyHUD.isPlay( kyHudList.FixTimer ) )
					{
						m_bDeferredPauseCommand = false;
						PauseGame();
					}
				}
				else if( m_guiManager.GetButtonClick( (int) eGUIButton.pause ) )
				{
					m_kyHUD.play( kyHudList.FixTimer );		// Pause Command SE
					m_bDeferredPauseCommand = true;
				}
			}
			else if( (m_kyHUD.getEndPause() == kyHudPauseStatus.Push01 ||
			 		 (m_kyHUD.getEndPause() == kyHudPauseStatus.Push04  && 
					 m_kyHUD.getPauseQuitBattle() != kyHudPauseQuitBattle.NowOpen)))	// HACK
			{
				Debug.Log( "Pause Menu END: " + m_kyHUD.getEndPause() );
				
				ReadOptions();
				UnPauseGame();
			}
			else
				return;
				
			// Runs on every unpaused play or balance frame, including the frame the menu closes.
			CheckEndConditions();
		// END !BPAUSE
		}
	}
	
	/// <summary>
	/// Reads movement, look and all player buttons for one frame. Run only calls it in play while
	/// unpaused.
	/// </summary>
	protected virtual void ProcessInput()
	{
		// Movement
		Vector2 stick, vecEdge;
		// Virtual stick 0, before the keyboard axes are added.
		stick = (Vector2) BelvevexInput.GetStickVec( 0 );
		
		// Look
		vecEdge = BelvevexInput.GetEdgeVec();

        // The keyboard axes are added to the stick with no clamping, so both at full gives 2 on an
        // axis.
        stick.x = stick.x + Input.GetAxis("Horizontal"); 
        stick.y = stick.y + Input.GetAxis("Vertical");

		// Forward (y) is passed before sideways (x).
		m_scrPlayer.MoveHor( stick.y, stick.x );
		m_scrPlayer.RotateY( vecEdge.x );
		// Vertical look uses the negated edge y.
		m_scrPlayer.RotateV( -vecEdge.y );
		
		// JUMP
        if (m_guiManager.GetButtonClick((int)eGUIButton.jump) && m_scrPlayer.GetJumpEnabled())
        {
            m_scrPlayer.Jump();
			m_kyHUD.play( kyHudList.FixJump );
        }

		// The space key jumps without the GetJumpEnabled check or the jump HUD clip.
		if( Input.GetKeyDown( "space"))
            m_scrPlayer.Jump();
		
		
		
		// RECOVERY
		BelvevexGUIButton btnBP;
		btnBP = m_guiManager.GetGUIButton( (int) eGUIButton.recover );
		
        // Holding recover calls RecoverBP every frame. The sound restarts only after the previous
        // one has ended.
        if (btnBP.GetDown())
        {
            m_scrPlayer.RecoverBP();
			
			if( !m_kySoundMan.isPlay( m_sndIDRecover ) )
				m_sndIDRecover = m_kySoundMan.play( 34, false );
			
			m_kyHUD.play( kyHudList.FixBP );
        }
        else
		{
            m_scrPlayer.StopRecovery();
		}
		// SEARCH
        if (m_guiManager.GetButtonClick((int)eGUIButton.search) && m_scrPlayer.GetSearchEnabled())
        {
            // Search receives the whole enemy array, including entries beyond m_enemyNum.
            m_scrPlayer.StartSearch( m_Enemy );
			
			m_kyHUD.play( kyHudList.FixSearch );
        }
		// Weapon enable / disable
		bool bValue;
        // Left arm weapons
        if (m_guiManager.GetButtonClick((int)eGUIButton.left))
        {
            // Arms and the SP slot exclude each other. Turning either arm on turns SP off, turning
            // SP on turns both arms off, and both arms may be on together. The HUD sprites mirror
            // UpdateHUDWepButtons.
            bValue = m_scrPlayer.GetWepEnabled(eArm.LEFT);	// Aquire toggle
            bValue = !bValue;

            m_scrPlayer.SetWepEnabled(eArm.LEFT, bValue);
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Off, !bValue );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_L, bValue );
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointL, bValue );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameL, bValue );
            if (bValue)
            {
                m_scrPlayer.SetWepEnabled(eArm.SPIRIT, false);
				m_kyHUD.setSpriteEnable( kyHudSprite.Body_Off, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_B, false );
            }
        }

        // Right arm weapons
        if (m_guiManager.GetButtonClick((int)eGUIButton.right))
        {
            bValue = m_scrPlayer.GetWepEnabled(eArm.RIGHT);	// Aquire toggle
            bValue = !bValue;

            m_scrPlayer.SetWepEnabled(eArm.RIGHT, bValue);
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Off, !bValue );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_R, bValue );
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointR, bValue );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameR, bValue );
			
            if (bValue)
            {
                m_scrPlayer.SetWepEnabled(eArm.SPIRIT, false);
				m_kyHUD.setSpriteEnable( kyHudSprite.Body_Off, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_B, false );
            }
        }

        // Body weapons
        if (m_guiManager.GetButtonClick((int)eGUIButton.body))
        {
            // Turning the SP slot off leaves both arms off. The player then has no enabled weapon
            // until an arm is toggled back on.
            bValue = m_scrPlayer.GetWepEnabled(eArm.SPIRIT);	// Aquire toggle
            bValue = !bValue;

            m_scrPlayer.SetWepEnabled(eArm.SPIRIT, bValue);
			m_kyHUD.setSpriteEnable( kyHudSprite.Body_Off, !bValue );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_B, bValue );
            if (bValue)
            {
                m_scrPlayer.SetWepEnabled(eArm.LEFT, false);
                m_scrPlayer.SetWepEnabled(eArm.RIGHT, false);

				m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Off, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Off, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_L, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_R, false );
				m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointL, false );
				m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointR, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameL, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameR, false );
            }
        }
		
		// Pointer button firing
		BelvevexGUIPointer ptr;
		BelvevexPad pad;
		// Both the aim pointer and the pad fire, so a press on either counts.
		ptr = (m_guiManager.GetGUIObj( (int) eGUIButton.aim ).GetComponent( typeof( BelvevexGUIPointer ) ) as BelvevexGUIPointer);
		pad = (m_guiManager.GetGUIObj( (int) eGUIButton.pad ).GetComponent( typeof( BelvevexPad ) ) as BelvevexPad);
		
		// A held touch fires auto weapons every frame. The reload sound plays if any enabled
		// weapon is reloading and the last reload sound has ended.
		if( pad.GetDown() || ptr.GetDown() ) {
			if( m_scrPlayer.IsEnabledWepReloading() && !m_kySoundMan.isPlay( m_sndIDReload ) )
				m_sndIDReload = m_kySoundMan.play( 54, false  );
			
			m_scrPlayer.FireEnabledAutoWeps();
			
			ptr.SetState( BelvevexGUIPointer.ePointerState.fire );
		}
		else {
			m_scrPlayer.StopEnabledWeps();
			
			ptr.SetState( BelvevexGUIPointer.ePointerState.neutral );
		}
		
		
			
		// This runs after the held check. On a release frame one-shot weapons fire, and the
		// pointer ends in the fire look.
		if( pad.GetUp() || ptr.GetUp() ) {
			if( m_scrPlayer.IsEnabledWepReloading() && !m_kySoundMan.isPlay( m_sndIDReload ) )
				m_sndIDReload = m_kySoundMan.play( 54, false  );
			
			m_scrPlayer.FireEnabledOneshotWeps();
			
			ptr.SetState( BelvevexGUIPointer.ePointerState.fire );
		}
	}
	
	/// <summary>
	/// Writes HP, ammo and timer to the HUD each call. The reload, charge and prompt clips are
	/// started and stopped here from the player's state.
	/// </summary>
	protected virtual void UpdateHUD()
	{
		// Update current HP by lerping it with the player HP
		float playerHP;
		playerHP = m_scrPlayer.GetHP();
		if( m_gameState != eGameState.none )
		{
			float diff;		//-/+ difference
			float speed;	// actual speed
			// HP moves toward the real value by at most m_dispSpeed per second. At 60 fps the step
			// is 5, so going from 100 to 80 takes 4 frames and then snaps.
			diff = playerHP - m_displayedHP;
			speed = m_dispSpeed * Time.deltaTime;
			
			if( Mathf.Abs( diff ) > speed )
				m_displayedHP += Mathf.Sign( diff ) * speed;
			else
				m_displayedHP = playerHP;
		}
		else
		{
			// In the none state the display jumps straight to the real HP.
			m_displayedHP = playerHP;
		}
		
		
		m_kyHUD.setNumber( kyHudNumber.HP, (int) m_displayedHP );
		m_kyHUD.setNumber( kyHudNumber.ArmsL, m_playerWepL.GetMagAmmo() );
		m_kyHUD.setNumber( kyHudNumber.ArmsR, m_playerWepR.GetMagAmmo() );
		m_kyHUD.setNumber( kyHudNumber.Timer, (int) m_timeRemaining );
		
        // HP flashes below 20 % of max: 19 of 100 flashes, 20 does not.
        if ((m_scrPlayer.GetHP() / m_scrPlayer.GetMaxHP()) >= 0.2f)
			m_kyHUD.setFlashHP( false );
		else
			m_kyHUD.setFlashHP( true );
        m_kyHUD.setGauge( kyHudGauge.HP, m_scrPlayer.GetHPPercentage() );
        
		// In balance the rest is left as SetHudEnableOnBalanceError set it: the BP gauge, prompts,
		// reload and charge.
		if( m_gameState == eGameState.balance ) return;
		
		m_kyHUD.setGauge( kyHudGauge.BP, m_scrPlayer.GetBPPercentage() );
		
		// SelectBalance is enabled and played every frame while the player recovers.
		if( m_scrPlayer.IsRecovering() )
		{
			m_kyHUD.setEnable( kyHudList.SelectBalance, true );
			m_kyHUD.play( kyHudList.SelectBalance );
		}
		else
			m_kyHUD.setEnable( kyHudList.SelectBalance, false );
		
		
		// StopJump and StopSearch are shown while their actions are unavailable.
		if( !m_scrPlayer.GetJumpEnabled() )
		{
			if( m_gameState == eGameState.balance ) return;
			
			m_kyHUD.setEnable( kyHudList.StopJump, true );
			m_kyHUD.play( kyHudList.StopJump );
		}
		else
		{
			m_kyHUD.setEnable( kyHudList.StopJump, false );
		}

		
		
		
		if( !m_scrPlayer.GetSearchEnabled() )
		{
			if( m_gameState == eGameState.balance ) return;
			
			m_kyHUD.setEnable( kyHudList.StopSearch, true );
			m_kyHUD.play( kyHudList.StopSearch );		
		}
		else
		{
			m_kyHUD.setEnable( kyHudList.StopSearch, false );
		}
		
		
		// Reload related stuff
		if( m_playerWepL.IsReloading() )
		{
			if( !m_kyHUD.isPlay( kyHudList.Reload_L ) )
			{
				m_kyHUD.play( kyHudList.Reload_L );
				m_kyHUD.setNumberEnable( kyHudNumber.ArmsL, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Gauge, true );
			}
			
			m_kyHUD.setGauge( kyHudGauge.ArmsL, 1.0f - m_playerWepL.GetReloadPercentDone() );
		}
		else
		{
			// Each frame without a reload forces the gauge sprite off and full. This also undoes
			// the gauges that SetHudEnableOnBalanceError(true) turns on.
			if( m_kyHUD.isPlay( kyHudList.Reload_L ) )
			{
				m_kyHUD.stop( kyHudList.Reload_L );
				m_kyHUD.setNumberEnable( kyHudNumber.ArmsL, true );
			}
			
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Gauge, false );
			m_kyHUD.setGauge( kyHudGauge.ArmsL, 1.0f );
			m_kyHUD.setEnable( kyHudList.Reload_L, false );
		}
		
		if( m_playerWepR.IsReloading() )
		{
			if( !m_kyHUD.isPlay( kyHudList.Reload_R ) )
			{
				m_kyHUD.play( kyHudList.Reload_R );
				m_kyHUD.setNumberEnable( kyHudNumber.ArmsR, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Gauge, true );
			}
			
			m_kyHUD.setGauge( kyHudGauge.ArmsR, 1.0f - m_playerWepR.GetReloadPercentDone() );
		}
		else
		{
			if( m_kyHUD.isPlay( kyHudList.Reload_R ) )
			{
				m_kyHUD.stop( kyHudList.Reload_R );
				m_kyHUD.setNumberEnable( kyHudNumber.ArmsR, true );
			}
			
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Gauge, false );
			m_kyHUD.setGauge( kyHudGauge.ArmsR, 1.0f );
			m_kyHUD.setEnable( kyHudList.Reload_R, false );
		}
		
		// Charge related stuff
		if( m_playerWepSP.IsReloading() )	// won't play in case of sp, see if statement
		{
			if( !m_kyHUD.isPlay( kyHudList.Charge ) )
			{
				m_kyHUD.play( kyHudList.Charge );
				m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeRed, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.BodyR_GaugeRed, true );		// DOUBLE, don't remove, fix at once but don't change the variables order
				
				m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeYellow, false );
				m_kyHUD.setSpriteEnable( kyHudSprite.BodyR_GaugeYellow, false );
			}
			
			m_kyHUD.setGauge( kyHudGauge.Body, 1.0f - m_playerWepSP.GetReloadPercentDone() );
		}
		else
		{
			// After the charge clip, the yellow gauges return and the body gauge shows the
			// player's charge percentage. BodyL_GaugeRed is also hidden every frame.
			if( m_kyHUD.isPlay( kyHudList.Charge ) )
			{
				m_kyHUD.stop( kyHudList.Charge );
				
				m_kyHUD.setSpriteEnable( kyHudSprite.BodyR_GaugeRed, false );	// Common, fix at once
				
				m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeYellow, true );
				m_kyHUD.setSpriteEnable( kyHudSprite.BodyR_GaugeYellow, true );
			}
			
			m_kyHUD.setEnable( kyHudList.Charge, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeRed, false );
			m_kyHUD.setGauge( kyHudGauge.Body, m_scrPlayer.GetChargePercentage() );
		}
	}
	
	/// <summary>
	/// Checks the player's death first, then enemy deaths and the kill count, then the timer. The
	/// lose and win paths return, so one frame cannot also time out.
	/// </summary>
	protected virtual void CheckEndConditions()
	{
		// End conditions >_>
		// Lose condition
		if( !m_scrPlayer.IsAlive() )
		{
            // In FREE the player respawns once IsDeathOver is true. Every other mode loses at
            // once.
            if (m_gameInfo.m_gameMode == eGameMode.FREE)
			{
                if (m_scrPlayer.IsDeathOver())
                    RespawnPlayer();
			}
			else
			{
				GameLose();
				
				return;		// Just for sanity sek
			}
		}
		
		// Win condition
		int i;
		int biasedCount;
		biasedCount = 0;
		// Outside FREE, each dead enemy counts toward the win. In FREE dead enemies are revived
		// and none are counted, so FREE never reaches GameWin.
		for (i = 0; i < m_gameInfo.m_enemyNum; i++)
		{
			if( !m_scrEnemy[i].IsAlive() )
			{
				if( m_gameInfo.m_gameMode == eGameMode.FREE )
				{
					if( m_scrEnemy[i].IsDeathOver() )
					{
						RespawnController( m_scrEnemy[i], i+1 );
						m_hpManager.Reset( i );
					}
				}
				else
				{
					++biasedCount;
					
					if( m_scrEnemy[i].IsDeathOver() ) {
						// High simple out of bounds
						int h_out_of_bounds;
						h_out_of_bounds = 2000;
						Vector3 tempPos;
						tempPos = m_scrEnemy[i].transform.position;
						tempPos.y = h_out_of_bounds;
						m_scrEnemy[i].transform.position = tempPos;
					}
				}
			}
		}
		
		// Printing kills
		// Count update and sanity check below
		if( biasedCount != m_deadCount )
		{
			m_deadCount = biasedCount;
			m_gameInfo.m_kills = m_deadCount;
			if( m_deadCount == m_gameInfo.m_enemyNum )
			{
				if( m_gameInfo.m_gameMode != eGameMode.FREE )
				{
					GameWin();
					
					return;		// Just for sanity sek
				}
					
			}
			else
				m_kyHUD.play( kyHudList.Break );
		}
		
		// Timer
		if( m_gameInfo.m_gameMode != eGameMode.FREE && m_gameInfo.m_gameMode != eGameMode.TUTORIAL )
		{
			// Only unpaused frames get here, so paused time does not count. A 60 s game times out
			// after 60 s of unpaused play.
			m_timeRemaining -= Time.deltaTime;			// NPrev Timer
			m_timeElapsed += Time.deltaTime;			// New Timer
			if( m_timeRemaining <= 0 )
			{
				m_timeRemaining = 0;
				
				// Everyone stops before GameTimeout, which stops them again through
				// StartResultStateCommon.
				m_scrPlayer.StopAll();
				for (i = 0; i < m_gameInfo.m_enemyNum; i++)
					m_scrEnemy[i].StopAll();
				
				GameTimeout();
			}
		}
	}
	
	/// <summary>
	/// Each stage opens its dialog at substate 0, often after a silent pause. Middle substates wait
	/// for Push01 or an in-game event. The last one sets m_bStateCondition, and the stage advances
	/// once m_tutStateElapsed reaches m_stateMinTime.
	/// </summary>
	protected virtual void Tutorial()
	{
		eTutorialState state;
		state = m_tutorialState;
		// First call: every control and both arms are disabled and both sides get SetZombie(true).
		// The game is not paused yet.
		if( state == eTutorialState.none )
		{
			// No input on tutorial
			m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, false );
			m_guiManager.SetButtonEnabled( (int) eGUIButton.left, false );
			m_guiManager.SetButtonEnabled( (int) eGUIButton.right, false );
			m_guiManager.SetButtonEnabled( (int) eGUIButton.body, false );
			m_guiManager.SetButtonEnabled( (int) eGUIButton.jump, false );
			m_guiManager.SetButtonEnabled( (int) eGUIButton.search, false );
			m_guiManager.SetButtonEnabled( (int) eGUIButton.recover, false );
			m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, false );
			m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, false );
			m_guiManager.SetButtonEnabled( (int) eGUIButton.zoom, false );
			m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, false );
			
			// Disable it at first
			m_scrPlayer.SetWepEnabled( eArm.LEFT, false );
			m_scrPlayer.SetWepEnabled( eArm.RIGHT, false );
			
			// Zom-bi-ize the both player and enemy
			m_scrPlayer.SetZombie( true );
			m_scrEnemy[0].SetZombie( true );
			
			UpdateHUDWepButtons();
			
			m_tutorialState = eTutorialState.start;
			m_tutorialSubState = 0;
			m_tutStateElapsed = 0.0f;
			m_bStateCondition = false;
		}
		else if( state == eTutorialState.start )		// BASIC DESCRIPTION
		{
			m_tutStateElapsed += Time.deltaTime;
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial" );
				m_kyHUD.openTutorial( kyHudTutorial.Msg01 );
				// A silent pause, with no menu. Run's paused path keeps calling Tutorial each
				// frame.
				PauseGame( false );
				
				m_tutorialSubState++;
			}
			else if( m_tutorialSubState == 1 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_bStateCondition = true;
				}
			}
			
			if( m_tutStateElapsed >= m_stateMinTime )
			{
				if( m_bStateCondition )
				{
					m_tutorialState = eTutorialState.winCons;
					m_tutorialSubState = 0;
					m_bStateCondition = false;
				}
			}
		}
		else if( state == eTutorialState.winCons )		// WINDCONS DIALOG
		{
			m_tutStateElapsed += Time.deltaTime;
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial - Wincons dialog" );
				// Elapsed time restarts when a stage opens its first dialog. While that dialog is
				// up, time stays at 0 because of the pause.
				m_tutStateElapsed = 0.0f;
				m_kyHUD.openTutorial( kyHudTutorial.Msg02 );
				
				m_tutorialSubState++;
			}
			else if( m_tutorialSubState == 1 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_bStateCondition = true;
				}
			}
			
			if( m_tutStateElapsed >= m_stateMinTime )
			{
				if( m_bStateCondition )
				{
					m_tutorialState = eTutorialState.cursor;
					m_tutorialSubState = 0;
				}
			}
		}
		else if( state == eTutorialState.cursor )
		{	
			m_tutStateElapsed += Time.deltaTime;
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial - Cursor dialog" );
				m_tutStateElapsed = 0.0f;
				m_bStateCondition = false;
				m_kyHUD.openTutorial( kyHudTutorial.Msg04 );
				
				m_tutorialSubState++;
			}
			else if( m_tutorialSubState == 1 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_bStateCondition = true;
				}
			}
			
			if( m_tutStateElapsed >= m_stateMinTime )
			{
				if( m_bStateCondition )
				{
					m_tutorialState = eTutorialState.camera;
					m_tutorialSubState = 0;
				}
			}
		}
		else if( state == eTutorialState.camera )
		{
			m_tutStateElapsed += Time.deltaTime;
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial - Camera dialog up" );
				m_tutStateElapsed = 0.0f;
				m_bStateCondition = false;
				m_kyHUD.openTutorial( kyHudTutorial.Msg04_1 );
				
				m_tutorialSubState++;
			}
			else if( m_tutorialSubState == 1 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_bStateCondition = true;
				}
			}
			
			if( m_tutStateElapsed >= m_stateMinTime )
			{
				if( m_bStateCondition )
				{
					m_tutorialState = eTutorialState.movement;
					m_tutorialSubState = 0;
				}
			}
		}
		else if( state == eTutorialState.movement )
		{
			m_tutStateElapsed += Time.deltaTime;
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial - Movement dialog up" );
				m_tutStateElapsed = 0.0f;
				m_bStateCondition = false;
				m_kyHUD.openTutorial( kyHudTutorial.Msg04_2 );
				
				m_tutorialSubState++;
			}
			else if( m_tutorialSubState == 1 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Movement: Try moving around, blahblahblah" );
					m_tutStateElapsed = 0.0f;
					m_kyHUD.openTutorial( kyHudTutorial.Msg05 );
				}
			}
			else if( m_tutorialSubState == 2 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Movement trial" );
					m_tutStateElapsed = 0.0f;
					UnPauseGame();
					m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, BelvevexUserOptions.GetCursorDragEnabled() );
				}
			}
			else if( m_tutorialSubState == 3 )
			{
				// The movement trial lasts 5 s of unpaused time. The game then pauses and controls
				// are disabled again.
				const int duration = 5;
				
				if( m_tutStateElapsed > duration )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Movement: good job, yadayadayada" );
					PauseGame( false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, false );
				}
			}
			else if( m_tutorialSubState == 4 )
			{
				// This stage advances once Push01 has been seen after the trial.
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_bStateCondition = true;
				}
			}
			
			if( m_tutStateElapsed >= m_stateMinTime && m_bStateCondition )
			{
				m_tutorialState = eTutorialState.attack;
				m_tutorialSubState = 0;
			}
		}
		else if( state == eTutorialState.attack )
		{
			m_tutStateElapsed += Time.deltaTime;
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial - Attack dialog up" );
				m_tutStateElapsed = 0.0f;
				m_bStateCondition = false;
				
				PauseGame( false );
				m_kyHUD.openTutorial( kyHudTutorial.Msg03 );
				
				m_tutorialSubState++;
			}
			else if( m_tutorialSubState == 1 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Attack: Attack the enemy" );
					m_tutStateElapsed = 0.0f;
					m_kyHUD.openTutorial( kyHudTutorial.Msg03_1 );
				}
			}
			else if( m_tutorialSubState == 2 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Attack trial" );
					m_tutStateElapsed = 0.0f;
					UnPauseGame();
					m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, BelvevexUserOptions.GetCursorDragEnabled() );
					// Only the left arm is turned on for the attack trial.
					m_scrPlayer.SetWepEnabled( eArm.LEFT, true );			// Why didn't I think of this first? OMG.
					UpdateHUDWepButtons();
				}
			}
			else if( m_tutorialSubState == 3 )
			{
				// Advances once enemy 0 reports HP damage. After 1 s more the game pauses.
				if( m_scrEnemy[0].TookHPDamage() )
				{
					m_tutorialSubState++;
					m_tutStateElapsed = 0.0f;
				}
			}
			else if( m_tutorialSubState == 4 )
			{
				const float duration = 1.0f;
				
				if( m_tutStateElapsed >= duration )
				{
					m_tutorialSubState++;
					m_bStateCondition = false;
					
					Debug.Log( "Tutorial - Attack: enemy hit, yadayadayada" );
					PauseGame( false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, false );
				}
			}
			else if( m_tutorialSubState == 5 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_bStateCondition = true;
				}
			}
			
			if( m_tutStateElapsed >= m_stateMinTime && m_bStateCondition )
			{
				m_tutorialState = eTutorialState.wepSwitch;
				m_tutorialSubState = 0;
			}
		}
		else if( state == eTutorialState.wepSwitch )
		{
				// The substate checks below are separate ifs, so substate 1 is already checked on
				// the same frame the first dialog opens. The sp and balanceError stages work the
				// same way.
				m_tutStateElapsed += Time.deltaTime;
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial - Switch dialog up" );
				m_tutStateElapsed = 0.0f;
				m_bStateCondition = false;
				
				m_kyHUD.openTutorial( kyHudTutorial.Msg06 );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, true );
				
				m_tutorialSubState++;
			}
			
			if( m_tutorialSubState == 1 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Switch: Try switching on your right thingy and attack with that" );
					m_tutStateElapsed = 0.0f;
					m_kyHUD.openTutorial( kyHudTutorial.Msg07 );
				}
			}
			else if( m_tutorialSubState == 2 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Switch trial" );
					m_tutStateElapsed = 0.0f;
					UnPauseGame();
					m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, BelvevexUserOptions.GetCursorDragEnabled() );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.left, true );			// THIS IS WHERE YOU GO. HAAAAACK
					m_guiManager.SetButtonEnabled( (int) eGUIButton.right, true );
				}
			}
			else if( m_tutorialSubState == 3 )
			{
				// Waits for the Hit_R HUD clip as the sign that the right weapon hit.
				if( m_kyHUD.isPlay( kyHudList.Hit_R ) )
				{
					m_tutorialSubState++;
					m_tutStateElapsed = 0.0f;
				}
			}
			else if( m_tutorialSubState == 4 )
			{
				const float duration = 1.0f;
				
				if( m_tutStateElapsed >= duration )
				{
					m_tutorialSubState++;
					m_bStateCondition = false;
					
					Debug.Log( "Tutorial - Swtich: enemy hit with R wep, yadayadayada" );
					m_kyHUD.openTutorial( kyHudTutorial.Msg08 );
					
					PauseGame( false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.left, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.right, false );
				}
			}
			else if( m_tutorialSubState == 5 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_bStateCondition = true;
				}
			}
			
			if( m_tutStateElapsed >= m_stateMinTime && m_bStateCondition )
			{
				m_tutorialState = eTutorialState.sp;
				m_tutorialSubState = 0;
			}
		}
		else if( state == eTutorialState.sp )
		{
			m_tutStateElapsed += Time.deltaTime;
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial - SP Wep dialog up" );
				m_tutStateElapsed = 0.0f;
				m_bStateCondition = false;
				m_bTutSPFired = false;
				
				m_kyHUD.openTutorial( kyHudTutorial.Msg09 );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, true );
				
				m_tutorialSubState++;
			}
			if( m_tutorialSubState == 1 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - SP: Try switching on your SP weapon and attack with that" );
					m_tutStateElapsed = 0.0f;
					m_kyHUD.openTutorial( kyHudTutorial.Msg10 );
				}
			}
			else if( m_tutorialSubState == 2 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - SP trial" );
					m_tutStateElapsed = 0.0f;
					UnPauseGame();
					m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, BelvevexUserOptions.GetCursorDragEnabled() );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.body, true );			// THIS IS WHERE YOU GO. HAAAAACK
				}
			}
			else if( m_tutorialSubState == 3 )
			{
				// The SP slot starting to reload is taken as proof it fired. The game then
				// unpauses for 2 more seconds.
				if( m_scrPlayer.IsReloading( eArm.SPIRIT ) )
				{
					m_tutorialSubState++;
					m_tutStateElapsed = 0.0f;
					Debug.Log( "Tutorial - SP: SP fired wait" );
				}
			}
			else if( m_tutorialSubState == 4 )
			{
				const float duration = 2.0f;
				
				if( m_tutStateElapsed > duration )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - SP : enemy hit with SP wep, yadayadayada" );
					m_kyHUD.openTutorial( kyHudTutorial.Msg11 );
					
					PauseGame( false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.body, false );
				}
			}
			else if( m_tutorialSubState == 5 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_bStateCondition = true;
				}
			}
			
			if( m_tutStateElapsed >= m_stateMinTime && m_bStateCondition )
			{
				m_tutorialState = eTutorialState.search;
				m_tutorialSubState = 0;
			}
		}
		else if( state == eTutorialState.search )
		{
			m_tutStateElapsed += Time.deltaTime;
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial - Search and JUmp" );
				m_tutStateElapsed = 0.0f;
				m_bStateCondition = false;
				
				m_kyHUD.openTutorial( kyHudTutorial.Msg12 );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, true );
				
				m_tutorialSubState++;
			}
			else if( m_tutorialSubState == 1 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_bStateCondition = true;
				}
			}
			
			if( m_tutStateElapsed >= m_stateMinTime && m_bStateCondition )
			{
				m_tutorialState = eTutorialState.recover;
				m_tutorialSubState = 0;
			}
		}
		else if( state == eTutorialState.recover )
		{
			m_tutStateElapsed += Time.deltaTime;
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial - BP Recover" );
				m_tutStateElapsed = 0.0f;
				m_bStateCondition = false;
				
				m_kyHUD.openTutorial( kyHudTutorial.Msg13 );
				
				m_tutorialSubState++;
			}
			else if( m_tutorialSubState == 1 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_bStateCondition = true;
				}
			}
			
			if( m_tutStateElapsed >= m_stateMinTime && m_bStateCondition )
			{
				m_tutorialState = eTutorialState.balanceError;
				m_tutorialSubState = 0;
			}
			
		}
		else if( state == eTutorialState.balanceError )
		{
			m_tutStateElapsed += Time.deltaTime;
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial - Balance error 1" );
				m_tutStateElapsed = 0.0f;
				m_bStateCondition = false;
				
				m_kyHUD.openTutorial( kyHudTutorial.Msg13_1 );
				
				m_tutorialSubState++;
			}
			// Substate 1 only waits for Push01 on the Msg13_1 dialog. Substate 2 then waits for
			// another Push01 before starting the trial.
			if( m_tutorialSubState == 1 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Balance: Enemy will attack" );
					m_tutStateElapsed = 0.0f;
				}
			}
			else if( m_tutorialSubState == 2 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Balance trial" );
					m_tutStateElapsed = 0.0f;
					UnPauseGame();
					// Heavy BP damage starts a balance error. Run then enters the balance state
					// while this stage keeps running.
					m_scrPlayer.TakeBPDamage( 9999.0f );		// LAME UNIFIED DAMAGE >_<
					m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, BelvevexUserOptions.GetCursorDragEnabled() );
				}
			}
			else if( m_tutorialSubState == 3 )
			{
				// Waits for both the error and the end of the BalanceError clip before showing
				// instructions.
				if( m_scrPlayer.GetBalanceError() && !m_kyHUD.isPlay( kyHudList.BalanceError ) )	// Msg starts 3 frames later, hack job
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Balance Error Entered : Instructions" );
					m_tutStateElapsed = 0.0f;
					m_kyHUD.openTutorial( kyHudTutorial.Msg14 );
					
					PauseGame( false );
				}
			}
			else if( m_tutorialSubState == 4 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Balance Error Entered : Instructions 2" );
					m_kyHUD.openTutorial( kyHudTutorial.Msg14_1 );
				}
			}
			else if( m_tutorialSubState == 5 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Balance restore trial" );
					m_tutStateElapsed = 0.0f;
					UnPauseGame();
					m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, true );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, BelvevexUserOptions.GetCursorDragEnabled() );
				}
			}
			else if( m_tutorialSubState == 6 )			// Post exit wait
			{
				// Substates 6 and 7 wait for the error to clear and then 2 s of unpaused time.
				if( !m_scrPlayer.GetBalanceError() )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Balance Error Exit : Small Wait" );
					m_tutStateElapsed = 0.0f;
				}
			}
			else if( m_tutorialSubState == 7 )			// Post exit wait
			{
				if( m_tutStateElapsed >= 2.0f )
				{
					m_tutorialSubState++;
					
					Debug.Log( "Tutorial - Balance Exited, Final instructions" );
					m_tutStateElapsed = 0.0f;
					m_kyHUD.openTutorial( kyHudTutorial.Msg15 );
					
					PauseGame( false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, false );
					m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, false );
				}
			}
			else if( m_tutorialSubState == 8 )
			{
				if( m_kyHUD.getEndDialog() == kyHudDialogStatus.Push01 )
				{
					m_bStateCondition = true;
				}
			}
			
			if( m_tutStateElapsed >= m_stateMinTime && m_bStateCondition )
			{
				m_tutorialState = eTutorialState.end;
				m_tutorialSubState = 0;
			}
		}
		else if( state == eTutorialState.end )
		{
			// Runs once. It restores every button, revives enemy 0 at spawn 1 with a fresh gauge
			// and turns the AI on. The later substates match no branch.
			if( m_tutorialSubState == 0 )
			{
				Debug.Log( "Tutorial - End Tutorial" );
				m_tutStateElapsed = 0.0f;
				m_bStateCondition = false;
				
				// Enable all buttons
				UnPauseGame();
				m_guiManager.SetButtonEnabled( (int) eGUIButton.edge, true );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, true );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.stick, true );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, BelvevexUserOptions.GetCursorDragEnabled() );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.left, true );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.right, true );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.body, true );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.jump, true );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.search, true );
				m_guiManager.SetButtonEnabled( (int) eGUIButton.recover, true );
				
				// Revive enemy
				RespawnController( m_scrEnemy[0], 1 );
				m_hpManager.Reset( 0 );
				
				// Start AI
				m_bAIEnabled = true;
				
				// Please Do nothing from here :D
				m_tutorialSubState++;
			}
		}
	}
	
	/// <summary>
	/// Called when the pause menu closes, just before UnPauseGame. It reapplies the cursor-drag
	/// option and handles "quit battle".
	/// </summary>
	protected virtual void ReadOptions()
	{
		SetPointerEnable( BelvevexUserOptions.GetCursorDragEnabled() );
		
		// Retire code also here
		if( m_kyHUD.getPauseQuitBattle() == kyHudPauseQuitBattle.Yes)
		{
			// Quitting goes through EndFade to the end state. m_bRetry is false there, so the end
			// state calls QuitGame.
			EndFade();
			
			// Stop all the movements
			m_scrPlayer.StopAll();
			int i;
			for( i = 0 ; i < m_gameInfo.m_enemyNum; i++ )
				m_scrEnemy[i].StopAll();
			
			// Just in case, close the balance circle thing
			if( m_dtBalanceError.balance_active )
				EndBalanceError();
		}
		
	}
	
	/// <summary>
	/// Places the player at spawn 0, reinitialises it, and resets the default arm weapon loadout.
	/// Max HP is taken from the HP after Init, or from the carried survival HP when that is
	/// positive.
	/// </summary>
	protected virtual void RespawnPlayer()
	{
		m_Player.transform.position = m_spawnPos[0].position;
		m_Player.transform.rotation = m_spawnPos[0].rotation;
		
		m_scrPlayer.Init();
		
		m_scrPlayer.SetWepEnabled( eArm.LEFT, true );
		m_scrPlayer.SetWepEnabled( eArm.RIGHT, true );
		m_scrPlayer.SetWepEnabled( eArm.SPIRIT, false );
		
		m_scrPlayer.LockToGround();
		
		// Survival Max HP set
        if (m_gameInfo.m_gameMode == eGameMode.SURVIVAL && (m_gameInfo.m_survivalHP) > 0)
			m_scrPlayer.m_HP = m_gameInfo.m_survivalHP;

		// Max HP takes the starting HP, so the gauge begins full. Survival with m_survivalHP 40
		// gives HP 40 and max 40.
		m_scrPlayer.SetMaxHP( m_scrPlayer.m_HP );
		// Snapping the display keeps the HUD from easing up from the old value after a respawn.
		m_displayedHP = m_scrPlayer.m_HP;	// Set HUD Display value

		(m_camera.GetComponent( typeof( BelvevexSmoothFollow ) ) as BelvevexSmoothFollow).ResetView();
		UpdateHUDWepButtons();
	}
	
	protected virtual void RespawnEnemy()
	{
	}
	
	/// <summary>
	/// pos is a spawn index 1 to 3, given as enemy index + 1.
	/// </summary>
	protected virtual void RespawnController( BelvevexOTMController otmCont, int pos )
	{
		otmCont.transform.position = m_spawnPos[pos].position;
		otmCont.transform.rotation = m_spawnPos[pos].rotation;
		
		otmCont.Init();
		otmCont.LockToGround();
	}
	
	/// <summary>
	/// Stores the win, the remaining HP and the clear time in the match record. m_timeElapsed only
	/// grows in timed modes.
	/// </summary>
	protected virtual void GameWin()
	{
		Debug.Log( "Game Win" );
		StartResultStateCommon();
		m_kyHUD.play( kyHudList.Win );
		m_kySoundMan.play( 57, false );
		
		BelvevexUserOptions.SetResult( eResult.win );
		BelvevexUserOptions.GetMatchRecord().m_remainingHP = m_scrPlayer.m_HP;	// HAAAAAACK
		BelvevexUserOptions.GetMatchRecord().m_clearTime = m_timeElapsed;
        m_gameInfo.m_timeRemaining = m_timeRemaining;
	}
	
	protected virtual void GameLose()
	{
		Debug.Log( "Game Lose" );
		StartResultStateCommon();
		m_kyHUD.play( kyHudList.Lose );
		m_kySoundMan.play( 52, false );
		
		BelvevexUserOptions.SetResult( eResult.lose );
	}
	
	protected virtual void GameDraw()
	{
		Debug.Log( "Game Draw" );
		StartResultStateCommon();
		m_kyHUD.play( kyHudList.Draw );
		m_kySoundMan.play( 40, false );
		
		BelvevexUserOptions.SetResult( eResult.draw );
	}
	
	/// <summary>
	/// A timeout is stored as a loss. In TOURNAMENT it therefore leads to the retry dialog like any
	/// other loss.
	/// </summary>
	protected virtual void GameTimeout()
	{
		Debug.Log( "Time out" );
		StartResultStateCommon();
		m_kyHUD.play( kyHudList.Timeup );
		m_kySoundMan.play( 56, false );
		
		BelvevexUserOptions.SetResult( eResult.lose );
	}
	
	/// <summary>
	/// Shared entry into result: state, stopped actors, a reset result timer and a fresh GUI.
	/// </summary>
	protected virtual void StartResultStateCommon()
	{
		m_gameState = eGameState.result;
		
		// stop all movements, esp. enemy
		m_scrPlayer.StopAll();
		int i;
		for (i = 0; i < m_gameInfo.m_enemyNum; i++)
			m_scrEnemy[i].StopAll();
		
		m_endTimer = 0.0f;
		m_guiManager.Init();
	}
	
	protected virtual void RetryDialog()
	{
		m_kyHUD.openDialog();
	}
	
	/// <summary>
	/// Moves to end, resets m_endTimer for its wait and fades the BGM over 3 seconds.
	/// </summary>
	protected virtual void EndFade()		// Hack, should rename this method
	{
		Debug.Log( "END FADE" );
		m_kyHUD.fade( ekyFadeType.Black_Out );
		m_gameState = eGameState.end;
		m_endTimer = 0;
		
		m_kySoundMan.stop( m_sndIdBgm, 3.0f );
	}
	
	/// <summary>
	/// Without a load screen the state still becomes loading, so Run does nothing after this.
	/// </summary>
	protected virtual void QuitGame()
	{
		if( m_loadScreen )
        	m_loadScreen.startLoad( GameLevel.Garage );
		
		m_gameState = eGameState.loading;
	}
	
	/// <summary>
	/// The menu pause: time stops, the pause menu opens, the cursor shows and a sound plays. A
	/// second call while paused does nothing.
	/// </summary>
	protected virtual void PauseGame()
	{
		if( m_bPaused )
			return;
		
		Debug.Log( "GamePaused" );
		Time.timeScale = 0.0f;
		m_bPaused = true;
		m_kyHUD.openPause(); 
		Screen.showCursor = true;
		m_kySoundMan.play( 20, false );
	}
	
	/// <summary>
	/// The tutorial uses false to freeze time with no menu or sound. True falls through to the menu
	/// version.
	/// </summary>
	protected virtual void PauseGame( bool showmenu )
	{
		if( m_bPaused )
			return;
			
		if( showmenu )
			PauseGame();
		else
		{
			Debug.Log( "GamePaused" );
			Time.timeScale = 0.0f;
			m_bPaused = true;
		}
	}
	
	/// <summary>
	/// Restores normal time and hides the cursor. It does nothing if not paused.
	/// </summary>
	protected virtual void UnPauseGame()
	{
		if( !m_bPaused )
			return;
		
		Debug.Log( "Game Unpaused" );
		Time.timeScale = 1.0f;
		m_bPaused = false;
		Screen.showCursor = false;
	}
	
	protected virtual void SetPadEnable( bool enable )
	{
		if( m_padActive != enable )
		{
			m_padActive = enable;
			
			
			m_guiManager.SetButtonEnabled( (int) eGUIButton.pad, enable );
		}
	}
	
	/// <summary>
	/// m_pointerActive is also read each frame in Run to mask the aim button.
	/// </summary>
	protected virtual void SetPointerEnable( bool enable )
	{
		if( m_pointerActive != enable )
		{
			m_pointerActive = enable;
			
			m_guiManager.SetButtonEnabled( (int) eGUIButton.aim, enable );
		}
	}
	
	/// <summary>
	/// Shows all three "on" sprites, then covers each slot with its "off" sprite and hides its
	/// pointers when the slot is disabled.
	/// </summary>
	protected virtual void UpdateHUDWepButtons()
	{
		m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_On, true );
		m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_On, true );
		m_kyHUD.setSpriteEnable( kyHudSprite.Body_On, true );
		
		if( !m_scrPlayer.GetWepEnabled( eArm.LEFT ) )
		{
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Off, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_L, false );
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointL, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameL, false );
		}
		else
		{
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Off, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_L, true );
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointL, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameL, true );
		}
		
		if( !m_scrPlayer.GetWepEnabled( eArm.RIGHT ) )
		{
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Off, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_R, false );
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointR, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameR, false );
		}
		else
		{
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Off, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_R, true );
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointR, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameR, true );
		}
		
		if( !m_scrPlayer.GetWepEnabled( eArm.SPIRIT ) )
		{
			m_kyHUD.setSpriteEnable( kyHudSprite.Body_Off, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_B, false );
		}
		else
		{
			m_kyHUD.setSpriteEnable( kyHudSprite.Body_Off, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_B, true );
		}
	}
	
	/// <summary>
	/// False hides most of the HUD for the minigame. True shows it again and rebuilds the weapon
	/// sprites through UpdateHUDWepButtons. The gauges it turns on are corrected by the next
	/// unpaused UpdateHUD.
	/// </summary>
	protected virtual void SetHudEnableOnBalanceError( bool enable )
	{
		if( enable )
		{
			// Always
			m_kyHUD.setSpriteEnable( kyHudSprite.Cross01, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.Cross02, true );
			(m_guiManager.GetGUIObj( (int) eGUIButton.aim ).GetComponent( typeof( BelvevexGUIPointer ) ) as BelvevexGUIPointer).SetState();
			
			m_kyHUD.setSpriteEnable( kyHudSprite.BallWaku, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.Ball01, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.Ball02, true );
			
			m_kyHUD.setSpriteEnable( kyHudSprite.SearchButton, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.JumpButton, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.BPButton, true );
			
			// Via below
			UpdateHUDWepButtons();
			
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Line, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Line, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.Body_Line, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.Control_Line, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.BP_Panel, true );
			
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsL, true );
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsR, true );
			
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Gauge, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Gauge, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeRed, true );
			m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeYellow, true );
			
			m_kyHUD.setGaugeEnableBalanceError( true );
		}
		else
		{
			// In pad / button
			m_kyHUD.setSpriteEnable( kyHudSprite.Cross01, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Cross02, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Point01, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Point03, false );
			
			m_kyHUD.setSpriteEnable( kyHudSprite.BallWaku, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Ball01, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Ball02, false );
			
			m_kyHUD.setSpriteEnable( kyHudSprite.Arrow01, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Arrow02, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Arrow03, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Arrow04, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Arrow05, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Arrow06, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Arrow07, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Arrow08, false );
			
			m_kyHUD.setSpriteEnable( kyHudSprite.SearchButton, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.JumpButton, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.BPButton, false );
			
			m_kyHUD.setEnable( kyHudList.StopSearch, false );
			m_kyHUD.setEnable( kyHudList.StopJump, false );
			
			// In UpdateHUDWepButtons();
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Off, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_On, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Off, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_On, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Body_Off, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Body_On, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_L, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_R, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_B, false );
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointL, false );
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsPointR, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameL, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Pointer_FrameR, false );
			
			// NVM
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Line, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Line, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Body_Line, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.Control_Line, false );
			
			// Stats
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsL, false );
			m_kyHUD.setNumberEnable( kyHudNumber.ArmsR, false );
			
			m_kyHUD.setSpriteEnable( kyHudSprite.BP_Panel, false );
			
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmL_Gauge, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.ArmR_Gauge, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeRed, false );
			m_kyHUD.setSpriteEnable( kyHudSprite.BodyL_GaugeYellow, false );
			
			m_kyHUD.setEnable( kyHudList.Reload_L, false );
			m_kyHUD.setEnable( kyHudList.Reload_R, false );
			m_kyHUD.setEnable( kyHudList.Charge, false );
			
			m_kyHUD.setGaugeEnableBalanceError( false );
		}
	}
	
	/// <summary>
	/// Leaves the minigame from outside the balance state. Used when a result or a quit happens
	/// mid-error.
	/// </summary>
	protected virtual void EndBalanceError()
	{
		m_fpsCamera.enabled = false;
		m_camera.enabled = true;
		m_currCamera = m_camera;
		
		Debug.Log( "BAL ERROR END" );
		m_dtBalanceError.BalanceErrorEnd();
		
		SetHudEnableOnBalanceError( true );
	}
	#endregion Member Functions
	#region Static Functions
	/// <summary>
	/// These static accessors all read m_instance and fail if no BelvevexGame has run Awake.
	/// </summary>
	public static void SetGameInfo( BelvevexGameInfo gameInfo )
	{
		// Replaces the record after Init has already built the stage from the old one. Later
		// reads, such as in RestartGame, see the new record.
		m_instance.m_gameInfo = gameInfo;
	}
	public static GameObject GetPlayer()
	{
		return m_instance.m_Player;
	}
	
	public static GameObject[] GetEnemy()
	{
		return m_instance.m_Enemy;
	}
	
	public static GameObject GetEnemy( int idx )
	{
		// Index into the Inspector array; it is not limited to m_enemyNum.
		return m_instance.m_Enemy[idx];
	}
	
	public static Camera GetMainCamera()
	{
		return m_instance.m_camera;
	}
	
	public static Camera GetCurrentCamera()
	{
		// Returns the FPS camera during a balance error, otherwise the main camera.
		return m_instance.m_currCamera;
	}
	
	public static BelvevexGUIManager GetGUI()
	{
		return m_instance.m_guiManager;
	}
	
	public static bool IsPaused()
	{
		return m_instance.m_bPaused;
	}
	
	public static BelvevexGame.eGameState GetState()
	{
		return m_instance.m_gameState;
	}
	
	public static kyHudControl GetHUD()
	{
		return m_instance.m_kyHUD;
	}
	
	public static kySoundManager GetSoundManager()
	{
		return m_instance.m_kySoundMan;
	}
	
	public static dtHpGauge GetHPGaugeManager()
	{
		return m_instance.m_hpManager;
	}
	
	public static float GetTimeRemaining()
	{
		// Counts down in timed modes and stays 0 in FREE and TUTORIAL.
		return m_instance.m_timeRemaining;
	}
	public static int GetSndBgmId()
	{
		// Holds -999 until Init has started the BGM.
		return m_instance.m_sndIdBgm;
	}
	#endregion Static Functions
}
