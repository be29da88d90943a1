/*
 * Runs the garage scene as a state machine that advances once per frame. Update switches on
 * m_eFlow, the stage of a transition or animation, and hands input to inputWait and dialogWait,
 * which switch on m_eSelFlow, the active panel. Start reads the result of the match just played,
 * together with static fields that survive scene loads (vUserEventFlow, m_RecordData, m_Rank,
 * m_SurvivalCount). From these it decides whether to resume a tournament, return to the garage or
 * show a story event. Machine, arm and name choices are read from and written to m_SaveData per
 * machine index, and story milestones unlock arms and machines through bit flags. To start a
 * fight, the code fills m_gameInfo, passes it to BelvevexUserOptions and loads the game level.
 */
using UnityEngine;

[System.Serializable]
public class Garage : MonoBehaviour
{
    /// <summary>
    /// Indexed both by ekyGarageSprControl values and by raw numbers. m_MainCtrl picks the panel on
    /// screen (1, 2, 3, 4 and 35 to 43 are used below). Indices 5 to 32 are the buttons whose hit
    /// tests are turned off as a block before a panel enables its own.
    /// </summary>
    public kySpriteControlBase[]    m_SpriteControl;
    /// <summary>
    /// Awake copies these three entries, in this order, over OpenFeintButton01, ResultTnmt and
    /// ResultSurvival when the system language is not Japanese.
    /// </summary>
    public kySpriteControlBase[]    m_SpriteControl_en;

    /// <summary>
    /// Its play returns a handle that is kept so the sound can later be stopped with a fade.
    /// </summary>
    public kySoundManager   m_SoundManager;
    /// <summary>
    /// Handle of the tournament title voice started in Tournament_Start, so Tournament_Wait can
    /// fade it out before the fight loads.
    /// </summary>
    private int     m_VoiceID = 0;
    /// <summary>
    /// Handle of the looping garage music started in the Start state; each path that leaves the
    /// scene stops it over 1 second.
    /// </summary>
    private int     m_SoundID = (-1);

    /// <summary>
    /// Stage of the per-frame state machine in Update. Most stages wait for an animation to finish
    /// and then set the next stage.
    /// </summary>
    public ekyGarageFlow    m_eFlow     = ekyGarageFlow.Start;
    /// <summary>
    /// Selects which buttons Input_In enables, which handler inputWait and dialogWait run, and
    /// which texts Start_In fills in.
    /// </summary>
    public ekySelectFlow    m_eSelFlow  = ekySelectFlow.MachineSel;

    /// <summary>
    /// Seconds accumulated at the end of every Update. States that need a minimum delay reset it:
    /// Test_In waits 0.1 s and Tournament_Wait waits 1 s.
    /// </summary>
    private float   m_Frame     = 0;
    /// <summary>
    /// Index into m_SpriteControl of the panel on screen. Start_In plays its clip 100, and Next_In
    /// plays clip 101 and then swaps in m_NextCtrl.
    /// </summary>
    private int     m_MainCtrl  = 0;
    /// <summary>
    /// Panel index that Next_InWait moves into m_MainCtrl once the exit clip of the current panel
    /// has finished.
    /// </summary>
    private int     m_NextCtrl  = 0;
    /// <summary>
    /// 1 means the next Start_In plays CharacterMain clip 100, and -1 means the next Next_In plays
    /// its clip 101. Either use resets it to 0, which leaves the character alone.
    /// </summary>
    private int     m_CharaMain = 0;
    /// <summary>
    /// Control index that the next transition state waits on through isPlay before moving on.
    /// Dialog_In, dialogWait and Name_EndWait also read it (6, 16, 19 to 22, 31) to tell which
    /// button led them there.
    /// </summary>
    private int     m_SelButton = 0;
    /// <summary>
    /// Opened by Name_Keyboard_In. While it is non-null, NameSel copies its text each frame, and
    /// Name_End sets it back to null.
    /// </summary>
    private iPhoneKeyboard  m_Keyboard = null;

    public SpriteText[]     m_SpriteText;

    /// <summary>
    /// Static, so it keeps its value across the game-level load and the return. -1 means arrival
    /// from the title without progress, and Title_Start puts it back. Otherwise it holds tournament
    /// progress in steps of 100, and 1600 means survival.
    /// </summary>
    public static  int                  vUserEventFlow = -1;
    public kySaveDataManager    m_SaveData;
    public BelvevexGameInfo          m_gameInfo;

    public kySprFade2           m_Fade;
    public kySpriteControlBase  m_FadeControl;

    /// <summary>
    /// Story pages for the pending event. EventSel shows one page per key press and uses
    /// m_EventPage as the cursor.
    /// </summary>
    public string[]             m_EventText;
    /// <summary>
    /// Filled in Start. Every label, name and description below is picked from it by a fixed index
    /// or a base index plus a machine or arm number.
    /// </summary>
    public string[]             m_SystemText;

    public int                  m_MachineIndex  = 0;
    /// <summary>
    /// Working copies of the two arm choices. The arrow buttons change them freely, and only
    /// setArmData (OK in an arm panel) writes them to the save. Back reloads them with getArmData.
    /// </summary>
    public int                  m_ArmLIndex = 0;
    public int                  m_ArmRIndex = 0;
    /// <summary>
    /// Index of the next story page to show. It is reset to 0 once all pages have been read.
    /// </summary>
    public int                  m_EventPage = 0;
    /// <summary>
    /// Working copy of the machine's name. getOtmName loads it from the save slot and setOtmName
    /// writes it back.
    /// </summary>
    public string               m_OtmName   = string.Empty;

    public kyDialog             m_kyDialog;
    /// <summary>
    /// Set by Dialog_In when it opens a dialog. dialogWait acts only while it is true and clears it
    /// once the dialog has closed.
    /// </summary>
    public bool                 m_DlgFlag   = false;

    public kyPackSprObj         m_ScrollTarget;
    public kySliderControl      m_SliderControl;

    public kyModelControl       m_ModelControl;

    /// <summary>
    /// Number of rows in the tournament list, including the final survival row. Computed by
    /// updateTournamentList, and it bounds which list and king buttons are enabled.
    /// </summary>
    public int                          m_TourEventNum  = 0;
    public string[]                     m_EventNameList;
    /// <summary>
    /// Compared in order against the saved EventFlow. updateTournamentList stops at the first entry
    /// above it, so these must stay in ascending order for the unlocking to work.
    /// </summary>
    public    ekyEvent[]                m_EventNumber   = {ekyEvent.Rookie_1,
                                                                ekyEvent.Hope_1,
                                                                ekyEvent.Elite_1,
                                                                ekyEvent.Ace_1,
                                                                ekyEvent.Grand_1,
                                                                ekyEvent.Master_1 };
    /// <summary>
    /// Rows 0 to 3 of the tournament list. Start_In pushes unused rows back to z 200 and brings
    /// used rows forward to z 2.
    /// </summary>
    public kyPackSprObj[]               m_ListButton;
    public kyPackSprObj[]               m_KingButton;

    public BelvevexModelViewer       m_ModelViewer;


    /// <summary>
    /// Arm ids the current machine owns, in ascending order, with m_ArmNum as the count. The array
    /// holds 20 entries because updateArmList reads flag bits 0 to 19.
    /// </summary>
    private int[]       m_ArmList = new int[20];
    private int         m_ArmNum = 0;
    /// <summary>
    /// Machine ids unlocked system-wide, with m_OtmNum as the count. The initial 4 is replaced by
    /// updateOtmList when the Start state runs.
    /// </summary>
    private int[]       m_OtmList = new int[8];
    private int         m_OtmNum = 4;

    /// <summary>
    /// Accumulates one tournament run. addRecordData adds clear time, remaining HP and retries per
    /// win, checkRecordData turns the HP sum into a percentage and saves, and resetRecordData
    /// clears it when a tournament is picked.
    /// </summary>
    public static kySaveRecord  m_RecordData = new kySaveRecord();
    /// <summary>
    /// Row picked in the tournament list (0-based), or 6 for survival. It selects the record slot
    /// in getRecord and checkRecordData and the result panel in Result_In and Result_End.
    /// </summary>
    public static int           m_Rank = 0;
    /// <summary>
    /// Number of matches added to m_RecordData, used as the divisor for the average HP.
    /// </summary>
    public static int           m_RecordCount = 0;

    /// <summary>
    /// Survival stages cleared in the current run. Taken modulo 100, it indexes the survival stage
    /// and enemy tables, and it is shown as stage count + 1.
    /// </summary>
    public static int           m_SurvivalCount = 0;
    /// <summary>
    /// HP added to the remaining HP after each survival win before the 9999 cap is applied.
    /// </summary>
    public int                  m_survival_life_up = 300;
    /// <summary>
    /// Set by Start when a survival run was lost. The GarageSel handler then jumps to the result
    /// panel, and confirming the survival result clears it.
    /// </summary>
    public bool                 m_SurvivalEnd= false;

    public LoadGame             m_LoadGame;

    /// <summary>
    /// Eight entries per tournament rank, one per machine index. getEnemyIndex reads entry 8 * rank
    /// + machine, so inserting or removing a row shifts every later rank. The final none entry
    /// follows the last rank.
    /// </summary>
    public   static eMatchType[]     m_EnemyList = { eMatchType.match09,	//運命の最終試験
                                                    eMatchType.match10,	//Senannaikazeda
                                                    eMatchType.match10,		//Senannaikazeda
                                                    eMatchType.match10,		//Senannaikazeda
                                                    eMatchType.match10,		//Senannaikazeda
                                                    eMatchType.match10,		//Senannaikazeda
                                                    eMatchType.match10,		//Senannaikazeda
                                                    eMatchType.match10,		//Senannaikazeda
                                                    eMatchType.match02, 	//レ組みのおきて
                                                    eMatchType.match01, 	//ハナマッチ
                                                    eMatchType.match01, 	//ハナマッチ
                                                    eMatchType.match01, 	//ハナマッチ
                                                    eMatchType.match01, 	//ハナマッチ
                                                    eMatchType.match01, 	//ハナマッチ
                                                    eMatchType.match01, 	//ハナマッチ
                                                    eMatchType.match01, 	//ハナマッチ
                                                    eMatchType.match12,	//闇に咲く剣
                                                    eMatchType.match12,	//闇に咲く剣
                                                    eMatchType.match12,	//闇に咲く剣
                                                    eMatchType.match12,	//闇に咲く剣
                                                    eMatchType.match12,	//闇に咲く剣
                                                    eMatchType.match12,	//闇に咲く剣
                                                    eMatchType.match12,	//闇に咲く剣
                                                    eMatchType.match12,	//闇に咲く剣
                                                    eMatchType.match06, 	//低慮の桃色ビッツ
                                                    eMatchType.match06, 	//低慮の桃色ビッツ
                                                    eMatchType.match06, 	//低慮の桃色ビッツ
                                                    eMatchType.match06, 	//低慮の桃色ビッツ
                                                    eMatchType.match06, 	//低慮の桃色ビッツ
                                                    eMatchType.match25,	//ダラダラフォックス //Boss
                                                    eMatchType.match06, 	//低慮の桃色ビッツ
                                                    eMatchType.match06, 	//低慮の桃色ビッツ
                                                    eMatchType.match17,	//Red Round Cake
                                                    eMatchType.match17,	//Red Round Cake
                                                    eMatchType.match17,	//Red Round Cake
                                                    eMatchType.match17,	//Red Round Cake
                                                    eMatchType.match17,	//Red Round Cake
                                                    eMatchType.match17,	//Red Round Cake
                                                    eMatchType.match17,	//Red Round Cake
                                                    eMatchType.match17,	//Red Round Cake
                                                    eMatchType.match18, 	//消え去りゆく朝顔
                                                    eMatchType.match18, 	//消え去りゆく朝顔
                                                    eMatchType.match18, 	//消え去りゆく朝顔
                                                    eMatchType.match18, 	//消え去りゆく朝顔
                                                    eMatchType.match18, 	//消え去りゆく朝顔
                                                    eMatchType.match18, 	//消え去りゆく朝顔
                                                    eMatchType.match18, 	//消え去りゆく朝顔
                                                    eMatchType.match18, 	//消え去りゆく朝顔
                                                    eMatchType.match04, 	//惨憺の扇風機 
                                                    eMatchType.match04, 	//惨憺の扇風機 
                                                    eMatchType.match04, 	//惨憺の扇風機
                                                    eMatchType.match26,	//俺の唸る拳を食らえ //Boss
                                                    eMatchType.match04, 	//惨憺の扇風機 
                                                    eMatchType.match04, 	//惨憺の扇風機 
                                                    eMatchType.match04, 	//惨憺の扇風機 
                                                    eMatchType.match04, 	//惨憺の扇風機 
                                                    eMatchType.match14, 	//お前を捨てるよ
                                                    eMatchType.match14, 	//お前を捨てるよ
                                                    eMatchType.match14, 	//お前を捨てるよ
                                                    eMatchType.match14, 	//お前を捨てるよ
                                                    eMatchType.match14, 	//お前を捨てるよ
                                                    eMatchType.match14, 	//お前を捨てるよ
                                                    eMatchType.match14, 	//お前を捨てるよ
                                                    eMatchType.match14, 	//お前を捨てるよ
                                                    eMatchType.match05, 	//共に逝くは方舟
                                                    eMatchType.match05, 	//共に逝くは方舟
                                                    eMatchType.match05, 	//共に逝くは方舟
                                                    eMatchType.match05, 	//共に逝くは方舟
                                                    eMatchType.match27,	//Decoration knight //Boss
                                                    eMatchType.match05, 	//共に逝くは方舟
                                                    eMatchType.match05, 	//共に逝くは方舟
                                                    eMatchType.match05, 	//共に逝くは方舟
                                                    eMatchType.match03, 	//コントラバスカッター
                                                    eMatchType.match03, 	//コントラバスカッター
                                                    eMatchType.match22,	//青は藍より出でて//Boss
                                                    eMatchType.match03, 	//コントラバスカッター
                                                    eMatchType.match03, 	//コントラバスカッター
                                                    eMatchType.match03, 	//コントラバスカッター
                                                    eMatchType.match03, 	//コントラバスカッター
                                                    eMatchType.match03, 		//コントラバスカッター
                                                    eMatchType.match13,	//愛機の名前 
                                                    eMatchType.match13,	//愛機の名前 
                                                    eMatchType.match13,	//愛機の名前 
                                                    eMatchType.match13,	//愛機の名前 
                                                    eMatchType.match13,	//愛機の名前 
                                                    eMatchType.match13,	//愛機の名前 
                                                    eMatchType.match13,	//愛機の名前 
                                                    eMatchType.match13,	//愛機の名前
                                                    eMatchType.match07, 	//屍踏む電飾怪人蜘蛛 
                                                    eMatchType.match07, 	//屍踏む電飾怪人蜘蛛 
                                                    eMatchType.match07, 	//屍踏む電飾怪人蜘蛛 
                                                    eMatchType.match07, 	//屍踏む電飾怪人蜘蛛 
                                                    eMatchType.match07, 	//屍踏む電飾怪人蜘蛛 
                                                    eMatchType.match07, 	//屍踏む電飾怪人蜘蛛 
                                                    eMatchType.match28,	//西瓜怪人マシャコ //Boss
                                                    eMatchType.match07, 	//屍踏む電飾怪人蜘蛛
                                                    eMatchType.match11, 	//西瓜ちゃん
                                                    eMatchType.match11, 	//西瓜ちゃん
                                                    eMatchType.match11, 	//西瓜ちゃん
                                                    eMatchType.match11, 	//西瓜ちゃん
                                                    eMatchType.match11, 	//西瓜ちゃん
                                                    eMatchType.match11, 	//西瓜ちゃん
                                                    eMatchType.match11, 	//西瓜ちゃん
                                                    eMatchType.match11, 	//西瓜ちゃん
                                                    eMatchType.match15, 	//さよならゆきうさぎ
                                                    eMatchType.match15, 	//さよならゆきうさぎ
                                                    eMatchType.match15, 	//さよならゆきうさぎ
                                                    eMatchType.match15, 	//さよならゆきうさぎ
                                                    eMatchType.match15, 	//さよならゆきうさぎ
                                                    eMatchType.match15, 	//さよならゆきうさぎ
                                                    eMatchType.match15, 	//さよならゆきうさぎ
                                                    eMatchType.match15, 	//さよならゆきうさぎ
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match29, 	//GUTSMAN STRK III 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match08, 	//GUTSMAN 
                                                    eMatchType.match29, 	//GUTSMAN STRK III 
                                                    eMatchType.none};

