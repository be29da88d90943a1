/*
 * Carries the settings and results of one match in public fields. The constructor fills a
 * story-mode default with one enemy, and no method here changes the fields after that.
 */
using UnityEngine;

/// <summary>
/// ゲーム情報クラス
/// </summary>
[System.Serializable]
public class BelvevexGameInfo
{	
	public BelvevexGameInfo()
	{m_gameMode = eGameMode.eGM_STORY;
		m_stage    = eStage.AIR_PALACE;
		m_playerOTM= eOTM.MikaGarneff;
		m_playerName	= string.Empty;
		m_playerWepLeft = eWeapon.machinegun;
		m_playerWepRight= eWeapon.machinegun;

		// Only one enemy is counted, yet each enemy array below holds three slots, so a count of
		// up to 3 can be used without resizing them.
		m_enemyNum    = 1;
		m_enemyOTMs   = new eOTM[]{eOTM.MikaGarneff
									,eOTM.MikaGarneff
									,eOTM.MikaGarneff};
		m_enemyNames  = new string[]{"Enemy 01"
									,"Enemy 02"
									,"Enemy 03"};
		m_enemyWepL   = new eWeapon[]{eWeapon.grenade
									,eWeapon.grenade
									,eWeapon.grenade};
		m_enemyWepR   = new eWeapon[]{eWeapon.missile
									,eWeapon.missile
									,eWeapon.missile};
		m_matchTypes  = new eMatchType[]{eMatchType.match01
										,eMatchType.match01
										,eMatchType.match01};

		// Three minutes, written in seconds: 60 × 3 = 180.
		m_gameTime	= 60f*3f;
	}

	public eGameMode	m_gameMode;		//ゲームモード
	public eStage		m_stage;		//ステージ
	public eOTM			m_playerOTM;	//プレイヤー選択OTM
	public string		m_playerName;	//プレイヤー名
	public eWeapon		m_playerWepLeft;//プレイヤー選択武器(左)
	public eWeapon		m_playerWepRight;//プレイヤー選択武器(右)
	
	//サバイバル結果用
	public int			m_survivalHP;	//サバイバル生存HP
	
	//対戦結果用
	public int			m_kills;		//対戦撃破数
	public float		m_timeRemaining;//対戦残り時間
	public float		m_survivalScore;//残りHP
	
	//試合構成情報
	public int			m_enemyNum;		//敵の数
	public eOTM[]		m_enemyOTMs;	//敵OTMマテリアルタイプ
	public string[]		m_enemyNames;	//敵名前
	public eWeapon[]	m_enemyWepL;	//武器番号
	public eWeapon[]	m_enemyWepR;
	public eMatchType	m_matchType;	//試合無いよう
	public eMatchType[]	m_matchTypes;	//試合無いよう

	//試合記録
	public int			m_gameRank;		//試合ランク
	public float		m_gameTime;		//試合時間

	public virtual void Main()
	{
	}
	
}
