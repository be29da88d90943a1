/*
 * Shows a loading overlay and starts an asynchronous scene load. A caller picks the scene with
 * startLoad, and the next OnGUI call starts LoadLevelAsync on the matching m_Game name, reveals
 * the texts and sprite, and picks a random hint. After that, Update animates the "Now Loading"
 * dots on the first two texts each frame.
 */
using UnityEngine;

[System.Serializable]
public class LoadGame : MonoBehaviour
{
    protected bool m_loading;
    protected AsyncOperation m_loadOp;

    protected bool m_Start = false;
    protected int m_Level;

    protected float m_DeltaTime = 0.0f;

    public SpriteText[] m_Text;

    public kyPackSprObj m_Sprite;

    public static string[]     m_Game = new string[]  {
                "Title", 
                "Garage", 
                "mtGameScene"
            };

    // Use this for initialization
    public void Start ()
    {
        for ( int i = 0; i < m_Text.Length; i++ ) {
            m_Text[i].Hide( true );
        }

        m_Sprite.setEnable( false );
    }

    // Update is called once per frame
    public void Update ()
    {
        if ( m_loading ) {
            if ( m_loadOp.isDone ) {
                Debug.Log ( "Load Complete" );
            }

            // Now Loading表示
            m_DeltaTime += Time.deltaTime;

            // Each dot step lasts 0.1 s, so 0.37 s elapsed gives num 3 and three dots; the dots
            // then cycle from 0 to 4 through num % 5.
            int     num = (int)( m_DeltaTime / 0.1f );

            string  text = "Now Loading";

            for ( int i = 0; i < num % 5; i++ ) {
                text += ".";
            }

            m_Text[0].Text = text;
            m_Text[1].Text = text;

        }
    }

    public void OnGUI()
    {
        if ( m_Start == true ) {
            LoadLevel();
        }
    }

    public void startLoad( GameLevel level )
    {
        // The enum value is used directly as an index, so a GameLevel that casts to n loads
        // m_Game[n].
        m_Level = (int)level;
        m_Start = true;
    }

    protected void LoadLevel()
    {
        // m_Start is never cleared and OnGUI can run more than once per frame, so this guard is
        // what starts the load only once.
        if ( m_loading == false ) {
            Debug.Log ( "Loading Game..." );
            m_loadOp = Application.LoadLevelAsync( m_Game[ m_Level ] );
            m_loading = true;

            for ( int i = 0; i < m_Text.Length; i++ ) {
                m_Text[i].Hide( false );
            }

            m_Sprite.setEnable( true );

            string[]    msg = kySystemMessage.getSystemMessage();

            // Picks one of the six hint messages at indices 138 to 143; Random.Range with ints
            // excludes the upper bound 6.
            int     idx = Random.Range( 0, 6 );

            m_Text[2].Text = msg[138 + idx];
        }
    }
}