    /// <summary>
    /// One stage per tournament rank index (Event / 100 - 1), read by getBattleStage for flows
    /// below 1600. Survival stages come from a separate table.
    /// </summary>
    public static eStage[]     m_BattleStage = {    eStage.COVER_RAIN,  //運命の最終試験
                                                    eStage.COVER_RAIN,		//Senannaikazeda
                                                    eStage.COVER_RAIN,		//Senannaikazeda
                                                    eStage.AIR_PALACE,		//Senannaikazeda
                                                    eStage.AIR_PALACE,		//Senannaikazeda
                                                    eStage.COVER_RAIN,		//Senannaikazeda
                                                    eStage.HOME_GROUND,		//Senannaikazeda
                                                    eStage.COVER_RAIN,		//Senannaikazeda
                                                    eStage.AIR_PALACE,		//レ組みのおきて
                                                    eStage.HOME_GROUND,	//ハナマッチ
                                                    eStage.AIR_PALACE,		//ハナマッチ
                                                    eStage.HOME_GROUND,	//ハナマッチ
                                                    eStage.COVER_RAIN,		//ハナマッチ
                                                    eStage.AIR_PALACE,		//ハナマッチ
                                                    eStage.HOME_GROUND,	//ハナマッチ
                                                    eStage.COVER_RAIN		//ハナマッチ
                                                                                                     };

    /// <summary>
    /// Runs before Start, so every later use of those three controls gets the English variant when
    /// the language is not Japanese.
    /// </summary>
    public void Awake()
    {
        string  sLanguage = Application.systemLanguage.ToString( );

        // Compares against the enum name that systemLanguage.ToString produces. getEventMessage
        // and getTnmtRankName use the same test.
        if( sLanguage != "Japanese" )
        {
            m_SpriteControl[(int)ekyGarageSprControl.OpenFeintButton01] = m_SpriteControl_en[0];
            m_SpriteControl[(int)ekyGarageSprControl.ResultTnmt] = m_SpriteControl_en[1];
            m_SpriteControl[(int)ekyGarageSprControl.ResultSurvival] = m_SpriteControl_en[2];
        }
    }

	/// <summary>
	/// Rebuilds the garage after the scene loads. Depending on the stored result and
	/// vUserEventFlow, it resumes a tournament, continues survival, returns to the garage or starts
	/// a story event, then loads arm data, event text and system text.
	/// </summary>
	public void Start () 
    {
        // Defaults: the machine select panel with the Start state. The branches below may override
        // them.
        m_eFlow = ekyGarageFlow.Start;
        m_MainCtrl = 1;
        m_eSelFlow = ekySelectFlow.MachineSel;

        m_gameInfo = BelvevexUserOptions.GetGameInfo( );
        // Returning from a fight lands on the machine that was just used.
        m_MachineIndex = (int)m_gameInfo.m_playerOTM;


        // Fresh arrival with no result and no progress: show machine select and set progress to 0.
        if( BelvevexUserOptions.GetResult()==eResult.none&&vUserEventFlow==-1)
        {
            m_MainCtrl = 1;
            m_eSelFlow = ekySelectFlow.MachineSel;
            vUserEventFlow = 0;
        }
        else if(BelvevexUserOptions.GetResult() == eResult.win && vUserEventFlow < 1600&&m_gameInfo.m_gameMode == eGameMode.TOURNAMENT )
        {
            // A tournament win moves progress forward 100. The `< 1600` test above keeps survival
            // out of this branch, and the TOURNAMENT mode test keeps test and tutorial wins out.
            vUserEventFlow += 100;

            // The saved EventFlow is only ever raised. For example, with 800 saved, replaying a
            // lower tournament and winning up to 300 leaves the save at 800.
            if(vUserEventFlow>m_SaveData.getSaveGame(m_MachineIndex).EventFlow)
            {
                m_SaveData.getSaveGame(m_MachineIndex).EventFlow = vUserEventFlow;
                m_SaveData.saveGame(m_MachineIndex);
            }

            // These values end a tournament. The garage is shown, the last win is added to the
            // record, and checkRecordData decides whether to save it. Any other value means more
            // matches, so the record is added and the flow jumps straight to the title screen of
            // the next match.
            if(vUserEventFlow==300||vUserEventFlow==500||vUserEventFlow==800||
                vUserEventFlow==1100||vUserEventFlow==1300||vUserEventFlow==1600
                )
            {
                m_MainCtrl = 2;
                m_eSelFlow = ekySelectFlow.GarageSel;
                addRecordData();
                checkRecordData();
            }
            else
            {
                m_eFlow = ekyGarageFlow.Tournament_Start;
                m_eSelFlow = ekySelectFlow.TnmtSel;
                addRecordData();
            }

            Debug.Log("tournament again.");
        }
        else if(vUserEventFlow >= 1600 && m_gameInfo.m_gameMode == eGameMode.SURVIVAL )
        {
            if(BelvevexUserOptions.GetResult() == eResult.win)
            {
                // Summed as uint, then capped. For example, 9800 remaining + 300 = 10100 becomes
                // 9999.
                uint    hp  = (uint)BelvevexUserOptions.GetMatchRecord().m_remainingHP + (uint)m_survival_life_up;
 
                if(hp >= 10000)
                    hp = 9999;

                m_gameInfo.m_survivalHP = (int)hp;
                // Moving the count forward selects the next row of the survival stage and enemy
                // tables for the coming fight.
                m_SurvivalCount++;

                m_eFlow = ekyGarageFlow.Tournament_Start;
                m_eSelFlow = ekySelectFlow.TnmtSel;
            }
            else
            {
                // A survival loss ends the run. The score goes into the stored top five, and
                // m_SurvivalEnd makes the garage open the survival result.
                m_MainCtrl = 2;
                m_eSelFlow = ekySelectFlow.GarageSel;
                m_CharaMain = 1;

                updateSurvivalData( );
                m_SurvivalEnd = true;
            }
        }
        else
        {
            // Any other return (tournament loss, test or tutorial fight, or a result with progress
            // still -1) goes to the garage and plays the character entry.
            m_MainCtrl = 2;
            m_eSelFlow = ekySelectFlow.GarageSel;
            m_CharaMain = 1;
        }

        // Clears the result so its handling above does not run again the next time the scene
        // starts.
        BelvevexUserOptions.SetResult(eResult.none);

        // Loads the saved arm pair of the current machine into the working indices.
        getArmData( m_MachineIndex );

        // Default story text. The milestone checks below replace it.
        m_EventText = getEventMessage( ekyRank.Rookie );

        // Exact matches only. EventSel adds 1 to the saved EventFlow once the pages have been read
        // (300 becomes 301), so each story event shows once. When it matches, this overrides the
        // panel chosen above with the event panel 41.
        if( m_SaveData.getSaveGame(m_MachineIndex).EventFlow == 0)
        {
            m_EventText = getEventMessage(ekyRank.Rookie);
        }
        else if( m_SaveData.getSaveGame(m_MachineIndex).EventFlow == 300)
        {
            m_EventText = getEventMessage(ekyRank.Hope);
            m_MainCtrl = 41;
            m_eSelFlow = ekySelectFlow.EventSel;
            m_eFlow = ekyGarageFlow.Start;                    
        }
        else if( m_SaveData.getSaveGame(m_MachineIndex).EventFlow == 500)
        {
            m_EventText = getEventMessage(ekyRank.Elite);
            m_MainCtrl = 41;
            m_eSelFlow = ekySelectFlow.EventSel;
            m_eFlow = ekyGarageFlow.Start;
        }
        else if( m_SaveData.getSaveGame(m_MachineIndex).EventFlow == 800)
        {
            m_EventText = getEventMessage(ekyRank.Ace);
            m_MainCtrl = 41;
            m_eSelFlow = ekySelectFlow.EventSel;
            m_eFlow = ekyGarageFlow.Start;
        }
        else if( m_SaveData.getSaveGame(m_MachineIndex).EventFlow == 1100)
        {
            m_EventText = getEventMessage(ekyRank.Grand);
            m_MainCtrl = 41;
            m_eSelFlow = ekySelectFlow.EventSel;
            m_eFlow = ekyGarageFlow.Start;
        }
        else if( m_SaveData.getSaveGame(m_MachineIndex).EventFlow == 1300)
        {
            m_EventText = getEventMessage(ekyRank.Master);
            m_MainCtrl = 41;
            m_eSelFlow = ekySelectFlow.EventSel;
            m_eFlow = ekyGarageFlow.Start;
        }
        else if( m_SaveData.getSaveGame(m_MachineIndex).EventFlow == 1600)
        {
            m_EventText = getEventMessage(ekyRank.Survival);
            m_MainCtrl = 41;
            m_eSelFlow = ekySelectFlow.EventSel;
            m_eFlow = ekyGarageFlow.Start;
            // Reaching 1600 also unlocks the clear achievements in updateOpenFeint.
            updateOpenFeint( );
        }

        m_SystemText = kySystemMessage.getSystemMessage( );

        // Skipped only while vUserEventFlow is still -1, which happens when a result was pending
        // but no progress had been set.
        if( vUserEventFlow != -1 )
            checkTutorial( );

        BelvevexOpenFeintManager.SwitchGameFeed( false );

        Debug.Log("vUserEventFlow number "+ vUserEventFlow );
    }

