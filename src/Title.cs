/*
 * Runs the title screen as a state machine, with Update taking one step per frame through m_eFlow.
 * The steps are a fade-in, the title animation, then waiting on the start, option and OpenFeint
 * buttons. Most states wait for a sprite animation to finish (isPlay false) before enabling hit
 * areas and moving on, so each press plays its button animation first. Start hands off to
 * LoadGame.startLoad for the Garage scene. Options adjust BGM and SE volume through two sliders
 * and save them through kySaveDataManager on the way back. m_Frame counts seconds since the last
 * reset and drives the timed step.
 */
using UnityEngine;

[System.Serializable]
public class Title : MonoBehaviour
{
    ////Component
    public kySpriteControlBase[]    m_SpriteControl;

    public kySoundManager           m_SoundManager;

    public kySaveDataManager        m_SaveData;

    public kySliderControl[]        m_SliderControl;

    public kySprFade2               m_FadeBG;

    // flag
    private int m_VoiceID                = 0;

    /// <summary>
    /// Channel returned when the looping title BGM starts; it stays -1 until Input_In and is later
    /// used to fade the BGM out or to retune its live volume.
    /// </summary>
    private int m_SoundID               = -1;

    public ekyTitleFlow  m_eFlow        = ekyTitleFlow.Start;  // フロー
    /// <summary>
    /// Seconds added at the end of every Update; reset to 0 in Start and FadeIn_Wait, and compared
    /// with 1.6 in Input_In.
    /// </summary>
    private float   m_Frame;
    /// <summary>
    /// Set once the background fade animation has been started in Input_In, so that animation is
    /// triggered only once.
    /// </summary>
    private bool    m_bFadeIn           = false;

    public LoadGame m_LoadGame;

    /// <summary>
    /// Channel of the OpenFeint button sound, polled in OpenFeint_In so the dashboard opens only
    /// after the sound ends.
    /// </summary>
    int m_FeintSE;

    public void Awake ()
    {
    }

    // Use this for initialization
    public void Start ()
    {
        BelvevexOpenFeintManager.Init();
    }

