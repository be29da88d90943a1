using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Setup screen: arrow buttons cycle stage, robot, weapons and enemy count, every frame copies the
/// choices into m_gameInfo, and Start Game loads the battle scene additively.
/// </summary>
[Serializable]
public class BelvevexGameLoader : MonoBehaviour
{
    protected string[] m_wepName;
    protected bool m_loading;
    protected AsyncOperation m_loadOp;
    protected GUIContent[] m_stageList;
    protected ComboBox m_stageBox;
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
        // Default enemy count before Init replaces it from m_gameInfo.
        m_enemyNumSel = 1;
    }

    public virtual void Awake()
    {
        Init();
    }

    /// <summary>
    /// Requires m_gameInfo to be assigned before Awake, since selections are read from it.
    /// </summary>
    public virtual void Init()
    {
        int num = default(int);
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
        for (num = 0; num < ((Array)m_stageList).Length; num = checked(num + 1))
        {
            // Labels are built from the index, so list sizes alone decide the stage and robot
            // names, e.g. "Stage 0" to "Stage 3".
            m_stageList[num] = new GUIContent(RuntimeServices.op_Addition("Stage ", num));
        }

        m_stageSel = (int)m_gameInfo.m_stage;
        m_stageBox.SetSelectedItemIndex(m_stageSel);
        for (num = 0; num < ((Array)m_playerOTMList).Length; num = checked(num + 1))
        {
            m_playerOTMList[num] = new GUIContent(RuntimeServices.op_Addition("OTM ", num));
        }

        for (num = 0; num < ((Array)m_playerRightList).Length; num = checked(num + 1))
        {
            m_playerRightList[num] = new GUIContent(m_wepName[num]);
        }

        for (num = 0; num < ((Array)m_playerLeftList).Length; num = checked(num + 1))
        {
            m_playerLeftList[num] = new GUIContent(m_wepName[num]);
        }

        for (num = 0; num < ((Array)m_enemyOTMList).Length; num = checked(num + 1))
        {
            m_enemyOTMList[num] = new GUIContent(RuntimeServices.op_Addition("OTM ", num));
        }

        for (num = 0; num < ((Array)m_enemyRightList).Length; num = checked(num + 1))
        {
            m_enemyRightList[num] = new GUIContent(m_wepName[num]);
        }

        for (num = 0; num < ((Array)m_enemyLeftList).Length; num = checked(num + 1))
        {
            m_enemyLeftList[num] = new GUIContent(m_wepName[num]);
        }

        m_playerOTMSel = (int)m_gameInfo.m_playerOTM;
        m_playerRightSel = (int)m_gameInfo.m_playerWepRight;
        m_playerLeftSel = (int)m_gameInfo.m_playerWepLeft;
        // Only enemy slot 0 seeds the enemy selections; OnGUI later writes the same choice into
        // every slot.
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
        // Once the additive load finishes, the game is initialised and this loader object disabled
        // and destroyed so the menu disappears.
        if (m_loading && m_loadOp.isDone)
        {
            Debug.Log("Load Complete");
            InitializeGame();
            gameObject.active = false;
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Immediate-mode GUI runs several times per frame; all layout is rebuilt each call from screen
    /// size and fixed offsets.
    /// </summary>
    public virtual void OnGUI()
    {
        int num = Screen.width;
        int num2 = Screen.height;
        // Panels are placed from the horizontal centre; the 270-wide Start and stage panels start
        // 125 left of it.
        int num3 = num / 2;
        int num5 = 50;
        int num6 = 55;
        int num7 = 10;
        int num8 = 5;
        int num9 = 245;
        // The Start button sits 60 pixels above the bottom edge.
        GUILayout.BeginArea(checked(new Rect((float)(num3 - 125), (float)(num2 - 60), 270f, 100f)));
        // The stage is written before the Start check so LoadLevel stores the current selection.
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
        GUILayout.BeginArea(new Rect((float)checked(num3 - 125), (float)num7, 270f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(75f)
            }))
        {
            // Adding Length - 1 before the modulo steps back one without going negative, e.g. 0
            // with 4 stages gives (0 + 3) % 4 = 3.
            m_stageSel = checked(m_stageSel + ((Array)m_stageList).Length - 1) % ((Array)m_stageList).Length;
        }

        // The text field only displays the label; its returned text is discarded, so typing has no
        // effect.
        GUILayout.TextField(m_stageList[m_stageSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(num5),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(75f)
            }))
        {
            m_stageSel = checked(m_stageSel + 1) % ((Array)m_stageList).Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        // The left column at x = 5 holds the player's robot and weapons; each row is 60 lower plus
        // 10 spacing, e.g. rows at y = 75, 135, 195.
        GUILayout.BeginArea(new Rect((float)num8,
            (float)checked(num7 + 5 + num5 + 10),
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_playerOTMSel = checked(m_playerOTMSel + ((Array)m_playerOTMList).Length - 1) % ((Array)m_playerOTMList).Length;
        }

        GUILayout.TextField(m_playerOTMList[m_playerOTMSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(num5),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_playerOTMSel = checked(m_playerOTMSel + 1) % ((Array)m_playerOTMList).Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect((float)num8,
            (float)checked(num7 + 5 + (num5 * 2) +
                           20),
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_playerRightSel = checked(m_playerRightSel + ((Array)m_playerRightList).Length - 1) % ((Array)m_playerRightList).Length;
        }

        GUILayout.TextField(m_playerRightList[m_playerRightSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(num5),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_playerRightSel = checked(m_playerRightSel + 1) % ((Array)m_playerRightList).Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect((float)num8,
            (float)checked(num7 + 5 + (num5 * 3) + 30),
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_playerLeftSel = checked(m_playerLeftSel + ((Array)m_playerLeftList).Length - 1) % ((Array)m_playerLeftList).Length;
        }

        GUILayout.TextField(m_playerLeftList[m_playerLeftSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(num5),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_playerLeftSel = checked(m_playerLeftSel + 1) % ((Array)m_playerLeftList).Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        // The right column at x = 245 holds the enemy choices in the same rows.
        GUILayout.BeginArea(new Rect((float)num9,
            (float)checked(num7 + 5 + num5 + 10),
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_enemyOTMSel = checked(m_enemyOTMSel + ((Array)m_enemyOTMList).Length - 1) % ((Array)m_enemyOTMList).Length;
        }

        GUILayout.TextField(m_enemyOTMList[m_enemyOTMSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(num5),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_enemyOTMSel = checked(m_enemyOTMSel + 1) % ((Array)m_enemyOTMList).Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect((float)num9,
            (float)checked(num7 + 5 + (num5 * 2) +
                           20),
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_enemyRightSel = checked(m_enemyRightSel + ((Array)m_enemyRightList).Length - 1) % ((Array)m_enemyRightList).Length;
        }

        GUILayout.TextField(m_enemyRightList[m_enemyRightSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(num5),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_enemyRightSel = checked(m_enemyRightSel + 1) % ((Array)m_enemyRightList).Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect((float)num9,
            (float)checked(num7 + 5 + (num5 * 3) + 30),
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_enemyLeftSel = checked(m_enemyLeftSel + ((Array)m_enemyLeftList).Length - 1) % ((Array)m_enemyLeftList).Length;
        }

        GUILayout.TextField(m_enemyLeftList[m_enemyLeftSel].text, 30, new GUILayoutOption[]
        {
            GUILayout.Height(num5),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_enemyLeftSel = checked(m_enemyLeftSel + 1) % ((Array)m_enemyLeftList).Length;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect((float)num9,
            (float)checked(num7 + 5 + (num5 * 4) +
                           40),
            230f, 100f));
        GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
        if (GUILayout.Button("←", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            // Enemy count cycles 0 to 3; adding 3 mod 4 steps back one, e.g. 0 becomes 3.
            m_enemyNumSel = checked(m_enemyNumSel + 3) % 4;
        }

        GUILayout.TextField(RuntimeServices.op_Addition("Enemies: ", m_enemyNumSel), 30, new GUILayoutOption[]
        {
            GUILayout.Height(num5),
            GUILayout.Width(100f)
        });
        if (GUILayout.Button("→", new GUILayoutOption[]
            {
                GUILayout.Height(num5),
                GUILayout.Width(num6)
            }))
        {
            m_enemyNumSel = checked(m_enemyNumSel + 1) % 4;
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        m_gameInfo.m_playerOTM = (eOTM)m_playerOTMSel;
        m_gameInfo.m_playerWepRight = (eWeapon)m_playerRightSel;
        m_gameInfo.m_playerWepLeft = (eWeapon)m_playerLeftSel;
        // Three enemy slots always receive the same robot and weapons; m_enemyNum chooses how many
        // are used.
        for (int i = 0; i < 3; i = checked(i + 1))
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
        // Guards against a second load when Start is pressed again while loading.
        if (!m_loading)
        {
            // Game info is stored before the scene load starts.
            BelvevexUserOptions.SetGameInfo(m_gameInfo);
            m_loading = true;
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