    /// <summary>
    /// Advances the garage state machine by one step per frame. Most states wait for a sprite or
    /// fade animation to finish and then set the next state, and m_Frame accumulates time for the
    /// states with a minimum delay.
    /// </summary>
    public void Update()
    {
        const	bool	m_true  = true;

        int i;
        switch( m_eFlow )
        {
            case ekyGarageFlow.Start:
                {
                    // Looping music. The handle is kept in m_SoundID for the fade-out when the
                    // scene is left.
                    m_SoundID = m_SoundManager.play( (int)kySoundList.BGM_Garage, true );

                    m_Frame = 0;
                    // Background back button entry (100) and the screen fade clip 2 start together
                    // as the scene opens.
                    m_SpriteControl[(int)ekyGarageSprControl.BackButtonMain].play( 100 );
                    m_SpriteControl[(int)ekyGarageSprControl.Fade].play( 2 );
                    m_eFlow = ekyGarageFlow.Start_In;

                    // Shows the current machine with its saved arms. The owned-arm and
                    // owned-machine lists are rebuilt so the arrow buttons cycle only through
                    // unlocked entries.
                    m_ModelViewer.SetOTM( (eOTM)m_MachineIndex );
                    getArmData( m_MachineIndex );

                    updateArmList( m_MachineIndex );

                    m_ModelViewer.SetWeaponL( (eWeapon)m_ArmLIndex );
                    m_ModelViewer.SetWeaponR( (eWeapon)m_ArmRIndex );

                    updateOtmList();
                }
                break;
            case ekyGarageFlow.Start_In:
                {
                    // Entry clip of the panel that becomes current. Input_In waits for this clip
                    // to end before enabling buttons.
                    m_SpriteControl[m_MainCtrl].play( 100 );

                    // CharacterMain plays its entry only when a handler or Start asked for it, and
                    // the flag is consumed here.
                    if( m_CharaMain==1)
                    {
                        m_SpriteControl[(int)ekyGarageSprControl.CharacterMain].play(100);
                        m_CharaMain = 0;
                    }

                    // The event panel hides the background back button with clip 101. Next_In
                    // plays clip 100 on it again when panel 41 is left.
                    if( m_eSelFlow == ekySelectFlow.EventSel)
                    {
                        m_SpriteControl[(int)ekyGarageSprControl.BackButtonMain].play( 101 );
                    }

                    // Fills the two spec text blocks for the active panel. Name entry leaves them
                    // as they are, and panels without specs clear them.
                    if( m_eSelFlow == ekySelectFlow.MachineSel || 
                        m_eSelFlow == ekySelectFlow.SpecSel )
                    {
                        getOtmSpec(m_MachineIndex);
                    }
                    else if( m_eSelFlow == ekySelectFlow.NameSel )
                    {

                    }
                    else if( m_eSelFlow == ekySelectFlow.WeaponSel )
                        getWeaponSpec( m_MachineIndex );
                    else if( m_eSelFlow == ekySelectFlow.ArmLSel ) 
                        getArmSpec( m_ArmLIndex );
                    else if( m_eSelFlow == ekySelectFlow.ArmRSel) 
                        getArmSpec(m_ArmRIndex);
                    else
                    {
                        // Panels without spec data, such as the garage, list or result panels,
                        // blank both spec fields.
                        m_SpriteText[(int)ekySprText.MachineSpec].Text = string.Empty;
                        m_SpriteText[(int)ekySprText.MachineSpec2].Text = string.Empty;
                    }

                    // Title line offsets into m_SystemText: 32 + arm for arms, 24 + machine for
                    // the special weapon, 16 + machine for the machine, and 0 for events. Custom
                    // shows the saved name instead, and the garage shows nothing.
                    if( m_eSelFlow == ekySelectFlow.ArmLSel)
                        m_SpriteText[(int)ekySprText.MachineName].Text = m_SystemText[32+m_ArmLIndex];
                    else if( m_eSelFlow == ekySelectFlow.ArmRSel)
                        m_SpriteText[(int)ekySprText.MachineName].Text = m_SystemText[32+m_ArmRIndex];
                    else if( m_eSelFlow == ekySelectFlow.EventSel)
                        m_SpriteText[(int)ekySprText.MachineName].Text = m_SystemText[0];
                    else if( m_eSelFlow == ekySelectFlow.WeaponSel) 
                        m_SpriteText[(int)ekySprText.MachineName].Text = m_SystemText[24+m_MachineIndex];
                    else if( m_eSelFlow == ekySelectFlow.CustomSel ) 
                    {

                        // The custom panel shows the saved name in both the final and the
                        // temporary name fields.
                        getOtmName(m_MachineIndex);
                        m_SpriteText[(int)ekySprText.OtmName].Text = m_OtmName;
                        m_SpriteText[(int)ekySprText.OtmNameTmp].Text = m_OtmName;

                    }
                    else if( m_eSelFlow == ekySelectFlow.GarageSel )
                        m_SpriteText[(int)ekySprText.MachineName].Text = string.Empty;
                    else
                        m_SpriteText[(int)ekySprText.MachineName].Text = m_SystemText[16+m_MachineIndex];

                    // Name entry and both result panels are overlays. The screen is dimmed to 0.7
                    // alpha in 0.5 s at z -5, and the saved name is reloaded so the name fields
                    // start from the stored value.
                    if( m_eSelFlow == ekySelectFlow.NameSel || 
                        m_eSelFlow == ekySelectFlow.ResultTnmtSel ||
                        m_eSelFlow == ekySelectFlow.ResultSurvivalSel )
                    {
                        m_Fade.setZPosition(-5);
                        m_Fade.setTargetAlpha(0.7f);
                        m_Fade.setFadeTime(0.5f);
                        m_FadeControl.play(3);

                        getOtmName(m_MachineIndex);
                        m_SpriteText[(int)ekySprText.OtmName].Text = m_OtmName;
                        m_SpriteText[(int)ekySprText.OtmNameTmp].Text = m_OtmName;
                    }

                    // Description offsets: 86 + machine, 67 + arm and 94 + machine. Custom, garage
                    // and tournament list use the fixed texts 103, 102 and 104.
                    if( m_eSelFlow == ekySelectFlow.MachineSel || 
                        m_eSelFlow == ekySelectFlow.SpecSel )
                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[86+m_MachineIndex];
                    else if( m_eSelFlow == ekySelectFlow.NameSel )
                    {
                    }
                    else if( m_eSelFlow == ekySelectFlow.ArmLSel)
                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[67+m_ArmLIndex];
                    else if( m_eSelFlow == ekySelectFlow.ArmRSel)
                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[67+m_ArmRIndex];
                    else if( m_eSelFlow == ekySelectFlow.WeaponSel)
                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[94 + m_MachineIndex];
                    else if( m_eSelFlow == ekySelectFlow.CustomSel)
                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[103];
                    else if( m_eSelFlow == ekySelectFlow.GarageSel)
                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[102];
                    else if( m_eSelFlow == ekySelectFlow.TourSel)
                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[104];
                    else if( m_eSelFlow == ekySelectFlow.ResultTnmtSel || m_eSelFlow == ekySelectFlow.ResultSurvivalSel)
                    {
                        // After a lost survival run the hint matches the garage (102), because
                        // confirming returns there. Otherwise it matches the tournament list
                        // (104).
                        if( m_SurvivalEnd == m_true )
                            m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[102];
                        else
                            m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[104];
                    }
                    else
                        m_SpriteText[(int)ekySprText.EventMessage].Text = string.Empty;

                    // Turns the model to show the side being edited. Both arm handlers turn it
                    // back to 180 when the panel is left.
                    if( m_eSelFlow == ekySelectFlow.ArmLSel) 
                        m_ModelControl.startTargetRotation( 220.0f);
                    else if( m_eSelFlow == ekySelectFlow.ArmRSel)
                        m_ModelControl.startTargetRotation( 140.0f);

                    if( m_eSelFlow == ekySelectFlow.TourSel)
                    {
                        // Every row is pushed back and blanked first. Then only rows that exist
                        // (at most 4) are brought forward.
                        for( i=0; i<4; i++)
                        {
                            m_ListButton[i].setZPosition( 200 );
                            m_KingButton[i].setZPosition( 200 );
                            m_SpriteText[(int)ekySprText.List01+i].Text = string.Empty;
                        }
                        updateTournamentList();

                        Debug.Log( "Tournament Num =  " + m_TourEventNum);

                        for( i=0; i<m_TourEventNum; i++)
                        {
                            if( i>3)
                                break;

                            m_ListButton[i].setZPosition( 2 );
                            m_KingButton[i].setZPosition( 2 );
                        }

                        // With fewer than 4 rows everything fits on screen, so the slider is
                        // disabled.
                        if( m_TourEventNum < 4)
                            m_SliderControl.setEnable( false );
                        else
                            m_SliderControl.setEnable( true );

                        // Resets the slider to the top. calcTournament then lays out the rows for
                        // that position before the first input frame.
                        m_SliderControl.m_Pos.y = 0;
                        calcTournament();
                    }

                    m_eFlow = ekyGarageFlow.Input_In;
                }
                break;
            case ekyGarageFlow.Input_In:
                {
                    // Buttons are enabled only after the panel's entry clip ends, so taps during
                    // the transition are ignored.
                    if( m_SpriteControl[m_MainCtrl].isPlay() == false )
                    {
                        // Turns off every button from 5 to 32, so only the ones listed for the
                        // current panel respond.
                        for( i=5; i<=32; i++)
                            m_SpriteControl[i].setHit(false);
                        switch( m_eSelFlow )
                        {
                            case ekySelectFlow.MachineSel :
                                {
                                    m_SpriteControl[(int)ekyGarageSprControl.BackButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.DeleteButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.OKButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.ArrowRButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.ArrowLButton].setHit(true);
                                }
                                break;
                            case ekySelectFlow.ArmLSel :
                            case ekySelectFlow.ArmRSel :
                                {
                                    m_SpriteControl[(int)ekyGarageSprControl.BackButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.OKButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.ArrowRButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.ArrowLButton].setHit(true);
                                }
                                break;
                            case ekySelectFlow.SpecSel :
                            case ekySelectFlow.WeaponSel :
                                {
                                    m_SpriteControl[(int)ekyGarageSprControl.BackButton].setHit(true);
                                }
                                break;
                            case ekySelectFlow.GarageSel :
                                {
                                    m_SpriteControl[(int)ekyGarageSprControl.BackButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.CustomButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.TestButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.TourButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.TutorialButton].setHit(true);
                                }
                                break;
                            case ekySelectFlow.CustomSel :
                                {
                                    m_SpriteControl[(int)ekyGarageSprControl.BackButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.RightArmButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.LeftArmButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.WeaponButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.SpecBuuton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.OKBigButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.NameButton].setHit(true);
                                }
                                break;
                            case ekySelectFlow.TourSel :
                                {
                                    m_SpriteControl[(int)ekyGarageSprControl.BackButton].setHit(true);

                                    // Enables list and king buttons only for rows that exist, at
                                    // most four.
                                    for( i=0; i<4; i++)
                                    {
                                        if( i>=m_TourEventNum)
                                            break;

                                        m_SpriteControl[(int)ekyGarageSprControl.ListButton01+i].setHit(true);
                                        m_SpriteControl[(int)ekyGarageSprControl.KingButton01+i].setHit(true);
                                    }
                                }
                                break;
                            case ekySelectFlow.NameSel :
                                {
                                    m_SpriteControl[(int)ekyGarageSprControl.BackNameButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.OKNameButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.NameEnterButton].setHit(true);
                                }
                                break;
                            case ekySelectFlow.ResultTnmtSel :
                                {
                                    m_SpriteControl[(int)ekyGarageSprControl.OKNameButton].setHit(true);
                                }
                                break;
                            case ekySelectFlow.ResultSurvivalSel :
                                {
                                    m_SpriteControl[(int)ekyGarageSprControl.OKNameButton].setHit(true);
                                    m_SpriteControl[(int)ekyGarageSprControl.OpenFeintButton01].setHit(true);
                                }
                                break;
                            default :
                                break;
                        }
                        m_eFlow = ekyGarageFlow.Input_Wait;
                    }
                }
                break;
            case ekyGarageFlow.Input_Wait:
                {
                    // Polls button releases for the active panel. Handlers switch m_eFlow to a
                    // waiting state when something is pressed.
                    inputWait();
                }
                break;
            case ekyGarageFlow.Select_Wait:
                {
                    // Used after arrow and score buttons. The panel stays and input resumes once
                    // the pressed button's clip ends.
                    if( m_SpriteControl[m_SelButton].isPlay() == false )
                        m_eFlow = ekyGarageFlow.Input_Wait;
                }
                break;
            case ekyGarageFlow.Next_In:
                {
                    // Buttons stay disabled every frame until the pressed button's clip ends. Then
                    // the current panel plays its exit clip.
                    for( i=5; i<=32; i++)
                        m_SpriteControl[i].setHit(false);

                    if( m_SpriteControl[m_SelButton].isPlay() == false )
                    {
                        m_SpriteControl[m_MainCtrl].play( 101 );

                        // -1 was set by a handler that leaves the garage view, so the character
                        // exits together with the panel.
                        if( m_CharaMain==(-1) )
                        {
                            m_SpriteControl[(int)ekyGarageSprControl.CharacterMain].play(101);
                            m_CharaMain = 0;
                        }

                        // Restores the back button that Start_In hid for the event panel.
                        if( m_MainCtrl == 41 )
                            m_SpriteControl[(int)ekyGarageSprControl.BackButtonMain].play( 100 );

                        m_eFlow = ekyGarageFlow.Next_InWait;
                    }                    
                }
                break;
            case ekyGarageFlow.Next_InWait:
                {
                    if( m_SpriteControl[m_MainCtrl].isPlay() == false )
                    {
                        // Once the exit clip ends, the next panel becomes current and Start_In
                        // plays its entry and fills its texts.
                        m_MainCtrl = m_NextCtrl;
                        m_eFlow = ekyGarageFlow.Start_In;
                    }
                }
                break;
            case ekyGarageFlow.Name_In:
                {
                    if( m_SpriteControl[m_SelButton].isPlay() == false )
                    {
                        // Name entry panel 39 is shown over the current one without playing an
                        // exit clip first.
                        m_MainCtrl = 39;
                        m_eFlow = ekyGarageFlow.Start_In;
                    }
                }
                break;
            case ekyGarageFlow.Name_Keyboard_In:
                {
                    if( m_SpriteControl[m_SelButton].isPlay() == false )
                    {
                        // Opens the on-screen keyboard with the current name. Returning to
                        // Input_Wait lets NameSel copy its text every frame.
                        m_Keyboard = iPhoneKeyboard.Open(m_OtmName, iPhoneKeyboardType.URL);
                        m_eFlow = ekyGarageFlow.Input_Wait;
                    }
                }
                break;
            case ekyGarageFlow.Name_End:
                {
                    for( i=5; i<=32; i++)
                        m_SpriteControl[i].setHit(false);

                    if( m_SpriteControl[m_SelButton].isPlay() == false )
                    {
                        // Plays the exit of the name panel and its dim fade clip 2. Then it saves
                        // m_OtmName, which is the old name after Back and the truncated new name
                        // after OK.
                        m_SpriteControl[(int)ekyGarageSprControl.NameEntry].play( 101 );
                        m_Fade.setZPosition(-5);
                        m_Fade.setTargetAlpha(0.7f);
                        m_Fade.setFadeTime(0.5f);
                        m_FadeControl.play(2);

                        setOtmName(m_MachineIndex);
                        m_eFlow = ekyGarageFlow.Name_EndWait;
                        m_Keyboard = null;
                    }
                }
                break;
            case ekyGarageFlow.Name_EndWait:
                {
                    if( m_SpriteControl[(int)ekyGarageSprControl.NameEntry].isPlay() == false )
                    {
                        // A new save (EventFlow 0) confirmed with OK (31) starts the first story
                        // event. EventFlow is set to 100 and saved, so EventSel later sends the
                        // player to the tutorial fight. Back on a new save returns to machine
                        // select through Input_In.
                        if( m_SaveData.getSaveGame(m_MachineIndex).EventFlow == 0 )
                        {
                            if( m_SelButton == 31)
                            {
                                m_MainCtrl = 1;
                                m_NextCtrl = 41;
                                m_eSelFlow = ekySelectFlow.EventSel;
                                m_eFlow = ekyGarageFlow.Next_In;

                                m_EventText = getEventMessage(ekyRank.Rookie);
                                m_SaveData.getSaveGame(m_MachineIndex).EventFlow = 100;
                                m_SaveData.saveGame(m_MachineIndex);
                            }
                            else
                                m_eFlow = ekyGarageFlow.Input_In;
                        }                            
                        else
                            m_eFlow = ekyGarageFlow.Input_In;
                    }
                }
                break;
            case ekyGarageFlow.Result_In:
                {
                    if( m_SpriteControl[m_SelButton].isPlay() == false )
                    {
                        // Row 6 (survival) shows the survival table. The current score is passed
                        // only when a run has just ended, and -1 shows a dash. Other rows show the
                        // stored record text for that machine and row.
                        if( m_Rank == 6 )
                        {
                            m_MainCtrl = 43;
                            m_eSelFlow = ekySelectFlow.ResultSurvivalSel;
                            m_SpriteText[(int)ekySprText.Result].Text = string.Empty;
                            
                            if( m_SurvivalEnd == m_true )
                                getSurvivalData( m_MachineIndex, (int)m_gameInfo.m_survivalScore);
                            else
                                getSurvivalData(m_MachineIndex, -1);
                        }
                        else
                        {
                            m_MainCtrl = 42;
                            m_eSelFlow = ekySelectFlow.ResultTnmtSel;
                            m_SpriteText[(int)ekySprText.Result].Text = getRecord( m_MachineIndex, m_Rank );
                        }
                        m_eFlow = ekyGarageFlow.Start_In;
                    }
                }
                break;

            case ekyGarageFlow.Result_End:
                {
                    if( m_SpriteControl[m_SelButton].isPlay() == false )
                    {
                        // Plays the exit of whichever result overlay is open and fades out the
                        // dimming before input resumes.
                        if( m_Rank == 6 )
                            m_SpriteControl[(int)ekyGarageSprControl.ResultSurvival].play(101);
                        else
                            m_SpriteControl[(int)ekyGarageSprControl.ResultTnmt].play(101);

                        m_Fade.setZPosition(-5);
                        m_Fade.setTargetAlpha(0.7f);
                        m_Fade.setFadeTime(0.5f);
                        m_FadeControl.play(2);

                        m_eFlow = ekyGarageFlow.Result_EndWait;
                    }
                }
                break;
            case ekyGarageFlow.Result_EndWait:
                {
                    // Waits for both result panels, since the state does not record which one was
                    // open.
                    if( m_SpriteControl[(int)ekyGarageSprControl.ResultTnmt].isPlay() == false && m_SpriteControl[(int)ekyGarageSprControl.ResultSurvival].isPlay( )== false )
                        m_eFlow = ekyGarageFlow.Input_In;
                }
                break;
            case ekyGarageFlow.Game_In:
                {
                    if( m_SpriteControl[m_SelButton].isPlay() == false )
                    {
                        // The handle of the garage music is faded over 1 s while the screen fades.
                        // Game_Start waits on m_FadeControl.
                        m_SpriteControl[(int)ekyGarageSprControl.Fade].play( 3 );

                        m_SoundManager.stop( m_SoundID, 1.0f );

                        m_eFlow = ekyGarageFlow.Game_Start;
                    }
                }
                break;
            case ekyGarageFlow.Game_Start:
                {
                    if( m_FadeControl.isPlay() == false )
                    {
                        // Copies the current machine, saved name and arm pair into the game info
                        // used by the fight.
                        m_gameInfo.m_playerOTM      = (eOTM)m_MachineIndex;
                        getOtmName(m_MachineIndex);
                        m_gameInfo.m_playerName     = m_OtmName;
                        m_gameInfo.m_playerWepLeft  = (eWeapon)m_ArmLIndex;
                        m_gameInfo.m_playerWepRight = (eWeapon)m_ArmRIndex;

                        // The stage comes from the progress value: the rank table below 1600, the
                        // survival table at 1600 and above.
                        m_gameInfo.m_stage = getBattleStage( vUserEventFlow );

                        // Only the exact value 1600 selects survival. Every other progress value
                        // is a tournament match.
                        if( vUserEventFlow == 1600 )
                            m_gameInfo.m_gameMode = eGameMode.SURVIVAL; 
                        else
                            m_gameInfo.m_gameMode = eGameMode.TOURNAMENT;

                        BelvevexUserOptions.SetGameInfo(m_gameInfo);
                        BelvevexUserOptions.SetResult(eResult.none);
                        BelvevexUserOptions.ResetMatchRecord();

                        setEnemyData(vUserEventFlow);

                        // Rank from progress. Division comes first, so 300 / 100 - 1 = 2 and 1600
                        // / 100 - 1 = 15.
                        m_gameInfo.m_gameRank   = vUserEventFlow / 100-1;

                        // Writes the first-game and balance flags for the coming fight, and marks
                        // the first game as done in the save.
                        setTutorial( );

                        // Loading the level ends this scene. End does nothing while the load runs.
                        m_LoadGame.startLoad(GameLevel.Game);

                        m_eFlow = ekyGarageFlow.End;
                    }
                }
                break;
            case ekyGarageFlow.Test_In:
                {
                    // Needs both the button clip finished and 0.1 s since m_Frame was reset.
                    // EventSel and dialogWait reset it just before, so the fight does not start on
                    // the same frame as the tap.
                    if( m_SpriteControl[m_SelButton].isPlay() == false && m_Frame>=0.1f )
                    {
                        m_Fade.setZPosition(-5);
                        m_Fade.setTargetAlpha(1.0f);
                        m_Fade.setFadeTime(1.0f);
                        m_FadeControl.play(3);

                        m_SoundManager.stop( m_SoundID, 1.0f );
                        m_eFlow = ekyGarageFlow.Test_Start;
                        
                    }
                }
                break;

            case ekyGarageFlow.Test_Start:
                {

                    if( m_FadeControl.isPlay() == false )
                    {
                        m_gameInfo.m_playerOTM      = (eOTM)m_MachineIndex;
                        getOtmName(m_MachineIndex);
                        m_gameInfo.m_playerName     = m_OtmName;
                        m_gameInfo.m_playerWepLeft  = (eWeapon)m_ArmLIndex;
                        m_gameInfo.m_playerWepRight = (eWeapon)m_ArmRIndex;

                        // Test and tutorial fights put the player's own machine against a single
                        // copy of it with its default weapons, on a fixed stage at rank 0. The
                        // game mode set earlier (FREE or TUTORIAL) is kept.
                        m_gameInfo.m_stage = eStage.COVER_RAIN;
                        m_gameInfo.m_enemyOTMs[0] = (eOTM)m_MachineIndex;
                        m_gameInfo.m_enemyNames[0] = "OTM TEST";
                        m_gameInfo.m_enemyWepL[0] = mtDefaultWeps.defaultWep[m_MachineIndex].wepL;
                        m_gameInfo.m_enemyWepR[0] = mtDefaultWeps.defaultWep[m_MachineIndex].wepR;
                        m_gameInfo.m_gameRank = 0;

                        BelvevexUserOptions.SetResult( eResult.none);
                        BelvevexUserOptions.ResetMatchRecord();
                        BelvevexUserOptions.SetGameInfo( m_gameInfo );

                        setTutorial( );

                        m_LoadGame.startLoad(GameLevel.Game);

                        m_eFlow = ekyGarageFlow.End;
                    }
                }
                break;
            case ekyGarageFlow.Tournament_In:
                {
                    if( m_SpriteControl[m_SelButton].isPlay() == false )
                    {
                        // Fades the screen and music out before the tournament title appears.
                        m_SpriteControl[(int)ekyGarageSprControl.Fade].play( 3 );

                        m_SoundManager.stop( m_SoundID, 1.0f );

                        m_eFlow = ekyGarageFlow.Tournament_Start;
                    }                    
                }
                break;
            case ekyGarageFlow.Tournament_Start:
                {
                    if( m_SpriteControl[(int)ekyGarageSprControl.Fade].isPlay() == false )
                    {
                        // Hides the garage panel, back button and character, then shows the
                        // tournament title panel 40 from clip 0 and fades the screen back in.
                        m_SpriteControl[m_MainCtrl].setEnable(false);
                        m_SpriteControl[(int)ekyGarageSprControl.BackButtonMain].setEnable(false);
                        m_SpriteControl[(int)ekyGarageSprControl.CharacterMain].setEnable(false);

                        m_MainCtrl = 40;
                        m_SpriteControl[m_MainCtrl].play( 0 );
                        m_SpriteControl[(int)ekyGarageSprControl.Fade].play( 2 );

                        m_VoiceID = playSE( kySoundList.TITLE_TNMT_b );

                        m_eSelFlow = ekySelectFlow.TnmtSel;

                        m_eFlow = ekyGarageFlow.Tournament_Wait;
                        m_Frame = 0;
                        // Class name from getTnmtClass, which uses the same text indices 1 to 7 as
                        // the tournament list. Suffix 65 marks survival and 64 the other classes,
                        // as in the list rows.
                        m_SpriteText[(int)ekySprText.TnmtClass].Text = m_SystemText[getTnmtClass(vUserEventFlow)];

                        if(vUserEventFlow==1600)
                            m_SpriteText[(int)ekySprText.TnmtClass].Text += m_SystemText[65];
                        else
                            m_SpriteText[(int)ekySprText.TnmtClass].Text += m_SystemText[64];

                        // The match line is either a fixed rank text or, in survival, the stage
                        // number.
                        m_SpriteText[(int)ekySprText.TnmtRank].Text = getTnmtRankName(vUserEventFlow);

                        for( i=5; i<=32; i++)
                            m_SpriteControl[i].setHit(false);
                    }
                }
                break;
            case ekyGarageFlow.Tournament_Wait:
                {
                    // The title ends when its clip finishes or on any key, but never before 1 s
                    // has passed since Tournament_Start reset m_Frame.
                    if( m_SpriteControl[m_MainCtrl].isPlay() == false || Input.anyKeyDown == true )
                    {
                        if( m_Frame >= 1.0f )
                        {
                            m_Fade.setZPosition(-5);
                            m_Fade.setTargetAlpha(1.0f);
                            m_Fade.setFadeTime(1.0f);
                            m_FadeControl.play(3);

                            m_SoundManager.stop( m_VoiceID, 1.0f );
                            m_eFlow = ekyGarageFlow.Game_Start;
                        }
                    }

                }
                break;

            case ekyGarageFlow.Dialog_In:
                {
                    if( m_SpriteControl[m_SelButton].isPlay() == false )
                    {
                        // The dialog text depends on the panel and button. Delete uses 144, Test
                        // (16) uses 146 and Tutorial 147, list rows 19 to 22 use 145, and any
                        // other tournament case shows the stored record as an OK dialog.
                        if( m_eSelFlow == ekySelectFlow.MachineSel )
                            m_kyDialog.openDialog( m_SystemText[144], ekyDialogType.YesNo );
                        else if( m_eSelFlow == ekySelectFlow.GarageSel )
                        {
                            if( m_SelButton == 16 )
                                m_kyDialog.openDialog( m_SystemText[146], ekyDialogType.YesNo );
                            else
                                m_kyDialog.openDialog( m_SystemText[147], ekyDialogType.YesNo );
                        }
                        else if( m_eSelFlow == ekySelectFlow.TourSel)
                        {
                            if( m_SelButton >= 19 && m_SelButton <= 22 )
                                m_kyDialog.openDialog( m_SystemText[145], ekyDialogType.YesNo );
                            else
                                m_kyDialog.openDialog( getRecord(m_MachineIndex, m_Rank), ekyDialogType.OK);
                        }
                        // For a story event this grants the milestone rewards. getEventArmIndex
                        // opens its own OK dialog listing them, and updateArmList makes the new
                        // arms selectable at once.
                        if( m_eSelFlow == ekySelectFlow.EventSel )
                        {
                            getEventArmIndex( m_MachineIndex, m_SaveData.getSaveGame(m_MachineIndex).EventFlow );
                            updateArmList( m_MachineIndex );
                        }
                        
                            
                        // Arms dialogWait and turns off every button until the dialog closes.
                        m_DlgFlag = true;
                        m_eFlow = ekyGarageFlow.Dialog_Wait;

                        for( i=5; i<=32; i++)
                            m_SpriteControl[i].setHit(false);
                    }
                }
                break;
            case ekyGarageFlow.Dialog_Wait:
                {
                    dialogWait();
                }
                break;
            case ekyGarageFlow.Title_In:
                {
                    if( m_SpriteControl[m_SelButton].isPlay() == false )
                    {
                        m_Fade.setZPosition(-5);
                        m_Fade.setTargetAlpha(1.0f);
                        m_Fade.setFadeTime(1.0f);
                        m_FadeControl.play(3);

                        m_SoundManager.stop( m_SoundID, 1.0f );

                        m_eFlow = ekyGarageFlow.Title_Start;
                    }                    
                }
                break;
            case ekyGarageFlow.Title_Start:
                {
                    if( m_FadeControl.isPlay() == false )
                    {
                        m_LoadGame.startLoad(GameLevel.Title);
                        m_eFlow = ekyGarageFlow.End;
                        vUserEventFlow = -1;
                    }
                }
                break;

            case ekyGarageFlow.End:
                break;
        }
        // Runs after every state, including End, so the m_Frame delays count whole frames of time.
        m_Frame += Time.deltaTime;
    }