    // Update is called once per frame
    public void Update ()
    {
        // Stays true, so each comparison below simply tests whether getPush, getPushUp or isUpdate
        // returned true.
        bool    bHit    = true;

        switch ( m_eFlow ) {

            //---------------------------------------------------
            // 起動
            case    ekyTitleFlow.Start:
                // Sets up a full-alpha, one-second fade placed behind the scene at Z 100, and
                // resets the timer for the next state.
                m_FadeBG.setTargetAlpha( 1.0f );
                m_FadeBG.setFadeTime( 1.0f );
                m_FadeBG.setZPosition( 100 );
                m_Frame = 0;
                m_eFlow = ekyTitleFlow.FadeIn_Wait;
                break;

            //---------------------------------------------------
            // フェイドイン完了待ち
            case    ekyTitleFlow.FadeIn_Wait:

                m_SpriteControl[ (int)ekyTitleSprControl.FadeBG ].stop();

                // m_Frame was just reset to 0 and only grows, so this holds on the first pass: the
                // title animation and sound 176 start at once.
                if ( !( m_Frame < 0.0f ) ) {
                    m_SoundManager.play( 176, false );
                    m_SpriteControl[ (int)ekyTitleSprControl.Title ].play( 0 );
                    m_eFlow = ekyTitleFlow.Input_In;
                    m_Frame = 0;
                }
                break;

            //---------------------------------------------------
            // 入力可能にインさせる
            case    ekyTitleFlow.Input_In:

                if ( !m_bFadeIn ) {
                    // Starts FadeBG animation 1 after 1.6 s in this state; the check only runs
                    // while the flow is still in Input_In.
                    if ( !( m_Frame < 1.6f ) ) {
                        m_SpriteControl[ (int)ekyTitleSprControl.FadeBG ].play( 1 );
                        m_bFadeIn = true;
                    }
                }

                // When the title animation ends, the start, option and OpenFeint buttons are
                // enabled and clip 0 starts looping as BGM, with its channel kept in m_SoundID.
                if ( m_SpriteControl[ (int)ekyTitleSprControl.Title ].isPlay() == false ) {
                    m_SpriteControl[ (int)ekyTitleSprControl.StartButton ].setHit( true );
                    m_SpriteControl[ (int)ekyTitleSprControl.OptionButton ].setHit( true );
                    m_SpriteControl[(int)ekyTitleSprControl.OpenFeint ].play(100);
                    m_SpriteControl[(int)ekyTitleSprControl.OpenFeint].setHit(true);
                    BelvevexOpenFeintManager.SwitchGameFeed(true);
                    m_SoundID = m_SoundManager.play( 0, true );
                    m_eFlow = ekyTitleFlow.Input_Wait;
                }

                break;

            //---------------------------------------------------
            // 入力待ち
            case    ekyTitleFlow.Input_Wait:

                // Only the first pressed button in the order start, option, OpenFeint is handled
                // in a frame. The other main button and OpenFeint are disabled so they cannot fire
                // while the chosen animation plays.
                if ( m_SpriteControl[ (int)ekyTitleSprControl.StartButton ].getPush() == bHit ) {
                    m_SpriteControl[ (int)ekyTitleSprControl.OptionButton ].setHit( false );
                    m_SoundManager.play( 18, false );
                    m_SpriteControl[(int)ekyTitleSprControl.OpenFeint].play(101);
                    m_SpriteControl[(int)ekyTitleSprControl.OpenFeint].setHit(false);
                    m_eFlow = ekyTitleFlow.Game_In;

                } else if ( m_SpriteControl[ (int)ekyTitleSprControl.OptionButton ].getPush() == bHit ) {
                    m_SpriteControl[ (int)ekyTitleSprControl.StartButton ].setHit( false );
                    m_SoundManager.play( 18, false );
                    m_SpriteControl[(int)ekyTitleSprControl.OpenFeint].play(101);
                    m_SpriteControl[(int)ekyTitleSprControl.OpenFeint].setHit(false);
                    m_eFlow = ekyTitleFlow.Option_In;
                }
                else if (m_SpriteControl[(int)ekyTitleSprControl.OpenFeint].getPush() == bHit)
                {
                    // The main buttons stay enabled here, because OpenFeint_In returns to
                    // Input_Wait after opening the dashboard.
                    m_FeintSE = m_SoundManager.play(18, false);

                    Debug.Log("Open Feint Start.");

                    m_eFlow = ekyTitleFlow.OpenFeint_In;

                }

                break;

            //---------------------------------------------------
            // ゲーム開始
            case    ekyTitleFlow.Game_In:
                // After the start button animation, a full-alpha overlay fades in front of the
                // scene at Z -50 while the BGM fades out over one second.
                if ( m_SpriteControl[ (int)ekyTitleSprControl.StartButton ].isPlay() == false ) {
                    m_FadeBG.setTargetAlpha( 1.0f );
                    m_FadeBG.setZPosition( -50 );
                    m_SpriteControl[(int)ekyTitleSprControl.FadeBG].play( 0 );
                    m_SoundManager.stop( m_SoundID, 1.0f );
                    m_eFlow = ekyTitleFlow.Game_Start;
                }
                break;

            //---------------------------------------------------
            // オプション開始
            case    ekyTitleFlow.Option_In:
                // The overlay fades to 0.7 alpha behind the option panel at Z 100, while the
                // panel's entry animation 100 plays.
                if ( m_SpriteControl[ (int)ekyTitleSprControl.OptionButton ].isPlay() == false ) {
                    m_SpriteControl[ (int)ekyTitleSprControl.Option_In ].play( 100 );
                    m_FadeBG.setTargetAlpha( 0.7f );
                    m_FadeBG.setZPosition( 100 );
                    m_FadeBG.setFadeTime( 1.0f );
                    m_SpriteControl[(int)ekyTitleSprControl.FadeBG].play( 4 );

                    // スライダー設定
                    m_SliderControl[0].m_Pos.x = m_SoundManager.getVolumeBgm() * 240.0f - 120.0f;
                    // The sliders span x from -120 to 120 for volume 0 to 1, so a volume of 0.5
                    // gives 0.5 * 240 - 120 = 0. Reading a slider back uses the inverse, (x + 120)
                    // / 240.
                    m_SliderControl[1].m_Pos.x = m_SoundManager.getVolumeSe() * 240.0f - 120.0f;

                    BelvevexOpenFeintManager.SwitchGameFeed(false);
                    m_eFlow = ekyTitleFlow.Option_Start;
                }
                break;
            case ekyTitleFlow.OpenFeint_In:
                // Waits until both the button animation and its sound have ended. If play returned
                // -1 because no channel was free, isPlay returns false at once.
                if (m_SpriteControl[(int)ekyTitleSprControl.OpenFeint].isPlay() == false && m_SoundManager.isPlay(m_FeintSE) == false)
                {
                    BelvevexOpenFeintManager.ViewDashboard();
                    m_eFlow = ekyTitleFlow.Input_Wait;
                }
                break;

            //---------------------------------------------------
            // ゲーム開始
            case    ekyTitleFlow.Game_Start:
                if ( m_SpriteControl[ (int)ekyTitleSprControl.FadeBG ].isPlay() == false ) {
                    // Once the full-screen fade has finished, control passes to LoadGame; the End
                    // state then does nothing more in this object.
                    m_LoadGame.startLoad( GameLevel.Garage );
                    BelvevexOpenFeintManager.SwitchGameFeed(false);
                    m_eFlow = ekyTitleFlow.End;
                }
                break;

            //---------------------------------------------------
            // オプション開始
            case    ekyTitleFlow.Option_Start:
                if ( m_SpriteControl[ (int)ekyTitleSprControl.Option_In ].isPlay() == false ) {
                    // Swaps hit areas: the panel's default and back buttons become active, and the
                    // main start and option buttons are disabled.
                    m_SpriteControl[ (int)ekyTitleSprControl.Option_Sel_Default ].setHit( true );
                    m_SpriteControl[ (int)ekyTitleSprControl.Option_Sel_Back ].setHit( true );

                    m_SpriteControl[ (int)ekyTitleSprControl.StartButton ].setHit( false );
                    m_SpriteControl[ (int)ekyTitleSprControl.OptionButton ].setHit( false );
                    m_eFlow = ekyTitleFlow.Option_Input;
                }
                break;

            //---------------------------------------------------
            // オプション入力
            case    ekyTitleFlow.Option_Input:

                // Back is tested before default, and both use getPushUp, so each action fires when
                // the press is released.
                if ( m_SpriteControl[ (int)ekyTitleSprControl.Option_Sel_Back ].getPushUp() == bHit ) {
                    m_SoundManager.play( 18, false );
                    m_SpriteControl[ (int)ekyTitleSprControl.Option_Sel_Default ].setHit( false );
                    m_eFlow = ekyTitleFlow.Option_Back_In;

                } else if ( m_SpriteControl[ (int)ekyTitleSprControl.Option_Sel_Default ].getPushUp() == bHit ) {
                    m_SoundManager.play( 18, false );
                    m_eFlow = ekyTitleFlow.Option_Defaut_In;

                    // スライダー設定
                    m_SliderControl[0].m_Pos.x = 0;
                    // The defaults put the BGM slider at x 0, giving (0 + 120) / 240 = 0.5, and
                    // the SE slider at 120, giving 1.0. The playing BGM channel is retuned
                    // immediately.
                    m_SliderControl[1].m_Pos.x = 120.0f;

                    m_SoundManager.setVolumeBgm( ( m_SliderControl[0].m_Pos.x + 120.0f ) / 240.0f );
                    m_SoundManager.setVolumeSe( ( m_SliderControl[1].m_Pos.x + 120.0f ) / 240.0f );
                    m_SoundManager.setPlayingVolume( m_SoundID, m_SoundManager.getVolumeBgm() );

                }

                // A slider change applies on any frame it reports one. Only the BGM change also
                // updates the live channel; the SE volume takes effect for sounds started later
                // through play.
                if ( m_SliderControl[0].isUpdate() == bHit ) {
                    m_SoundManager.setVolumeBgm( ( m_SliderControl[0].m_Pos.x + 120.0f ) / 240.0f );
                    m_SoundManager.setPlayingVolume( m_SoundID, m_SoundManager.getVolumeBgm() );
                }
                if ( m_SliderControl[1].isUpdate() == bHit ) {
                    m_SoundManager.setVolumeSe( ( m_SliderControl[1].m_Pos.x + 120.0f ) / 240.0f );
                }

                break;

            //---------------------------------------------------
            // オプション終了
            case    ekyTitleFlow.Option_Back_In:
                // After the back animation, both option buttons are disabled, the panel plays exit
                // animation 101, and the overlay fades back to full alpha.
                if ( m_SpriteControl[ (int)ekyTitleSprControl.Option_Sel_Back ].isPlay() == false ) {
                    m_SpriteControl[ (int)ekyTitleSprControl.Option_Sel_Default ].setHit( false );
                    m_SpriteControl[ (int)ekyTitleSprControl.Option_Sel_Back ].setHit( false );
                    m_SpriteControl[ (int)ekyTitleSprControl.Option_In ].play( 101 );

                    m_FadeBG.setTargetAlpha( 1.0f );
                    m_FadeBG.setZPosition( 100 );
                    m_FadeBG.setFadeTime( 1.0f );
                    m_SpriteControl[(int)ekyTitleSprControl.FadeBG].play( 5 );

                    BelvevexOpenFeintManager.SwitchGameFeed(true);

                    m_eFlow = ekyTitleFlow.Option_Back_Wait;
                }
                break;

            //---------------------------------------------------
            // オプション終了待ち
            case    ekyTitleFlow.Option_Back_Wait:
                // After the panel exits, the second title animation plays and the current BGM and
                // SE volumes are written to the system save. OpenFeint is re-enabled here, while
                // start and option wait for Restart_Wait.
                if ( m_SpriteControl[ (int)ekyTitleSprControl.Option_In ].isPlay() == false ) {
                    m_SpriteControl[ (int)ekyTitleSprControl.Title2 ].play( 0 );

                    // 保存
                    kySaveSystem    SaveSystem = m_SaveData.getSaveSystem();

                    SaveSystem.SoundVol = m_SoundManager.getVolumeBgm();
                    SaveSystem.SEVol = m_SoundManager.getVolumeSe();

                    m_SaveData.saveSystem();

                    m_SpriteControl[ (int)ekyTitleSprControl.OpenFeint ].play( 100 );
                    m_SpriteControl[ (int)ekyTitleSprControl.OpenFeint ].setHit( true );
                    m_eFlow = ekyTitleFlow.Restart_Wait;
                }
                break;

            // No input is read while the default button animates, so repeated presses are ignored
            // until the flow returns to Option_Input.
            case    ekyTitleFlow.Option_Defaut_In:
                if ( m_SpriteControl[ (int)ekyTitleSprControl.Option_Sel_Default ].isPlay() == false ) {
                    m_eFlow = ekyTitleFlow.Option_Input;
                }
                break;

            case    ekyTitleFlow.Restart_Wait:
                if ( m_SpriteControl[ (int)ekyTitleSprControl.Title2 ].isPlay() == false ) {
                    m_SpriteControl[ (int)ekyTitleSprControl.StartButton ].setHit( true );
                    m_SpriteControl[ (int)ekyTitleSprControl.OptionButton ].setHit( true );
                    m_eFlow = ekyTitleFlow.Input_Wait;
                }
                break;

            //---------------------------------------------------
            // 終了
            case    ekyTitleFlow.End:

                break;
        }

        // This runs after every state, including the one that reset m_Frame, so a reset value
        // already holds one frame's time on the next Update.
        m_Frame += Time.deltaTime;
    }
}
