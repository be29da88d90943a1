/*
 * A single plain object kept in a static field holds settings and results across scene loads: the
 * game info, the trackpad and cursor-drag choices, the game result, the match record, and the
 * first-game and first-balance-error flags. Every static accessor goes through Instance(), which
 * constructs the object on first use.
 */
using System;
using UnityEngine;

[Serializable]
public class  BelvevexUserOptions
{
	protected static BelvevexUserOptions m_instance;

	// temp
	protected BelvevexGameInfo	m_gameInfo;
	protected bool			m_bUseTrackpad;
	protected bool			m_bCursorDrag;
	protected eResult		m_gameResult;
	protected BelvevexMatchRecord	m_matchRecord;	
	protected bool			m_bFirstBalanceError;
	protected bool			m_bFirstGame;

	/// <summary>
	/// Defaults are set on every construction, but only the first object constructed becomes the
	/// shared instance and gets a new BelvevexGameInfo. Later constructions leave the shared
	/// instance as it was.
	/// </summary>
	public BelvevexUserOptions()
	{
		// init 
		m_bUseTrackpad = true;
		m_bCursorDrag = true;
		m_gameResult = eResult.none;
		m_bFirstBalanceError = true;
		m_bFirstGame = true;
		if( m_instance == null ){
			m_instance = this;
			m_gameInfo = new BelvevexGameInfo();
			Init();
		}		
	}

	public static BelvevexUserOptions Instance(){
		if( m_instance != null )
			return m_instance;
		else{
			Debug.Log("No UserOptions Instance... creating");
			// The constructor stores itself in m_instance, so m_instance is this new object.
			BelvevexUserOptions mgr = new BelvevexUserOptions();
			return m_instance;
		}
	}
	public static void Init(){}
	public static void SetGameInfo( BelvevexGameInfo gameInfo ){ Instance().m_gameInfo = gameInfo; }
	public static BelvevexGameInfo GetGameInfo(){ return Instance().m_gameInfo; }	
	/// <summary>
	/// Writes into the current game info, so it needs SetGameInfo not to have stored null.
	/// </summary>
	public static void SetPlayerInfo( eOTM playerOtm, eWeapon wepL, eWeapon wepR ){
		Instance().m_gameInfo.m_playerOTM = playerOtm;
		Instance().m_gameInfo.m_playerWepLeft = wepL;
		Instance().m_gameInfo.m_playerWepRight = wepR;
	}
	public static void SetResult( eResult result ){ Instance().m_gameResult = result; }
	public static eResult GetResult(){ return Instance().m_gameResult; }
	public static void SetMatch( eMatchType matchType ){}

	// use trackpad(pad control)
	public static void SetTrackpadEnabled( bool enabled ){ Instance().m_bUseTrackpad = enabled; }
	public static bool GetTrackpadEnabled(){ return Instance().m_bUseTrackpad; }

	// drag cursor
	public static void SetCursorDragEnabled( bool enabled ){ Debug.Log("Cursor: "+enabled); Instance().m_bCursorDrag = enabled; }
	public static bool GetCursorDragEnabled(){ return Instance().m_bCursorDrag; }

	// match
	public static void ResetMatchRecord(){ Instance().m_matchRecord = new BelvevexMatchRecord(); }
	public static void SetMatchRecord( BelvevexMatchRecord record ){ Instance().m_matchRecord = record; }
	public static BelvevexMatchRecord GetMatchRecord(){ return Instance().m_matchRecord; }	

	// first game
	public static void SetFirstGame( bool val ){ Instance().m_bFirstGame = val; }	
	public static bool GetFirstGame(){ return Instance().m_bFirstGame; }	

	// first error
	public static void SetFirstBalanceError( bool val ){ Instance().m_bFirstBalanceError = val; }	
	public static bool GetFirstBalanceError(){ return Instance().m_bFirstBalanceError; }	
}
