/*
 * Runs a timed balance event built from up to five dtCreatePolygon objects. BalanceErrorActive
 * arms it, sets parts_num from a rank table, lowers the BGM and plays sound 50. After a 0.9 s
 * wait, Update builds the polygons, starts a looping sound and then counts the polygons still
 * active each frame. When none remain the result is success; if m_balance_time runs out first, it
 * fails. A countdown from 5 to 1 fills the last five seconds. balance_result holds the outcome
 * once balance_active turns false, and EndSound puts the BGM volume back each time.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dtTouchManager : MonoBehaviour
{
    public GameObject[] poly_obj;
    private dtCreatePolygon[] poly_list;
    public int[] touch_use_id;
    public bool balance_active;
    public bool balance_result;
    public int parts_num;
    public kyHudControl m_kyHUD;
    private int m_count_no;
    public float m_balance_time;
    private float m_timer;
    private float m_wait_timer;
    private bool m_wait_flg;
    private kySoundManager m_sound_manager;
    private int m_loop_se;
    private float m_init_bgm_vol;
    protected BelvevexGameInfo m_gameInfo;

    public dtTouchManager()
    {
        parts_num = 3;
        m_balance_time = 8f;
    }

    public virtual void Start()
    {
        // Both arrays have a fixed size of five, so poly_obj needs five entries, each with a
        // dtCreatePolygon.
        touch_use_id = new int[5];
        poly_list = new dtCreatePolygon[5];
        int i;
        m_gameInfo = BelvevexUserOptions.GetGameInfo();
        i = 0;
        while (i < 5)
        {
            touch_use_id[i] = -1;
            poly_list[i] = (dtCreatePolygon) poly_obj[i].GetComponent(typeof(dtCreatePolygon));
            i = i + 1;
        }

        m_count_no = 5;
        balance_active = false;
        balance_result = false;
        if (BelvevexGame.Instance())
        {
            m_sound_manager = BelvevexGame.GetSoundManager();
            // The BGM volume read here is the level EndSound restores after the event lowers it.
            m_init_bgm_vol = m_sound_manager.getVolumeBgm();
        }
    }

    public virtual void Update()
    {
        var i = default(int);
        // The V key starts the event from here, as if BalanceErrorActive were called elsewhere.
        if (Input.GetKeyDown(KeyCode.V))
        {
            BalanceErrorActive();
        }

        if (!balance_active)
        {
            return;
        }

        // During the wait phase nothing is counted; the polygons are built only once the 0.9 s
        // timer runs out.
        if (m_wait_flg)
        {
            m_wait_timer = m_wait_timer - Time.deltaTime;
            if (m_wait_timer > 0)
            {
                return;
            } else
            {
                i = 0;
                while (i < parts_num)
                {
                    // Only the first parts_num polygons are built, yet the count below checks all
                    // five in poly_list.
                    poly_list[i].TriangleCreate();
                    i = i + 1;
                }

                i = 0;
                while (i < 5)
                {
                    touch_use_id[i] = -1;
                    i = i + 1;
                }

                m_timer = 0;
                m_wait_flg = false;
                m_sound_manager.play(41, false);
                // The loop sound's handle is kept so EndSound can stop it.
                m_loop_se = m_sound_manager.play(45, true);
            }
        }

        m_timer = m_timer + Time.deltaTime;
        var arm_count = 0;
        i = 0;
        while (i < poly_list.Length)
        {
            // Copies each polygon's current touch_no into touch_use_id every frame.
            touch_use_id[i] = poly_list[i].touch_no;
            if (poly_list[i].active_flg)
            {
                arm_count = arm_count + 1;
            }

            i = i + 1;
        }

        // All polygons inactive counts as success, even before the timer ends.
        if (arm_count == 0)
        {
            balance_active = false;
            balance_result = true;
            EndSound();
        } else
        {
            if (m_kyHUD)
            {
                if (m_count_no == 5)
                {
                    // With the default 8 s, Count5 fires at 3 s, Count4 at 4 s and so on to Count1
                    // at 7 s, and failure comes at 8 s; each step waits for the one before it.
                    if (!(m_timer < m_balance_time - 5f))
                    {
                        BelvevexGame.GetHUD().play(kyHudList.Count5);
                        m_sound_manager.play(55, false);
                        m_count_no = 4;
                    }
                } else if (m_count_no == 4)
                {
                    if (!(m_timer < m_balance_time - 4f))
                    {
                        BelvevexGame.GetHUD().play(kyHudList.Count4);
                        m_sound_manager.play(55, false);
                        m_count_no = 3;
                    }
                } else if (m_count_no == 3)
                {
                    if (!(m_timer < m_balance_time - 3f))
                    {
                        BelvevexGame.GetHUD().play(kyHudList.Count3);
                        m_sound_manager.play(55, false);
                        m_count_no = 2;
                    }
                } else if (m_count_no == 2)
                {
                    if (!(m_timer < m_balance_time - 2f))
                    {
                        BelvevexGame.GetHUD().play(kyHudList.Count2);
                        m_sound_manager.play(55, false);
                        m_count_no = 1;
                    }
                } else if (m_count_no == 1)
                {
                    if (!(m_timer < m_balance_time - 1f))
                    {
                        BelvevexGame.GetHUD().play(kyHudList.Count1);
                        m_sound_manager.play(55, false);
                        m_count_no = 0;
                    }
                }
            } else
            {
                Debug.Log("------------------------------------------------------dtTouchManager m_kyHUD non");
            }

            // Running out of time ends the event as a failure.
            if (!(m_timer < m_balance_time))
            {
                BalanceErrorEnd();
            }

            // The X key forces failure and the Z key forces success.
            if (Input.GetKeyDown(KeyCode.X))
            {
                BalanceErrorEnd();
            }

            if (Input.GetKeyDown(KeyCode.Z))
            {
                BalanceErrorEndSuccess();
            }
        }
    }

    public virtual void BalanceErrorActive()
    {
        var diff = default(int);
        if (!balance_active)
        {
            balance_active = true;
            m_count_no = 5;
            m_wait_flg = true;
            m_wait_timer = 0.9f;
            // Ranks below 15 index the table directly. Higher ranks are divided by 100 and reduced
            // by one: 250 gives 1, and 2000 gives 19, which wraps to 4. Rank 15 gives -1, which
            // becomes 0.
            diff = m_gameInfo.m_gameRank;
            if (diff >= 15)
            {
                diff = (int) (m_gameInfo.m_gameRank / 100 - 1);
            }

            if (diff < 0)
            {
                diff = 0;
            } else
            {
                diff = diff % 15;
            }

            // parts_num bounds loops over the five-element poly_list, so each table entry needs to
            // stay within 0–5.
            parts_num = SdtAIPos.sBalanceParts[diff];
            m_sound_manager.play(50, false);
            m_sound_manager.setPlayingVolume(BelvevexGame.GetSndBgmId(), m_init_bgm_vol * 0.2f);
            // A value of -1 tells EndSound there is no loop sound to stop if the event ends during
            // the wait.
            m_loop_se = -1;
        }
    }

    public virtual void BalanceErrorEnd()
    {
        if (balance_active)
        {
            var i = 0;
            while (i < parts_num)
            {
                // Only the first parts_num polygons are told to end.
                poly_list[i].PolyEnd();
                i = i + 1;
            }

            balance_active = false;
            balance_result = false;
            EndSound();
        }
    }

    public virtual void BalanceErrorEndSuccess()
    {
        if (balance_active)
        {
            var i = 0;
            while (i < parts_num)
            {
                poly_list[i].PolyEnd();
                i = i + 1;
            }

            balance_active = false;
            balance_result = true;
            EndSound();
        }
    }

    /// <summary>
    /// Fades out the loop sound over 0.35 s if it started, then sets the BGM back to its volume at
    /// Start.
    /// </summary>
    private void EndSound()
    {
        if (m_loop_se >= 0)
        {
            m_sound_manager.stop(m_loop_se, 0.35f);
        }

        m_sound_manager.setPlayingVolume(BelvevexGame.GetSndBgmId(), m_init_bgm_vol);
    }
}