    /// <summary>
    /// Reacts to button releases (getPushUp) for the panel in m_eSelFlow. Each handler plays a
    /// sound, stores the pressed control in m_SelButton, and sets the next panel and flow state.
    /// Arrow handlers update the selection at once.
    /// </summary>
    void    inputWait()
    {
        const bool  m_true              = true;
        int         prvWep;

        // The model does not update while the story event or name entry is open.
        if( m_eSelFlow != ekySelectFlow.EventSel && m_eSelFlow != ekySelectFlow.NameSel )
        {
            m_ModelControl.calc();
        }

        switch( m_eSelFlow )
        {
            case ekySelectFlow.MachineSel :
                {  
                    if( m_SpriteControl[(int)ekyGarageSprControl.BackButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_CANCEL_a);

                        m_SelButton = 5;
                        m_eFlow = ekyGarageFlow.Title_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.DeleteButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_OK_e);

                        m_SelButton = 6;
                        m_eFlow = ekyGarageFlow.Dialog_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.OKButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_OK_e);

                        // A machine with no progress starts a new game. Its slot is reset, its
                        // name defaults to the machine name (16 + index) and is saved at once, and
                        // name entry opens. Otherwise the garage panel is shown.
                        if(m_SaveData.getSaveGame(m_MachineIndex).EventFlow == 0)
                        {
                            m_eSelFlow = ekySelectFlow.NameSel;
                            m_SelButton = 13;
                            m_eFlow = ekyGarageFlow.Name_In;

                            m_SaveData.resetSaveGame(m_MachineIndex);

                            m_OtmName = m_SystemText[16+m_MachineIndex];
                            m_SpriteText[(int)ekySprText.OtmNameTmp].Text  = m_OtmName;

                            setOtmName(m_MachineIndex);
                        }
                        else
                        {
                            m_NextCtrl = 2;
                            m_CharaMain = 1;
                            m_eSelFlow = ekySelectFlow.GarageSel;
                            m_SelButton = 7;
                            m_eFlow = ekyGarageFlow.Next_In;
                        }
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.ArrowRButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_SEL_a );

                        // Moves to the next unlocked machine (getOtmIndex wraps around). Its saved
                        // arms and owned arm list are then loaded, so the model and later arm
                        // panels match the new machine.
                        m_MachineIndex = getOtmIndex( m_MachineIndex, 1 );
                        m_SpriteText[(int)ekySprText.MachineName].Text  = m_SystemText[16+m_MachineIndex];

                        m_SelButton = 8;
                        m_eFlow = ekyGarageFlow.Select_Wait;

                        m_ModelViewer.SetOTM( (eOTM)m_MachineIndex );
                        getOtmSpec(m_MachineIndex);
                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[86+m_MachineIndex];

                        getArmData( m_MachineIndex );
                        updateArmList( m_MachineIndex );

                        m_ModelViewer.SetWeaponL( (eWeapon)m_ArmLIndex );
                        m_ModelViewer.SetWeaponR( (eWeapon)m_ArmRIndex );
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.ArrowLButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_SEL_a );

