/*
 * Pre-game setup screen. Init copies the choices already held in a shared BelvevexGameInfo into
 * selection indices. OnGUI draws arrow rows that step those indices round and writes them back
 * into that info on every GUI pass. The Start Game button hands the info on and begins an additive
 * async load of the game scene. Update polls that load, and once it is done the loader runs
 * InitializeGame and destroys its own object. Init needs m_gameInfo assigned before Awake, and
 * each index must stay inside its list, because the text fields index the lists directly.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexGameLoader : MonoBehaviour
{
    protected string[] m_wepName;
    /// <summary>
    /// Set once a level load has started. It stops LoadLevel from starting a second load and tells
    /// Update to poll m_loadOp.
    /// </summary>
    protected bool m_loading;
    protected AsyncOperation m_loadOp;
    protected GUIContent[] m_stageList;
    protected ComboBox m_stageBox;
    /// <summary>
    /// Index into m_stageList, cast to and from eStage. OnGUI keeps it within 0..3.
    /// </summary>
    protected int m_stageSel;
    protected GUIContent[] m_playerOTMList;
    protected ComboBox m_playerOTMBox;
    protected int m_playerOTMSel;
    protected GUIContent[] m_playerRightList;
    protected ComboBox m_playerRightBox;
    protected int m_playerRightSel;
    protected GUIContent[] m_playerLeftList;
    protected ComboBox m_playerLeftBox;
    protected int m_playerLeftSel;
    protected GUIContent[] m_enemyOTMList;
    protected ComboBox m_enemyOTMBox;
    protected int m_enemyOTMSel;
    protected GUIContent[] m_enemyRightList;
    protected ComboBox m_enemyRightBox;
    protected int m_enemyRightSel;
    protected GUIContent[] m_enemyLeftList;
    protected ComboBox m_enemyLeftBox;
    protected int m_enemyLeftSel;
    /// <summary>
    /// Enemy count, stepped through 0..3 by OnGUI. The constructor's 1 is replaced by the game
    /// info's value in Init.
    /// </summary>
    protected int m_enemyNumSel;
    public BelvevexGameInfo m_gameInfo;

    public BelvevexGameLoader()
    {
        // The 19 weapon names and the count entry "num"; the weapon lists index this array
        // directly and stop before "num", which is no weapon.
        m_wepName = new string[]
        {
            "lightlaser", "bazooka", "machinegun", "grenade", "beamrifle", "missile", "karasu", "bowgun", "magnum",
            "pilebunker", "cannon", "mine", "crosslaser", "deathframe", "pulselaser", "rocketpunch", "hammer",
            "mechapitcher", "megapon", "num"
        };
        m_enemyNumSel = 1;
    }

    public virtual void Awake()
    {
        Init();
    }

    public virtual void Init()
    {
        // The list lengths set each row's wrap range in OnGUI: 4 stages and 8 OTMs per side.
        m_stageList = new GUIContent[4];
        m_stageBox = new ComboBox();
        m_playerOTMList = new GUIContent[8];
        m_playerOTMBox = new ComboBox();
        m_playerRightList = new GUIContent[19];
        m_playerRightBox = new ComboBox();
        m_playerLeftList = new GUIContent[19];
        m_playerLeftBox = new ComboBox();
        m_enemyOTMList = new GUIContent[8];
        m_enemyOTMBox = new ComboBox();
        m_enemyRightList = new GUIContent[19];
        m_enemyRightBox = new ComboBox();
        m_enemyLeftList = new GUIContent[19];
        m_enemyLeftBox = new ComboBox();
        for (int i = 0; i < m_stageList.Length; i++)
        {
            m_stageList[i] = new GUIContent("Stage " + i);
        }

        // Selections start from the game info rather than zero, so the rows open on whatever the
        // info already holds. An enum value at or beyond a list's length would make OnGUI index
        // past that list.
        m_stageSel = (int)m_gameInfo.m_stage;
        m_stageBox.SetSelectedItemIndex(m_stageSel);
        for (int i = 0; i < m_playerOTMList.Length; i++)
        {
            m_playerOTMList[i] = new GUIContent("OTM " + i);
        }

        for (int i = 0; i < m_playerRightList.Length; i++)
        {
            m_playerRightList[i] = new GUIContent(m_wepName[i]);
        }

        for (int i = 0; i < m_playerLeftList.Length; i++)
        {
            m_playerLeftList[i] = new GUIContent(m_wepName[i]);
        }

        for (int i = 0; i < m_enemyOTMList.Length; i++)
        {
            m_enemyOTMList[i] = new GUIContent("OTM " + i);
        }

        for (int i = 0; i < m_enemyRightList.Length; i++)
        {
            m_enemyRightList[i] = new GUIContent(m_wepName[i]);
        }

        for (int i = 0; i < m_enemyLeftList.Length; i++)
        {
            m_enemyLeftList[i] = new GUIContent(m_wepName[i]);
        }

        m_playerOTMSel = (int)m_gameInfo.m_playerOTM;
        m_playerRightSel = (int)m_gameInfo.m_playerWepRight;
        m_playerLeftSel = (int)m_gameInfo.m_playerWepLeft;
        // Only slot 0 of the per-enemy arrays is read here; OnGUI later writes the same choice
        // back to slots 0..2.
        m_enemyOTMSel = (int)m_gameInfo.m_enemyOTMs[0];
        m_enemyRightSel = (int)m_gameInfo.m_enemyWepR[0];
        m_enemyLeftSel = (int)m_gameInfo.m_enemyWepL[0];
        m_enemyNumSel = m_gameInfo.m_enemyNum;
    }

    public virtual void OnDestroy()
    {
        Debug.Log("Script destroyed");
    }

    public virtual void Update()
    {
        // m_loading is checked first, so m_loadOp is read only after LoadLevel has created it.
        if (m_loading && m_loadOp.isDone)
        {
            Debug.Log("Load Complete");
            // InitializeGame runs before teardown. Deactivating the object first stops further
            // Update and OnGUI calls, because Destroy takes effect only at the end of the frame.
            InitializeGame();
            gameObject.active = false;
            Destroy(gameObject);
        }
    }

    public virtual void OnGUI()
    {
        // Layout: the stage row and Start button sit in a column centred on centerX. Player rows
        // are on the left at x 5 and enemy rows on the right from x 245, each row rowHeight tall.
        int screenWidth = Screen.width;
        int screenHeight = Screen.height;
        int centerX = screenWidth / 2;
        int rowHeight = 50;
        int arrowWidth = 55;
        int top = 10;
        int leftX = 5;
        int rightX = 245;
        // The Start button sits 60 pixels above the bottom edge. The stage choice is written to
        // the game info before the button is tested, so LoadLevel hands over the current stage.
        GUILayout.BeginArea(new Rect(centerX - 125, screenHeight - 60, 270f, 100f));
        m_gameInfo.m_stage = (eStage)m_stageSel;
        if (GUILayout.Button("Start Game", new GUILayoutOption[]
            {
                GUILayout.Width(250f),
                GUILayout.Height(50f)
            }))
        {
            LoadLevel();
        }

        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect(centerX - 125, top, 270f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(75f)
            }))
        {
            // Adding Length - 1 instead of subtracting 1 keeps the result non-negative; with 4
            // stages, index 0 steps back to (0 + 3) % 4 = 3.
            m_stageSel = (m_stageSel + m_stageList.Length - 1) % m_stageList.Length;
        }

        // The text field only displays the label. Its return value is discarded, so typing into it
        // never changes a choice.
        GUILayout.TextField(m_stageList[m_stageSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(rowHeight),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(75f)
            }))
        {
            // Forward wrap: index 3 steps to (3 + 1) % 4 = 0.
            m_stageSel = (m_stageSel + 1) % m_stageList.Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        // Row areas stack downward from top: the first at 10 + 5 + 50 + 10 = 75, then 135, then
        // 195, and the enemy count at 255. The left column holds the player's OTM, right weapon
        // and left weapon.
        GUILayout.BeginArea(new Rect(leftX,
            top + 5 + rowHeight + 10,
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_playerOTMSel = (m_playerOTMSel + m_playerOTMList.Length - 1) % m_playerOTMList.Length;
        }

        GUILayout.TextField(m_playerOTMList[m_playerOTMSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(rowHeight),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_playerOTMSel = (m_playerOTMSel + 1) % m_playerOTMList.Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect(leftX,
            top + 5 + (rowHeight * 2) +
                           20,
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            // With 19 weapons, index 0 steps back to 18, the last real weapon, so the wrap never
            // lands on the count entry.
            m_playerRightSel = (m_playerRightSel + m_playerRightList.Length - 1) % m_playerRightList.Length;
        }

        GUILayout.TextField(m_playerRightList[m_playerRightSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(rowHeight),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_playerRightSel = (m_playerRightSel + 1) % m_playerRightList.Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect(leftX,
            top + 5 + (rowHeight * 3) + 30,
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_playerLeftSel = (m_playerLeftSel + m_playerLeftList.Length - 1) % m_playerLeftList.Length;
        }

        GUILayout.TextField(m_playerLeftList[m_playerLeftSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(rowHeight),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_playerLeftSel = (m_playerLeftSel + 1) % m_playerLeftList.Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        // The right column repeats the same three rows for the enemies at x 245, with the
        // enemy-count row below them at 255.
        GUILayout.BeginArea(new Rect(rightX,
            top + 5 + rowHeight + 10,
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_enemyOTMSel = (m_enemyOTMSel + m_enemyOTMList.Length - 1) % m_enemyOTMList.Length;
        }

        GUILayout.TextField(m_enemyOTMList[m_enemyOTMSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(rowHeight),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_enemyOTMSel = (m_enemyOTMSel + 1) % m_enemyOTMList.Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect(rightX,
            top + 5 + (rowHeight * 2) +
                           20,
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_enemyRightSel = (m_enemyRightSel + m_enemyRightList.Length - 1) % m_enemyRightList.Length;
        }

        GUILayout.TextField(m_enemyRightList[m_enemyRightSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(rowHeight),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_enemyRightSel = (m_enemyRightSel + 1) % m_enemyRightList.Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect(rightX,
            top + 5 + (rowHeight * 3) + 30,
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_enemyLeftSel = (m_enemyLeftSel + m_enemyLeftList.Length - 1) % m_enemyLeftList.Length;
        }

        GUILayout.TextField(m_enemyLeftList[m_enemyLeftSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(rowHeight),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_enemyLeftSel = (m_enemyLeftSel + 1) % m_enemyLeftList.Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect(rightX,
            top + 5 + (rowHeight * 4) +
                           40,
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            // The enemy count cycles 0..3 with a fixed modulus of 4. Adding 3 is one step back, so
            // 0 goes to 3.
            m_enemyNumSel = (m_enemyNumSel + 3) % 4;
        }

        GUILayout.TextField("Enemies: " + m_enemyNumSel, 30, new GUILayoutOption[]
        {
            GUILayout.Height(rowHeight),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(rowHeight),
                GUILayout.Width(arrowWidth)
            }))
        {
            m_enemyNumSel = (m_enemyNumSel + 1) % 4;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        // Every GUI pass copies the current selections into the game info, casting each index to
        // its enum, so the info matches what the rows show.
        m_gameInfo.m_playerOTM = (eOTM)m_playerOTMSel;
        m_gameInfo.m_playerWepRight = (eWeapon)m_playerRightSel;
        m_gameInfo.m_playerWepLeft = (eWeapon)m_playerLeftSel;
        // The single enemy choice is written to the first three enemy slots whatever the enemy
        // count is, so the info's enemy arrays need at least three entries.
        for (int i = 0; i < 3; i++)
        {
            m_gameInfo.m_enemyOTMs[i] = (eOTM)m_enemyOTMSel;
            m_gameInfo.m_enemyWepL[i] = (eWeapon)m_enemyLeftSel;
            m_gameInfo.m_enemyWepR[i] = (eWeapon)m_enemyRightSel;
        }

        m_gameInfo.m_enemyNum = m_enemyNumSel;
    }

    protected virtual void LoadLevel()
    {
        Debug.Log("Loading Game...");
        // Presses while a load is running only log. The game info is passed to BelvevexUserOptions
        // before the load starts.
        if (!m_loading)
        {
            BelvevexUserOptions.SetGameInfo(m_gameInfo);
            m_loading = true;
            // Additive loading keeps this scene, and the loader with it, alive while the game
            // scene arrives; Update finishes the hand-off.
            m_loadOp = Application.LoadLevelAdditiveAsync("mtGameScene");
        }
    }

    protected virtual void InitializeGame()
    {
    }

    public virtual void Main()
    {
    }
}