                        m_MachineIndex = getOtmIndex( m_MachineIndex, -1 );
                        m_SpriteText[(int)ekySprText.MachineName].Text  = m_SystemText[16+m_MachineIndex];

                        m_SelButton = 9;
                        m_eFlow = ekyGarageFlow.Select_Wait;

                        m_ModelViewer.SetOTM( (eOTM)m_MachineIndex );
                        getOtmSpec(m_MachineIndex);
                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[86+m_MachineIndex];

                        getArmData( m_MachineIndex );
                        updateArmList( m_MachineIndex );

                        m_ModelViewer.SetWeaponL( (eWeapon)m_ArmLIndex );
                        m_ModelViewer.SetWeaponR( (eWeapon)m_ArmRIndex );
                    }
                }
                break;
            case ekySelectFlow.ArmLSel :
                {
                    if( m_SpriteControl[(int)ekyGarageSprControl.BackButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_CANCEL_a );
                        // Back discards arm changes by reloading the saved pair.
                        getArmData( m_MachineIndex );

                        m_ModelControl.startTargetRotation( 180.0f );

                        m_ModelViewer.SetWeaponL( (eWeapon)m_ArmLIndex );
                        m_ModelViewer.SetWeaponR( (eWeapon)m_ArmRIndex );

                        m_NextCtrl = 3;
                        m_eSelFlow = ekySelectFlow.CustomSel;
                        m_SelButton = 5;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.OKButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_OK_e );

                        m_NextCtrl = 3;
                        m_eSelFlow = ekySelectFlow.CustomSel;
                        m_SelButton = 7;
                        m_eFlow = ekyGarageFlow.Next_In;
                        // OK is the only place where the arm pair is saved.
                        setArmData( m_MachineIndex );

                        m_ModelControl.startTargetRotation( 180.0f );
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.ArrowRButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_SEL_a );

                        // Keeps the two hands from holding the same arm. If the new left arm
                        // equals the right, the right takes the old left. Otherwise the right is
                        // reloaded from the save, which undoes an earlier swap. Example with owned
                        // [0,1,2,3], L=2, R=3: Right gives L=3, R=2. Pressing Right again gives
                        // L=0, and R returns to the saved 3.
                        prvWep = m_ArmLIndex;

                        m_ArmLIndex = getArmIndex( m_ArmLIndex, 1 );
                        if( m_ArmLIndex == m_ArmRIndex)
                            m_ArmRIndex = prvWep;
                        else
                            getArmRData( m_MachineIndex );

                        m_SpriteText[(int)ekySprText.MachineName].Text  = m_SystemText[32+m_ArmLIndex];

                        m_SelButton = 8;
                        m_eFlow = ekyGarageFlow.Select_Wait;

                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[67+m_ArmLIndex];
                        getArmSpec(m_ArmLIndex);

                        m_ModelViewer.SetWeaponL( (eWeapon)m_ArmLIndex );
                        m_ModelViewer.SetWeaponR( (eWeapon)m_ArmRIndex );
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.ArrowLButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_SEL_a );

                        prvWep = m_ArmLIndex;

                        m_ArmLIndex = getArmIndex( m_ArmLIndex, -1 );
                        if( m_ArmLIndex == m_ArmRIndex)
                            m_ArmRIndex = prvWep;
                        else
                            getArmRData( m_MachineIndex );

                        m_SpriteText[(int)ekySprText.MachineName].Text  = m_SystemText[32+m_ArmLIndex];

                        m_SelButton = 9;
                        m_eFlow = ekyGarageFlow.Select_Wait;

                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[67+m_ArmLIndex];
                        getArmSpec(m_ArmLIndex);

                        m_ModelViewer.SetWeaponL( (eWeapon)m_ArmLIndex );
                        m_ModelViewer.SetWeaponR( (eWeapon)m_ArmRIndex );
                    }
                }
                break;
            case ekySelectFlow.ArmRSel :
                {
                    if( m_SpriteControl[(int)ekyGarageSprControl.BackButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_CANCEL_a );
                        getArmData( m_MachineIndex );

                        m_ModelControl.startTargetRotation( 180.0f );

                        m_ModelViewer.SetWeaponL( (eWeapon)m_ArmLIndex );
                        m_ModelViewer.SetWeaponR( (eWeapon)m_ArmRIndex );

                        m_NextCtrl = 3;
                        m_eSelFlow = ekySelectFlow.CustomSel;
                        m_SelButton = 5;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.OKButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_OK_e );

                        m_NextCtrl = 3;
                        m_eSelFlow = ekySelectFlow.CustomSel;
                        m_SelButton = 7;
                        m_eFlow = ekyGarageFlow.Next_In;
                        setArmData( m_MachineIndex );

                        m_ModelControl.startTargetRotation( 180.0f );
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.ArrowRButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_SEL_a );

                        // Same rule with the sides reversed: a clash hands the old right arm to
                        // the left, and otherwise the left is reloaded from the save.
                        prvWep = m_ArmRIndex;

                        m_ArmRIndex = getArmIndex( m_ArmRIndex, 1 );
                        if( m_ArmLIndex == m_ArmRIndex)
                            m_ArmLIndex = prvWep;
                        else
                            getArmLData( m_MachineIndex );
                        m_SpriteText[(int)ekySprText.MachineName].Text  = m_SystemText[32+m_ArmRIndex];

                        m_SelButton = 8;
                        m_eFlow = ekyGarageFlow.Select_Wait;

                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[67+m_ArmRIndex];
                        getArmSpec(m_ArmRIndex);

                        m_ModelViewer.SetWeaponL( (eWeapon)m_ArmLIndex );
                        m_ModelViewer.SetWeaponR( (eWeapon)m_ArmRIndex );
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.ArrowLButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_SEL_a );

                        prvWep = m_ArmRIndex;

                        m_ArmRIndex = getArmIndex( m_ArmRIndex, -1 );
                        if( m_ArmLIndex == m_ArmRIndex)
                            m_ArmLIndex = prvWep;
                        else
                            getArmLData( m_MachineIndex );
                        m_SpriteText[(int)ekySprText.MachineName].Text  = m_SystemText[32+m_ArmRIndex];

                        m_SelButton = 9;
                        m_eFlow = ekyGarageFlow.Select_Wait;

                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_SystemText[67+m_ArmRIndex];
                        getArmSpec(m_ArmRIndex);

                        m_ModelViewer.SetWeaponL( (eWeapon)m_ArmLIndex );
                        m_ModelViewer.SetWeaponR( (eWeapon)m_ArmRIndex );
                    }
                }
                break;
            case ekySelectFlow.SpecSel :
            case ekySelectFlow.WeaponSel :
                {
                    // Spec and special-weapon panels only show information, so both buttons return
                    // to the custom panel without saving.
                    if( m_SpriteControl[(int)ekyGarageSprControl.BackButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_CANCEL_a );
                        m_NextCtrl = 3;
                        m_eSelFlow = ekySelectFlow.CustomSel;
                        m_SelButton = 5;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.OKButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_OK_e );
                        m_NextCtrl = 3;
                        m_eSelFlow = ekySelectFlow.CustomSel;
                        m_SelButton = 7;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                }
                break;
            case ekySelectFlow.GarageSel:
                {
                    if( m_SpriteControl[(int)ekyGarageSprControl.BackButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_CANCEL_a );
                        m_NextCtrl = 1;
                        m_CharaMain = -1;
                        m_eSelFlow = ekySelectFlow.MachineSel;
                        m_SelButton = 5;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.CustomButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_OK_e );
                        m_NextCtrl = 3;
                        m_CharaMain = -1;
                        m_eSelFlow = ekySelectFlow.CustomSel;
                        m_SelButton = 15;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.TestButton].getPushUp() == m_true )
                    {
                        playSE(kySoundList.CMN_OK_e);
                        m_SelButton = 16;
                        // The mode is fixed here. Test_Start does not change it, so the fight
                        // receives FREE or TUTORIAL depending on which button opened the dialog.
                        m_gameInfo.m_gameMode = eGameMode.FREE;
                        m_eFlow = ekyGarageFlow.Dialog_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.TourButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_OK_e );
                        m_NextCtrl = 4;
                        m_eSelFlow = ekySelectFlow.TourSel;
                        m_SelButton = 17;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.TutorialButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_OK_e );
                        m_SelButton = 18;
                        m_gameInfo.m_gameMode = eGameMode.TUTORIAL;
                        m_eFlow = ekyGarageFlow.Dialog_In;
                    }

                    // After a lost survival run, the first frame of garage input switches to the
                    // survival result, whatever was pressed.
                    if( m_SurvivalEnd == m_true )
                    {
                        m_eFlow = ekyGarageFlow.Result_In;
                    }
                }
                break;
            case ekySelectFlow.CustomSel:
                {
                    if( m_SpriteControl[(int)ekyGarageSprControl.BackButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_CANCEL_a );
                        m_NextCtrl = 2;
                        m_CharaMain = 1;
                        m_eSelFlow = ekySelectFlow.GarageSel;
                        m_SelButton = 5;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.SpecBuuton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_OK_e );
                        // Panel indices: 38 spec, 37 special weapon, 36 right arm, 35 left arm.
                        m_NextCtrl = 38;
                        m_eSelFlow = ekySelectFlow.SpecSel;
                        m_SelButton = 13;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.WeaponButton].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_OK_e );
                        m_NextCtrl = 37;
                        m_eSelFlow = ekySelectFlow.WeaponSel;
                        m_SelButton = 12;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.RightArmButton].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_OK_e );
                        m_NextCtrl = 36;
                        m_eSelFlow = ekySelectFlow.ArmRSel;
                        m_SelButton = 10;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.LeftArmButton].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_OK_e );
                        m_NextCtrl = 35;
                        m_eSelFlow = ekySelectFlow.ArmLSel;
                        m_SelButton = 11;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }                
                    else if( m_SpriteControl[(int)ekyGarageSprControl.OKBigButton].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_OK_e );
                        m_NextCtrl = 2;
                        m_CharaMain = 1;
                        m_eSelFlow = ekySelectFlow.GarageSel;
                        m_SelButton = 14;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.NameButton].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_OK_e );
                        // Name entry from the custom panel. Since EventFlow is not 0, Name_EndWait
                        // returns to input rather than starting the story.
                        m_eSelFlow = ekySelectFlow.NameSel;
                        m_SelButton = 29;
                        m_eFlow = ekyGarageFlow.Name_In;
                    }
                }
                break;
            case ekySelectFlow.TourSel:
                {
                    int i;
                    if( m_SpriteControl[(int)ekyGarageSprControl.BackButton].getPushUp() == m_true )
                    {          
                        playSE( kySoundList.CMN_CANCEL_a );
                        m_NextCtrl = 2;

                        m_eSelFlow = ekySelectFlow.GarageSel;
                        m_SelButton = 5;
                        m_eFlow = ekyGarageFlow.Next_In;
                    }

                    // Scroll mapping. The slider value is scaled by (rows - 3) * 0.32 and negated,
                    // and positive results are clamped to 0. offs counts whole 40-unit rows
                    // (truncated, so 0 or negative), and the remainder positions the strip.
                    // Example with 6 rows and slider 100: -96, offs = -2, strip at -16, so screen
                    // row i shows list entry i + 2.
                    Vector2 y = m_SliderControl.m_Pos;

                    y.y = -y.y * ((m_TourEventNum-3)*0.32f);
                    if( y.y > 0 )
                        y.y = 0;

                    float   off = (y.y / 40);
                    int     offs= (int)off;
                    y.y  = y.y - 40 * (offs);
                    m_ScrollTarget.setPosition( y );

                    // Each screen row shows list entry i - offs. The entry that is the last row
                    // gets suffix 65 and all others suffix 64.
                    for( i=0; i<4; i++)
                        m_SpriteText[(int)ekySprText.List01+i].Text = m_EventNameList[ i-offs];

                    for( i=0; i<4; i++)
                    {
                        if( i-offs==m_TourEventNum-1)
                            m_SpriteText[(int)ekySprText.List01+i].Text += m_SystemText[65];
                        else
                            m_SpriteText[(int)ekySprText.List01+i].Text += m_SystemText[64];
                    }

                    for( i=0; i<4; i++)
                    {
                        if( m_SpriteControl[(int)ekyGarageSprControl.ListButton01+i].getPushUp() == m_true )
                        {
                            // The progress start value for each list row. The last row is then
                            // replaced by 1600 and rank 6, so the survival row works whichever
                            // entry it lands on.
                            ekyEvent[] eventList = {ekyEvent.Rookie_1,
                                                    ekyEvent.Hope_1,
                                                    ekyEvent.Elite_1,
                                                    ekyEvent.Ace_1,
                                                    ekyEvent.Grand_1,
                                                    ekyEvent.Master_1,
                                                    ekyEvent.Survival_1 };

                            playSE( kySoundList.CMN_OK_e );
                            m_SelButton = 19+i;
                            m_eFlow = ekyGarageFlow.Dialog_In;
                            vUserEventFlow = (int)eventList[i-offs];

                            // Picking a tournament starts a fresh run. The record sums, survival
                            // count and survival score are cleared before the confirmation dialog.
                            resetRecordData();
                            m_SurvivalCount = 0;
                            m_gameInfo.m_survivalScore = 0;

                            // List row picked, 0-based after scrolling, which is the record slot
                            // used when the run ends.
                            m_Rank = i - offs;

                            if( i-offs==m_TourEventNum-1)
                            {
                                vUserEventFlow = 1600;
                                m_Rank = 6;
                            }
                        }

                        if( m_SpriteControl[(int)ekyGarageSprControl.KingButton01+i].getPushUp() == m_true )
                        {
                            playSE( kySoundList.CMN_OK_e );
                            // King buttons show the stored record (or the survival table for the
                            // last row) without starting anything.
                            m_SelButton = 23+i;
                            m_eFlow = ekyGarageFlow.Result_In;

                            m_Rank = i - offs;

                            if( i-offs==m_TourEventNum-1)
                            {
                                m_Rank = 6;
                            }
 
                        }
                    }
                }
                break;
            case ekySelectFlow.ResultTnmtSel:
                {
                    // Both confirm buttons close the tournament result and return to the list
                    // panel 4 through Result_End.
                    if( m_SpriteControl[(int)ekyGarageSprControl.OKButton].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_OK_e );
                        m_eSelFlow = ekySelectFlow.TourSel;
                        m_SelButton = 7;
                        m_MainCtrl = 4;
                        m_eFlow = ekyGarageFlow.Result_End;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.OKNameButton].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_OK_e );
                        m_eSelFlow = ekySelectFlow.TourSel;
                        m_SelButton = 31;
                        m_MainCtrl = 4;
                        m_eFlow = ekyGarageFlow.Result_End;
                    }
                }
                break;
            case ekySelectFlow.ResultSurvivalSel:
                {
                    // Submits the best stored survival score for this machine. The panel stays
                    // open through Select_Wait.
                    if( m_SpriteControl[(int)ekyGarageSprControl.OpenFeintButton01].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_OK_e );
                        m_SelButton = 27;
                        m_eFlow = ekyGarageFlow.Select_Wait;

                        Debug.Log( "High Score Entry = " + m_SurvivalCount );
                        reportOpenFeintScore( );

                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.OKNameButton].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_OK_e );
                        m_SelButton = 31;
                        m_eFlow = ekyGarageFlow.Result_End;
                        // Returns to where the result was opened from: the list when viewed
                        // through a king button, or the garage after a lost run, which also clears
                        // the flag.
                        if( !m_SurvivalEnd )
                        {
                            m_eSelFlow = ekySelectFlow.TourSel;
                            m_MainCtrl = 4;
                        }
                        else
                        {
                            m_SurvivalEnd = false;
                            m_eSelFlow = ekySelectFlow.GarageSel;
                            m_MainCtrl = 2;
                        }

                        // Turned off at once, so a second tap cannot be handled before Result_End
                        // runs.
                        m_SpriteControl[(int)ekyGarageSprControl.OKNameButton].setHit(false);
                        m_SpriteControl[(int)ekyGarageSprControl.OpenFeintButton01].setHit(false);
                    }
                }
                break;
            case ekySelectFlow.NameSel:
                {
                    // Mirrors the keyboard text into the preview field only while it is at most 10
                    // characters. Longer input leaves the last valid preview.
                    if( m_Keyboard != null )
                        if( m_Keyboard.text.Length <= 10 )
                            m_SpriteText[(int)ekySprText.OtmNameTmp].Text  = m_Keyboard.text;

                    if( m_SpriteControl[(int)ekyGarageSprControl.BackNameButton].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_CANCEL_a );
                        m_SelButton = 32;

                        // Back returns to the custom panel for a machine with progress, and to
                        // machine select for a new game. Name_End still saves m_OtmName, which
                        // Back has not changed.
                        if( m_SaveData.getSaveGame(m_MachineIndex).EventFlow != 0 )
                        {
                            m_eSelFlow = ekySelectFlow.CustomSel;
                            m_MainCtrl = 3;
                        }
                        else
                        {
                            m_eSelFlow = ekySelectFlow.MachineSel;
                            m_MainCtrl = 1;
                        }
                        m_eFlow = ekyGarageFlow.Name_End;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.OKNameButton].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_OK_e );
                        m_eSelFlow = ekySelectFlow.CustomSel;
                        m_SelButton = 31;
                        m_MainCtrl = 3;
                        // Takes the preview text and cuts it to 10 characters. For example, a
                        // 12-letter name keeps its first 10.
                        m_OtmName = m_SpriteText[(int)ekySprText.OtmNameTmp].Text;

                        if( m_OtmName.Length > 10)
                        {
                            string  sName = m_OtmName.Substring(0, 10);
                            m_OtmName = sName;
                        }


                        m_SpriteText[(int)ekySprText.OtmName].Text = m_OtmName;

                        m_eFlow = ekyGarageFlow.Name_End;
                    }
                    else if( m_SpriteControl[(int)ekyGarageSprControl.NameEnterButton].getPushUp() == m_true )
                    {
                        playSE( kySoundList.CMN_OK_e );
                        m_SelButton = 30;

                        // Resets both fields to the current name before the keyboard opens with
                        // that name.
                        m_SpriteText[(int)ekySprText.OtmName].Text  = m_OtmName;
                        m_SpriteText[(int)ekySprText.OtmNameTmp].Text  = m_OtmName;

                        m_eFlow = ekyGarageFlow.Name_Keyboard_In;
                    }
                }
                break;
            case ekySelectFlow.EventSel:
                {
                    // The first frame on the panel shows page 0 without a key press.
                    if( m_EventPage==0)
                    {
                        m_SpriteText[(int)ekySprText.EventMessage].Text = m_EventText[m_EventPage];
                        m_EventPage++;
                    }


                    if( Input.anyKeyDown == m_true)
                    {
                        // After the last page the text is cleared and the character is queued for
                        // entry. The rest depends on progress.
                        if( m_EventText.Length <= m_EventPage)
                        {
                            m_NextCtrl = 2;

                            m_SpriteText[(int)ekySprText.EventMessage].Text = string.Empty;
                            m_CharaMain = 1;



                            m_SelButton = 5;
                            // Progress 100 means a new game that was just named, which goes to the
                            // tutorial fight through Test_In. Any other milestone opens the reward
                            // dialog through Dialog_In.
                            if( m_SaveData.getSaveGame(m_MachineIndex).EventFlow == 100 )
                            {
                                m_eSelFlow = ekySelectFlow.GarageSel;
                                m_gameInfo.m_gameMode = eGameMode.TUTORIAL;
                                m_eFlow = ekyGarageFlow.Test_In;
                                m_Frame = 0;
                            }
                            else
                            {
                                m_eFlow = ekyGarageFlow.Dialog_In;
                            }

                            // Adding 1 to the saved progress (300 becomes 301) stops Start from
                            // matching this milestone again. getEventArmIndex rounds the value
                            // back down to whole hundreds.
                            m_EventPage = 0;
                            m_SaveData.getSaveGame(m_MachineIndex).EventFlow++;
                            m_SaveData.saveGame(m_MachineIndex);
                        }
                        else
                        {
                            m_SpriteText[(int)ekySprText.EventMessage].Text = m_EventText[m_EventPage];
                            m_EventPage++;
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Waits for the dialog from Dialog_In to close, then acts on its status (PushButton01 is the
    /// first button) according to the panel and the button that opened it. It does nothing while
    /// m_DlgFlag is false.
    /// </summary>
    void    dialogWait()
    {
        const bool  m_true          = true;

        if( m_DlgFlag == m_true)
        {
            if( m_kyDialog.getDialogStatus() == ekyDialogStatus.NowOpen )
                return;

            if( m_eSelFlow == ekySelectFlow.GarageSel )
            {
                // The first button on the test or tutorial question starts the fight, with m_Frame
                // reset for the 0.1 s wait in Test_In. Any other answer returns to the garage
                // buttons.
                if( m_kyDialog.getDialogStatus() == ekyDialogStatus.PushButton01 )
                {
                    m_eFlow = ekyGarageFlow.Test_In;
                    m_Frame = 0;
                }
                else
                {
                    m_eFlow = ekyGarageFlow.Input_In;
                }
            }
            else if( m_eSelFlow == ekySelectFlow.TourSel )
            {
                // Only the tournament question (list buttons 19 to 22) can start a tournament. The
                // record-only dialog simply returns to input.
                if( m_SelButton >= 19 && m_SelButton<= 22 )
                {
                    if( m_kyDialog.getDialogStatus() == ekyDialogStatus.PushButton01 )
                    {
                        m_eFlow = ekyGarageFlow.Tournament_In;
                    }
                    else
                    {
                        m_eFlow = ekyGarageFlow.Input_In;
                    }
                }
                else
                    m_eFlow = ekyGarageFlow.Input_In;
            }
            else if( m_eSelFlow == ekySelectFlow.MachineSel )
            {
                // Confirming Delete resets this machine's save slot and reloads its arms.
                if( m_SelButton == 6 )
                {
                    if( m_kyDialog.getDialogStatus() == ekyDialogStatus.PushButton01 )
                    {
                        m_SaveData.resetSaveGame( m_MachineIndex );
                        getArmData( m_MachineIndex );
                    }
                    m_eFlow = ekyGarageFlow.Input_In;
                }
            }
            else if( m_eSelFlow == ekySelectFlow.EventSel )
            {
                // Closing the reward dialog moves to the garage panel. The event handler had
                // already set m_NextCtrl to 2.
                m_eSelFlow = ekySelectFlow.GarageSel;
                m_eFlow = ekyGarageFlow.Next_In;
            }

            m_DlgFlag = false;
        }
    }

    /// <summary>
    /// Plays a one-shot effect and returns its handle. Most callers discard it, and
    /// Tournament_Start keeps it to stop the voice.
    /// </summary>
    int playSE( kySoundList index )
    {
        return m_SoundManager.play( (int)index , false);
    }

    /// <summary>
    /// Fills the spec fields for a machine: labels 105 to 110 on the left, values from
    /// mtParams.otmStats on the right, one per line. The label string is also returned.
    /// </summary>
    string getOtmSpec( int index)
    {
        string  sWeapon = null;
        string  sSpec   = null;

        sOTMStat    otmStat = mtParams.otmStats[index];

        sWeapon = m_SystemText[105]+m_SystemText[106]+m_SystemText[107]+m_SystemText[108]+m_SystemText[109]+m_SystemText[110];

        // Jump duration is multiplied by 60 and truncated; for example, 0.5 shows as 30.
        int jump = (int)(otmStat.jumpDuration*60);

        sSpec = string.Empty +otmStat.maxHP +"\n"
                             +otmStat.maxBP +"\n"
                             +otmStat.speed +"\n"
                             +otmStat.jumpBP +"\n"
                             +otmStat.searchBP +"\n"
                             +jump ;

        m_SpriteText[(int)ekySprText.MachineSpec].Text = sWeapon;
        m_SpriteText[(int)ekySprText.MachineSpec2].Text  = sSpec;

        return sWeapon;
    }

    /// <summary>
    /// Same layout for the machine's special weapon. The index selects both the weapon and the
    /// machine stats, because the charge time comes from the machine.
    /// </summary>
    string getWeaponSpec( int index)
    {
        string  sWeapon = null;
        string  sSpec   = null;
        string  sHoming = null;

        sWepStat    wepStat = mtParams.spWepStats[index];
        sOTMStat    otmStat = mtParams.otmStats[index];

        if( wepStat.homing == true )
            sHoming = m_SystemText[116];
        else
            sHoming = m_SystemText[117];

        sWeapon = m_SystemText[111]+m_SystemText[112]+m_SystemText[113]+m_SystemText[114]+m_SystemText[115];

        sSpec = string.Empty +wepStat.hpDamage 
                            +"\n" +wepStat.bpDamage
                            +"\n" +otmStat.spChargeTime 
                            +"\n" +sHoming 
                            + "\n" +wepStat.reloadTime;

        m_SpriteText[(int)ekySprText.MachineSpec].Text = sWeapon;
        m_SpriteText[(int)ekySprText.MachineSpec2].Text  = sSpec;

        return sWeapon;
    }

    /// <summary>
    /// Same layout for a normal arm. Homing is shown as a level text, and knockback is chosen from
    /// four texts.
    /// </summary>
    string getArmSpec( int index)
    {
        const bool  m_true  = true;

        string     sWeapon  = null;
        string     sSpec    = null;
        string     sHoming  = null;
        // The knockback value indexes this four-entry array, so it must be 0 to 3.
        string[]   sKnockback = {m_SystemText[128], m_SystemText[129],m_SystemText[130], m_SystemText[131]};

        sWepStat    wepStat = mtParams.wepStats[index];

        // Homing level by angularVelo: 1 to 10 gives 132, 11 to 20 gives 130, 21 and above gives
        // 133. Non-homing arms or values of 0 and below show 127.
        if( wepStat.homing == m_true)
        {
            if( wepStat.angularVelo >= 1 && wepStat.angularVelo <= 10 )
                sHoming = m_SystemText[132];
            else if( wepStat.angularVelo >= 11 && wepStat.angularVelo <= 20 )
                sHoming = m_SystemText[130];
            else if( wepStat.angularVelo >= 21)
                sHoming = m_SystemText[133];
            else
                sHoming = m_SystemText[127];
        }
        else
            sHoming = m_SystemText[127];
        

        sWeapon = m_SystemText[118]+m_SystemText[119]+m_SystemText[120]+m_SystemText[121]+m_SystemText[122]+m_SystemText[123]+m_SystemText[124]+m_SystemText[125];

        sSpec = string.Empty +wepStat.hpDamage 
                            +"\n" +wepStat.bpDamage
                            +"\n" +wepStat.range
                            +"\n" +wepStat.speed
                            +"\n" +wepStat.ammo
                            +"\n" +sHoming
                            +"\n" +sKnockback[(int)wepStat.knockback] 
                            +"\n" +wepStat.reloadTime;

        m_SpriteText[(int)ekySprText.MachineSpec].Text = sWeapon;
        m_SpriteText[(int)ekySprText.MachineSpec2].Text  = sSpec;

        return sWeapon;
    }

    /// <summary>
    /// Builds the record line for a machine and list row from the saved record. A record with
    /// ClearTime 0 counts as none and shows text 137.
    /// </summary>
    string getRecord( int index, int rank )
    {
        string          sRecord = null;
        kySaveRecord    saveRecord  = null;

        saveRecord = m_SaveData.loadGameRecord( index, rank );

        string  sTime = null;

        // Clear time split into two-digit groups. For example, 125 becomes "02:05", and values of
        // 100 or more in the first group print with more digits.
        int time = saveRecord.ClearTime / 60;
        int sec  = saveRecord.ClearTime % 60;

        if( time < 10 )
            sTime += "0"+time;
        else
            sTime += time;
        sTime += ":";
        if( sec < 10 )
            sTime += "0"+sec;
        else
            sTime += sec;

        sRecord = m_SystemText[134] +sTime + m_SystemText[135] + saveRecord.AvgHP + "%" + m_SystemText[136]+saveRecord.Retry;

        if( saveRecord.ClearTime == 0 )
            sRecord = m_SystemText[137];

        return sRecord;
    }

    /// <summary>
    /// Called when a tournament ends, after addRecordData has added the final match, so
    /// m_RecordCount is at least 1. The record is saved only if it beats the stored clear time or
    /// none is stored yet.
    /// </summary>
    void    checkRecordData()
    {
        kySaveRecord    saveRecord  = null;

        saveRecord = m_SaveData.loadGameRecord( m_MachineIndex, m_Rank );
        sOTMStat    otmStat = mtParams.otmStats[m_MachineIndex];

        // Lower clear time is better. A stored 0 means no record, so it is always replaced.
        if( saveRecord.ClearTime > m_RecordData.ClearTime || saveRecord.ClearTime == 0 )
        {
            // AvgHP holds the sum of remaining HP over m_RecordCount fights; scaled by 100 first,
            // then divided by count and max HP, it gives a percentage. Example: sum 1800, 3
            // fights, maxHP 1000: 180000 / 3 / 1000 = 60%.
            m_RecordData.AvgHP = (int)(m_RecordData.AvgHP * 100 / m_RecordCount / otmStat.maxHP);

            m_SaveData.saveGameRecord( m_MachineIndex, m_Rank, m_RecordData );
            Debug.Log( "Update Record. Clear Time = " + m_RecordData.ClearTime);
        }  
    }

    /// <summary>
    /// Clears the static record accumulator. The list handler calls it when a new tournament is
    /// picked.
    /// </summary>
    void    resetRecordData()
    {
        m_RecordData.ClearTime = 0;
        m_RecordData.AvgHP = 0;
        m_RecordData.Retry = 0;
        m_RecordCount = 0;

        Debug.Log( "Reset Record.");
    }

    /// <summary>
    /// Adds the match just finished to the record sums and counts it.
    /// </summary>
    void    addRecordData()
    {
        BelvevexUserOptions.GetMatchRecord();

        m_RecordData.ClearTime += (int)BelvevexUserOptions.GetMatchRecord().m_clearTime;
        m_RecordData.AvgHP += (int)BelvevexUserOptions.GetMatchRecord().m_remainingHP;
        m_RecordData.Retry += BelvevexUserOptions.GetMatchRecord().m_retry;
        m_RecordCount++;

        Debug.Log( "Add Record Clear Time =  " + m_RecordData.ClearTime);
    }

    /// <summary>
    /// Inserts the survival score of the ended run into this machine's top five (highest first) and
    /// saves only when it qualifies. Example: [900,700,500,300,100] with 600 becomes
    /// [900,700,600,500,300]. A score equal to an entry is placed after it, so 100 would not enter.
    /// </summary>
    void    updateSurvivalData( )
    {
        int[]   rankData = null;

        rankData = m_SaveData.loadSurvivalData( m_MachineIndex );
        
        int     result = (int)m_gameInfo.m_survivalScore;

        for( int i=0; i<5; i++ )
        {
            if( rankData[i] < result )
            {
                int datas, work;

                datas = rankData[i];

                rankData[i] = result;

                // Shifts the remaining entries down one place, and the old fifth entry drops out.
                for( int n=i+1; n<5; n++ )
                {
                    work = rankData[n];
                    rankData[n] =datas;
                    datas = work;
                }

                m_SaveData.saveSurvivalData( m_MachineIndex, rankData );

                break;
            }
        }
    }

    /// <summary>
    /// Shows the five stored survival scores. The sixth field shows the given score, or "-" when
    /// result is negative.
    /// </summary>
    void    getSurvivalData( int index, int result )
    {
        int[]   rankData = null;

        rankData = m_SaveData.loadSurvivalData( index );
        
        for( int i=0; i<5; i++ )
        {
            m_SpriteText[(int)ekySprText.Survival01+i].Text = string.Empty+rankData[i];
        }

        if( result >=0 )
            m_SpriteText[(int)ekySprText.Survival06].Text = string.Empty+result;
        else
            m_SpriteText[(int)ekySprText.Survival06].Text = "-";
    }

    /// <summary>
    /// Loads both saved arms of a machine into the working indices, discarding unsaved changes.
    /// </summary>
    void    getArmData( int index )
    {
        m_ArmLIndex = m_SaveData.getSaveGame(index).OtmArmL;
        m_ArmRIndex = m_SaveData.getSaveGame(index).OtmArmR;
    }

    /// <summary>
    /// Loads only the saved left arm. The right-arm handlers use it to undo an earlier swap.
    /// </summary>
    void    getArmLData( int index )
    {
        m_ArmLIndex = m_SaveData.getSaveGame(index).OtmArmL;
    }

    void    getArmRData( int index )
    {
        m_ArmRIndex = m_SaveData.getSaveGame(index).OtmArmR;
    }

    /// <summary>
    /// Saves the working arm pair to the machine's slot and writes the save.
    /// </summary>
    void    setArmData( int index )
    {
        kySaveGame  saveGame = null;
        saveGame = m_SaveData.getSaveGame( index );

        saveGame.OtmArmL = m_ArmLIndex;
        saveGame.OtmArmR = m_ArmRIndex;

        m_SaveData.saveGame( index );
    }

    void    getOtmName( int index )
    {
        kySaveGame  saveGame = null;
        saveGame = m_SaveData.getSaveGame( index );

        m_OtmName = saveGame.OtmName;
    }

    /// <summary>
    /// Writes m_OtmName to the machine's slot and saves at once.
    /// </summary>
    void    setOtmName( int index )
    {
        kySaveGame  saveGame = null;
        saveGame = m_SaveData.getSaveGame( index );

        saveGame.OtmName = m_OtmName;

        m_SaveData.saveGame( index );
    }

    /// <summary>
    /// Marks an arm as owned by setting bit arm in the slot's ArmFlag. The &amp; 31 keeps the shift
    /// within 0 to 31.
    /// </summary>
    void    setGetArmData( int index, int arm )
    {
        kySaveGame  saveGame = null;
        saveGame = m_SaveData.getSaveGame( index );

        saveGame.ArmFlag |= (1<<(arm&31));

        m_SaveData.saveGame( index );
    }

    /// <summary>
    /// Marks a machine as unlocked in the system-wide UserOTM bits and saves the system data.
    /// </summary>
    void    setGetOtmData( int index)
    {
        kySaveSystem  saveSystem = null;
        saveSystem = m_SaveData.getSaveSystem( );

        saveSystem.UserOTM |= (1<<(index&31));

        m_SaveData.saveSystem( );
    }

    /// <summary>
    /// Rebuilds the ascending list of owned arms from ArmFlag bits 0 to 19. Example: flags with
    /// bits 0, 1 and 4 set give list [0,1,4] and count 3.
    /// </summary>
    void    updateArmList(  int index )
    {
        kySaveGame  saveGame = null;
        saveGame = m_SaveData.getSaveGame(  index );

        m_ArmNum = 0;

        for( int i=0; i<20; i++)
        {
            if( ((saveGame.ArmFlag>>(i&31))&1) != 0 )
            {
                m_ArmList[m_ArmNum]=i;
                m_ArmNum ++;
            }
        }

        Debug.Log( "updateArmList Arm Num = "+m_ArmNum);
    }

    /// <summary>
    /// Rebuilds the list of unlocked machines from UserOTM bits 0 to 7.
    /// </summary>
    void    updateOtmList( )
    {
        kySaveSystem  saveSystem = null;
        saveSystem = m_SaveData.getSaveSystem( );
 
        m_OtmNum = 0;

        for( int i=0; i<8; i++)
        {
            if( ((saveSystem.UserOTM>>(i&31))&1) != 0 )
            {
                m_OtmList[m_OtmNum]=i;
                m_OtmNum ++;
            }
        }

        Debug.Log( "updateOtmList Otm Num = "+m_OtmNum);
    }

    /// <summary>
    /// Returns the next (addType 1) or previous (-1) owned arm after index, wrapping at both ends.
    /// An index that is not in the list leaves i at the count, so +1 gives the first entry and -1
    /// gives the last. With no owned arms, or any other addType, index is returned unchanged.
    /// </summary>
    int     getArmIndex(  int index, int addType )
    {
        int datas;

        datas = index;

        int i;
        for( i=0; i<m_ArmNum; i++)
        {
            if( m_ArmList[i]==index)
                break;
        }

        if( m_ArmNum > 0)
        {
            if( addType == 1 )
                if( i < m_ArmNum-1)
                    datas = m_ArmList[i+1];
                else
                    datas = m_ArmList[0];
            else if( addType == -1 )
                if( i > 0)
                    datas = m_ArmList[i-1];
                else
                    datas = m_ArmList[m_ArmNum-1];
        }

        return datas;
    }

    /// <summary>
    /// Same cyclic step over the unlocked machine list. Example with list [0,1,4]: from 4, +1 gives
    /// 0, and from 0, -1 gives 4.
    /// </summary>
    int     getOtmIndex(  int index, int addType )
    {
        int datas;

        datas = index;

        int i;
        for( i=0; i<m_OtmNum; i++)
        {
            if( m_OtmList[i]==index)
                break;
        }

        if( m_OtmNum > 0)
        {
            if( addType == 1 )
                if( i < m_OtmNum-1)
                    datas = m_OtmList[i+1];
                else
                    datas = m_OtmList[0];
            else if( addType == -1 )
                if( i > 0)
                    datas = m_OtmList[i-1];
                else
                    datas = m_OtmList[m_OtmNum-1];
        }

        return datas;
    }

    /// <summary>
    /// Grants the arms (and at 1600 a machine) tied to a reached milestone. Which arms depend on
    /// the machine index. It saves each grant and opens an OK dialog headed by text 66 that lists
    /// their names.
    /// </summary>
    void    getEventArmIndex( int index, int EventFlag )
    {
        int i;
        int getNum=0;
        int[]   getArm = new int[5];
        int getOtm=0;

        // Rounds the progress down to whole hundreds, because EventSel has already added 1 (301
        // gives 300).
        if( (EventFlag/100*100)==300)
        {
            if( index == 0 )
            {
                getArm[0] = 2;
                getArm[1] = 3;
                getNum = 2;
            }
            else
            {
                getArm[0] = 0;
                getArm[1] = 1;
                getNum = 2;
            }
        }
        else if( (EventFlag/100*100)==500)
        {
            if( index <= 1 )
            {
                getArm[0] = 4;
                getArm[1] = 5;
                getNum = 2;
            }
            else
            {
                getArm[0] = 2;
                getArm[1] = 3;
                getNum = 2;
            }
        }        
        else if( (EventFlag/100*100)==800)
        {
            if( index <= 2 )
            {
                getArm[0] = 6;
                getArm[1] = 7;
                getNum = 2;
            }
            else
            {
                getArm[0] = 4;
                getArm[1] = 5;
                getNum = 2;
            }
        }
        else if( (EventFlag/100*100)==1100)
        {
            if( index <= 3)
            {
                getArm[0] = 8;
                getArm[1] = 9;
                getArm[2] = 10;
                getArm[3] = 11;
                getNum = 4;
            }
            else if( index == 4 )
            {
                getArm[0] = 6;
                getArm[1] = 7;
                getArm[2] = 10;
                getArm[3] = 11;
                getNum = 4;
            }
            else
            {
                getArm[0] = 6;
                getArm[1] = 7;
                getArm[2] = 8;
                getArm[3] = 9;
                getNum = 4;
            }
        }
        else if( (EventFlag/100*100)==1300)
        {
            if( index <= 5 )
            {
                getArm[0] = 12;
                getArm[1] = 13;
                getNum = 2;
            }
            else 
            {
                getArm[0] = 10;
                getArm[1] = 11;
                getNum = 2;
            }
        }
        else if( (EventFlag/100*100)==1600)
        {
            if( index <= 6 )
            {
                getArm[0] = 14;
                getArm[1] = 15;
                getArm[2] = 16;
                getArm[3] = 17;
                getArm[4] = 18;
                getNum = 5;
            }
            else 
            {
                getArm[0] = 12;
                getArm[1] = 13;
                getArm[2] = 16;
                getArm[3] = 17;
                getArm[4] = 18;
                getNum = 5;
            }

            // At the final milestone, machines 0 to 3 each unlock one of machines 4 to 7. getOtm 0
            // means no machine is granted.
            if( index ==0 )
                getOtm = 4;
            else if( index ==1 )
                getOtm = 5;
            else if( index ==2 )
                getOtm = 6;
            else if( index ==3 )
                getOtm = 7;
        }

        string  sInfo = null;

        sInfo = m_SystemText[66];

        for( i=0; i<getNum; i++)
        {
            setGetArmData( m_MachineIndex, getArm[i] );
            sInfo += "\n"+m_SystemText[32+getArm[i]];
        }

        // Saves the machine unlock and rebuilds the machine list, so it can be picked at once.
        if( getOtm != 0 )
        {
            setGetOtmData( getOtm );
            updateOtmList();
        }
        m_kyDialog.openDialog( sInfo, ekyDialogType.OK );
    }

    /// <summary>
    /// Opponent for a tournament match, read from m_EnemyList at 8 * rank + machine. Example:
    /// progress 300 with machine 2 gives rank 2 and entry 18. Progress below 100 gives a negative
    /// rank and returns none.
    /// </summary>
    eMatchType  getEnemyIndex( int index , int Event)
    {
        eMatchType  enemyIndex = eMatchType.none;
        int Rank=Event / 100-1;

        int num=8;

        if( Rank >=0 )
            enemyIndex = m_EnemyList[ num * Rank + index ];

        Debug.Log( "Enemy  ID = "+enemyIndex);

        return enemyIndex;
    }

    /// <summary>
    /// Stage for the next fight. Below 1600 it comes from m_BattleStage by rank (progress 500 gives
    /// index 4), and at 1600 and above from the survival table by stage count modulo 100 (137 gives
    /// 37).
    /// </summary>
    eStage  getBattleStage( int Event )
    {
        eStage  stage = eStage.COVER_RAIN;
        int rank = Event / 100-1;

        if( Event < 1600 )
        {
            if( rank >=0 )
                stage = m_BattleStage[rank];
        }
        else
        {    
            stage = mtMatch.sSurvivalStageTbl[ m_SurvivalCount %100];
        }
        return stage;
    }

    /// <summary>
    /// Fades the screen fully over 1 second at z -5, the same settings that Test_In,
    /// Tournament_Wait and Title_In set inline.
    /// </summary>
    void startFade()
    {
        m_Fade.setZPosition(-5);
        m_Fade.setTargetAlpha(1.0f);
        m_Fade.setFadeTime(1.0f);
        m_FadeControl.play(3);
    }

    /// <summary>
    /// Fills the enemy slots of m_gameInfo. Tournament fights have one opponent from getEnemyIndex.
    /// Survival reads up to three match types per stage from the survival tables.
    /// </summary>
    void    setEnemyData( int Event)
    {
        eMatchType  etype = 0;

        if( Event < 1600 )
        {
            m_gameInfo.m_enemyNum = 1;
            etype = getEnemyIndex(m_MachineIndex, Event);
            m_gameInfo.m_matchTypes[0] = etype;
            m_gameInfo.m_enemyOTMs[0] = mtMatch.match[(int)etype].enemyOTM;
            m_gameInfo.m_enemyNames[0] = mtMatch.getMatchEnemyName( etype );
            m_gameInfo.m_enemyWepL[0] = mtMatch.match[(int)etype].enemyArmLeft;
            m_gameInfo.m_enemyWepR[0] = mtMatch.match[(int)etype].enemyArmRight;
        }
        else
        {
            // Survival stage row: count modulo 100. Each row of the enemy table has three slots,
            // hence the stride of 3.
            int surStage = m_SurvivalCount % 100;
            int num = mtMatch.sSurvivalEnemyNumTbl[surStage];
            
            m_gameInfo.m_enemyNum = num;

            for( int i=0; i<num; i++)
            {
                etype = mtMatch.sSurvivalEnemyTbl[surStage*3+i];
                // A none slot sets the enemy count to that slot's position, so a row like [a,
                // none, x] counts one enemy.
                if( etype == eMatchType.none )
                {
                    m_gameInfo.m_enemyNum = i;
                }
                else
                {
                    m_gameInfo.m_matchTypes[i] = etype;
                    m_gameInfo.m_enemyOTMs[i] = mtMatch.match[(int)etype].enemyOTM;
                    m_gameInfo.m_enemyNames[i] = mtMatch.getMatchEnemyName( etype );
                    m_gameInfo.m_enemyWepL[i] = mtMatch.match[(int)etype].enemyArmLeft;
                    m_gameInfo.m_enemyWepR[i] = mtMatch.match[(int)etype].enemyArmRight;
                }
            }

            // On the first survival stage the HP field is set to 0 instead of the value carried
            // from earlier wins.
            if( m_SurvivalCount == 0 )
                m_gameInfo.m_survivalHP = 0;
        }
    }

    /// <summary>
    /// Unlocks the clear achievement for this machine (entry 2 + machine). It adds the first-clear
    /// achievement when no other machine has reached 1600, and the all-clear achievement when all
    /// eight have.
    /// </summary>
    void    updateOpenFeint()
    {
        const bool  m_true = true;

        BelvevexOpenFeintManager.UnlockAchievement( kyOpenFeint.vkyOFAchievement[2+m_MachineIndex] );

        bool    bFirst=m_true;
        bool    bAllClear=m_true;

        for( int i=0; i<8; i++)
        {
            if( i!=m_MachineIndex && m_SaveData.getSaveGame(i).EventFlow >= 1600 )
            {
                bFirst = false;
                break;
            }
        }

        // The current machine is included, and it is already at 1600 when Start calls this.
        for( int i=0; i<8; i++)
        {
            if( m_SaveData.getSaveGame(i).EventFlow < 1600 )
            {
                bAllClear = false;
                break;
            }
        }

        if( bFirst == m_true )
        {
            BelvevexOpenFeintManager.UnlockAchievement( kyOpenFeint.vkyOFAchievement[0] );

            Debug.Log( "Achievement FirstClear" );
            
        }

        if( bAllClear == m_true )
        {
            BelvevexOpenFeintManager.UnlockAchievement( kyOpenFeint.vkyOFAchievement[1] );
            
            Debug.Log( "Achievement AllClear" );
            
        }
    }

    /// <summary>
    /// Submits the best stored survival score (top-five entry 0) to the board for this machine.
    /// </summary>
    void    reportOpenFeintScore()
    {
        int[]   rankData = null;

        rankData = m_SaveData.loadSurvivalData( m_MachineIndex );
        
        BelvevexOpenFeintManager.SubmitScore( rankData[0], kyOpenFeint.vkyOFSurvivalName[m_MachineIndex] );
    }

    /// <summary>
    /// Sets the two flags the fight reads. The first-game flag is true only while bit 0 of Tutorial
    /// is clear, and that bit is set and saved here, so only the first fight gets it. The balance
    /// flag stays true until checkTutorial sets bit 1.
    /// </summary>
    void setTutorial( )
    {
        kySaveSystem  saveSystem = null;
        saveSystem = m_SaveData.getSaveSystem( );

        bool    bTutorial = false;
        bool    bFully = false;

        if( ((saveSystem.Tutorial >>0)&1)== 0 )
        {
            bTutorial = true;

            saveSystem.Tutorial |= (1);  
            m_SaveData.saveSystem( );
        }

        if( ((saveSystem.Tutorial >>1)&1)== 0 )
        {
            bFully = true;
        }

        BelvevexUserOptions.SetFirstGame( bTutorial );
        BelvevexUserOptions.SetFirstBalanceError( bFully );
    }

    /// <summary>
    /// Run on return from a fight. If bit 1 is still clear and the fight reported the balance flag
    /// as false, bit 1 is set and saved, so later fights no longer get that flag.
    /// </summary>
    void checkTutorial()
    {
        kySaveSystem  saveSystem = null;
        saveSystem = m_SaveData.getSaveSystem( );

        if( ((saveSystem.Tutorial >>1)&1)== 0 )
        {
            if( BelvevexUserOptions.GetFirstBalanceError() == false )
            {
                saveSystem.Tutorial |= (1<<1);  
                m_SaveData.saveSystem( );
            }
        }
    }

    /// <summary>
    /// Counts the tournaments the saved progress has reached, stopping at the first entry of
    /// m_EventNumber above it, and adds one row for survival. List names use texts 1 onward for
    /// tournaments and text 7 for the last row. Example: if three entries are at or below the
    /// progress, there are 4 rows: texts 1, 2, 3 and 7.
    /// </summary>
    void    updateTournamentList()
    {
        int i;

        m_TourEventNum = 0;

        for( i=0; i<m_EventNumber.Length; i++)
        {
            if( (int)m_EventNumber[i] > m_SaveData.getSaveGame(m_MachineIndex).EventFlow )
            {
                break;
            }
            m_TourEventNum++;
        }
        m_TourEventNum++;

        for( i=0; i<m_TourEventNum-1; i++)
            m_EventNameList[i] = m_SystemText[1+i];

        m_EventNameList[m_TourEventNum-1] = m_SystemText[7];
    }

    /// <summary>
    /// Lays out the tournament list for the current slider position, with the same scroll mapping
    /// and suffixes as the TourSel handler. Start_In calls it after resetting the slider.
    /// </summary>
    void    calcTournament()
    {
        int i;

        Vector2 y = m_SliderControl.m_Pos;

        y.y =  -y.y * ((m_TourEventNum-3)*0.32f);
        if( y.y > 0 )
            y.y = 0;

        float   off = (y.y / 40);
        int     offs= (int)off;
        y.y  = y.y - 40 * (offs);
        m_ScrollTarget.setPosition( y );

        for( i=0; i<4; i++)
            m_SpriteText[(int)ekySprText.List01+i].Text = m_EventNameList[ i-offs];

        for( i=0; i<4; i++)
        {
            if( i-offs==m_TourEventNum-1)
                m_SpriteText[(int)ekySprText.List01+i].Text += m_SystemText[65];
            else
                m_SpriteText[(int)ekySprText.List01+i].Text += m_SystemText[64];
        }
    }

    /// <summary>
    /// Chooses the story pages for a rank, in Japanese or English according to the system language.
    /// Any rank not listed falls back to the first English set.
    /// </summary>
    private string[] getEventMessage( ekyRank rank )
    {
        string[]    message = kyEventMessage.vEventMessage01;

        string  sSystemLanguage = Application.systemLanguage.ToString( );

        if( sSystemLanguage == "Japanese")
        {
            switch( rank )
            {
                case ekyRank.Rookie :
                    message = kyEventMessage.vEventMessage01_JP;
                    break;
                case ekyRank.Hope :
                    message = kyEventMessage.vEventMessage02_JP;
                    break;
                case ekyRank.Elite :
                    message = kyEventMessage.vEventMessage03_JP;
                    break;
                case ekyRank.Ace :
                    message = kyEventMessage.vEventMessage04_JP;
                    break;
                case ekyRank.Grand :
                    message = kyEventMessage.vEventMessage05_JP;
                    break;
                case ekyRank.Master :
                    message = kyEventMessage.vEventMessage06_JP;
                    break;
                case ekyRank.Survival :
                    message = kyEventMessage.vEventMessage07_JP;
                    break;
            }
        }
        else
        {
            switch( rank )
            {
                case ekyRank.Rookie :
                    message = kyEventMessage.vEventMessage01;
                    break;
                case ekyRank.Hope :
                    message = kyEventMessage.vEventMessage02;
                    break;
                case ekyRank.Elite :
                    message = kyEventMessage.vEventMessage03;
                    break;
                case ekyRank.Ace :
                    message = kyEventMessage.vEventMessage04;
                    break;
                case ekyRank.Grand :
                    message = kyEventMessage.vEventMessage05;
                    break;
                case ekyRank.Master :
                    message = kyEventMessage.vEventMessage06;
                    break;
                case ekyRank.Survival :
                    message = kyEventMessage.vEventMessage07;
                    break;
            }
        }

        return message;
    }

    /// <summary>
    /// Maps progress to the class text index 1 to 7, using the same thresholds as the milestones.
    /// Example: 450 gives 2 and 1600 gives 7.
    /// </summary>
    public static int getTnmtClass( int @event )
    {
        int Class = 1;

        if( @event < 300 )
            Class = 1;
        else if( @event < 500 )
            Class =2;
        else if( @event < 800 )
            Class =3;
        else if( @event < 1100 )
            Class =4;
        else if( @event < 1300 )
            Class =5;
        else if( @event < 1600 )
            Class =6;
        else
            Class =7;

        return Class;
    }

    /// <summary>
    /// Maps each tournament progress value to a match label text index (8, 9 or 10). Any value not
    /// listed, such as 0, gives 9.
    /// </summary>
    public static int getTnmtRank( int @event )
    {
        int rank = 9;

        switch( @event )
        {
            case 500 :
	        case 800 :
            case 1300 :
                rank = 8;
                break ;
	        case 100 :
            case 300 :
            case 600 :
            case 900 :
            case 1100 :
            case 1400 :
                rank = 9;
                break;
	        case 200 :
	        case 400 :
            case 700 :
	        case 1000 :
            case 1200 :
	        case 1500 :
                rank = 10;
                break;
        }

        return rank;
    }

    /// <summary>
    /// Match label for the tournament title. In survival it is text 11 with the stage number, count
    /// + 1, placed after the text in non-Japanese languages and before it in Japanese. Otherwise it
    /// is the fixed text chosen by getTnmtRank.
    /// </summary>
    public string     getTnmtRankName( int @event )
    {
        string  name = null;

        if( @event == 1600 )
        {
            string  sLanguage = Application.systemLanguage.ToString( );

            if( sLanguage != "Japanese" )
                name = m_SystemText[11]+" "+(m_SurvivalCount+1);
            else
                name = string.Empty+(m_SurvivalCount+1)+m_SystemText[11] ;
        }
        else
            name = m_SystemText[getTnmtRank(@event)];

        return name;
    }

}
