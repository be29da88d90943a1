/*
 * Runs the stage intro: it turns off every camera in cam_tbl, switches from the main camera to
 * cam_tbl[0] and plays stage_ani. It then steps through shots with a fade through the plane
 * f_plane. anime_no 0–2 are stage shots timed by stage_ani, and 3 onward are character shots timed
 * by char_ani, each with a HUD panel. A shot ends when its animation finishes, after a character
 * shot's wait, or on the N key or a touch. fade_flg holds the phase: -1 idle, 0 and 1 fade out and
 * in around ChangeCamera, and 10 and 11 fade back to the main camera and end the sequence.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dtStageStartCameraManager : MonoBehaviour
{
    public float fade_in_time;
    public float fade_out_time;
    public GameObject[] cam_tbl;
    public GameObject f_plane;
    public dtAnimation stage_ani;
    public dtAnimation char_ani;
    private Camera main_camera;
    private float char_wait_timer;
    private float wait_time;
    public bool active_flg;
    private int anime_no;
    private float fade_timer;
    private int fade_flg;
    private Vector3[] start_cam_pos;
    private int cam_num;
    private int m_cam_play_num;
    protected BelvevexGameInfo m_gameInfo;

    public dtStageStartCameraManager()
    {
        fade_in_time = 0.075f;
        fade_out_time = 0.075f;
        // Seconds a character shot stays up after char_ani finishes, before it advances by itself.
        wait_time = 7f;
        active_flg = true;
    }

    public virtual void Start()
    {
        var i = default(int);
        cam_num = cam_tbl.Length;
        main_camera = Camera.main;
        m_gameInfo = BelvevexUserOptions.GetGameInfo();
        // Shot count grows with enemy count: one enemy gives 5, so the sequence shows shots 0, 3
        // and 4; three enemies give 7, adding shots 5 and 6.
        m_cam_play_num = 5 + (m_gameInfo.m_enemyNum - 1);
        foreach (GameObject camera in cam_tbl)
        {
            camera.camera.enabled = false;
        }


        f_plane.transform.position = new Vector3(0, 0, -2950);
        var temp_pos = f_plane.transform.eulerAngles;
        temp_pos.x = -90;
        f_plane.transform.eulerAngles = temp_pos;
        // FadeCalc turns the plane on only while a fade runs.
        f_plane.renderer.enabled = false;
        anime_no = 0;
        fade_timer = 0;
        fade_flg = -1;
        start_cam_pos = new Vector3[cam_num];
        i = 0;
        while (i < cam_tbl.Length)
        {
            start_cam_pos[i] = cam_tbl[i].transform.position;
            i = i + 1;
        }


        // With active_flg off, the main camera stays on and the cameras in cam_tbl stay disabled
        // until CameraActive is called.
        if (active_flg)
        {
            main_camera.enabled = false;
            cam_tbl[anime_no].camera.enabled = true;
            stage_ani.AnimaPlay();
            BelvevexGame.GetHUD().play(kyHudList.StageInfo);
        }
    }

    public virtual void Update()
    {
        if (active_flg)
        {
            var ani_end = false;
            // Stage shots end as soon as stage_ani stops playing.
            if (anime_no < 3 && !stage_ani.IsPlay())
            {
                ani_end = true;
            }

            if (anime_no >= 3 && !char_ani.IsPlay())
            {
                // A character shot first waits for char_ani to finish and then counts wait_time
                // before it ends.
                if (!(char_wait_timer >= wait_time))
                {
                    // The shot's HUD panel is started during the first 0.1 s of the wait, and only
                    // while no fade runs.
                    if (char_wait_timer < 0.1f && fade_flg == -1)
                    {
                        if (anime_no == 3)
                        {
                            BelvevexGame.GetHUD().play(kyHudList.CharaInfo);
                        } else if (anime_no == 4)
                        {
                            BelvevexGame.GetHUD().play(kyHudList.EnemyInfo);
                        } else if (anime_no == 5)
                        {
                            BelvevexGame.GetHUD().play(kyHudList.EnemyInfo2);
                        } else if (anime_no == 6)
                        {
                            BelvevexGame.GetHUD().play(kyHudList.EnemyInfo3);
                        }
                    }

                    char_wait_timer = char_wait_timer + Time.deltaTime;
                } else
                {
                    ani_end = true;
                }
            }

            if (ani_end)
            {
                // On the last shot the final fade (10) is used instead of the shot-to-shot fade
                // (0).
                if (anime_no + 1 >= m_cam_play_num)
                {
                    if (fade_flg == -1)
                    {
                        fade_flg = 10;
                        fade_timer = 0;
                    }
                } else
                {
                    if (fade_flg == -1)
                    {
                        fade_flg = 0;
                        fade_timer = 0;
                    }
                }
            }

            // Skipping by key or touch uses the same branch as the automatic end, and is ignored
            // while a fade runs.
            if (Input.GetKeyDown(KeyCode.N) && fade_flg == -1)
            {
                if (anime_no + 1 < m_cam_play_num)
                {
                    fade_flg = 0;
                    fade_timer = 0;
                } else
                {
                    fade_flg = 10;
                    fade_timer = 0;
                }
            }

            var j = 0;
            while (j < Input.touches.Length)
            {
                if (Input.touches[j].phase == TouchPhase.Began)
                {
                    if (fade_flg == -1)
                    {
                        if (anime_no + 1 < m_cam_play_num)
                        {
                            fade_flg = 0;
                            fade_timer = 0;
                        } else
                        {
                            fade_flg = 10;
                            fade_timer = 0;
                        }
                    }

                    // Only the first began touch is handled each frame, even when a fade is
                    // already running.
                    break;
                }

                j = j + 1;
            }


            // FadeCalc runs on every active frame; while idle it just keeps the plane hidden.
            FadeCalc();
        }
    }

    /// <summary>
    /// fade_timer moves by a fixed step per frame, not per second, so with the default 0.075 step a
    /// fade takes 14 frames each way: 13 steps reach 0.975 and the 14th reaches 1.05.
    /// </summary>
    public virtual void FadeCalc()
    {
        var fade_pos = default(float);
        if (fade_flg == 0)
        {
            f_plane.renderer.enabled = true;
            fade_timer = fade_timer + fade_out_time;
            fade_pos = fade_timer;
            // Only negative values are clamped, so the last fade-out step can write an alpha just
            // above 1.
            if (!(fade_pos >= 0))
            {
                fade_pos = 0;
            }

            var color = f_plane.renderer.material.color;
            color.a = fade_pos;
            f_plane.renderer.material.color = color;
            if (!(fade_timer < 1f))
            {
                fade_flg = 1;
                fade_timer = 1f;
                // The camera is switched while the plane is fully opaque, so the cut is hidden.
                ChangeCamera();
            }
        } else if (fade_flg == 1)
        {
            fade_timer = fade_timer - fade_in_time;
            fade_pos = fade_timer;
            if (!(fade_pos >= 0))
            {
                fade_pos = 0;
            }

            var color = f_plane.renderer.material.color;
            color.a = fade_pos;
            f_plane.renderer.material.color = color;
            if (!(fade_timer > 0))
            {
                fade_flg = -1;
                fade_timer = 0;
                f_plane.renderer.enabled = false;
                // Resetting here gives the next character shot a fresh HUD window and wait.
                char_wait_timer = 0;
            }
        } else if (fade_flg == 10)
        {
            f_plane.renderer.enabled = true;
            fade_timer = fade_timer + fade_out_time;
            fade_pos = fade_timer;
            if (!(fade_pos >= 0))
            {
                fade_pos = 0;
            }

            var color = f_plane.renderer.material.color;
            color.a = fade_pos;
            f_plane.renderer.material.color = color;
            if (!(fade_timer < 1f))
            {
                fade_flg = 11;
                fade_timer = 1f;
                // At full opacity the shot camera gives way to the main camera, and the enemy
                // panel of the last shot is turned off.
                cam_tbl[anime_no].camera.enabled = false;
                main_camera.enabled = true;
                if (anime_no == 4)
                {
                    BelvevexGame.GetHUD().setEnable(kyHudList.EnemyInfo, false);
                } else if (anime_no == 5)
                {
                    BelvevexGame.GetHUD().setEnable(kyHudList.EnemyInfo2, false);
                } else if (anime_no == 6)
                {
                    BelvevexGame.GetHUD().setEnable(kyHudList.EnemyInfo3, false);
                }
            }
        } else if (fade_flg == 11)
        {
            fade_timer = fade_timer - fade_in_time;
            fade_pos = fade_timer;
            if (!(fade_pos >= 0))
            {
                fade_pos = 0;
            }

            var color = f_plane.renderer.material.color;
            color.a = fade_pos;
            f_plane.renderer.material.color = color;
            if (!(fade_timer > 0))
            {
                fade_flg = -1;
                fade_timer = 0;
                // The sequence ends only after the final fade-in, and isActive then returns false.
                active_flg = false;
                f_plane.renderer.enabled = false;
            }
        } else
        {
            f_plane.renderer.enabled = false;
        }
    }

    public virtual void ChangeCamera()
    {
        if (anime_no + 1 >= m_cam_play_num)
        {
            // Only reached if called on the last shot; FadeCalc itself calls this only from phase
            // 0, which Update picks only when a further shot exists.
            active_flg = false;
        } else
        {
            cam_tbl[anime_no].camera.enabled = false;
            // A stage shot always goes straight to shot 3, so shots 1 and 2 are never reached from
            // here.
            if (anime_no <= 2)
            {
                anime_no = 3;
            } else
            {
                anime_no = anime_no + 1;
            }

            cam_tbl[anime_no].camera.enabled = true;
            if (anime_no < 3)
            {
                stage_ani.AnimaPlay();
            } else
            {
                char_ani.AnimaPlay();
            }

            // Each branch turns off the HUD panel of the shot just left; entering 4, for example,
            // stops and hides CharaInfo.
            if (anime_no == 3)
            {
                BelvevexGame.GetHUD().setEnable(kyHudList.StageInfo, false);
            } else if (anime_no == 4)
            {
                BelvevexGame.GetHUD().stop(kyHudList.CharaInfo);
                BelvevexGame.GetHUD().setEnable(kyHudList.CharaInfo, false);
            } else if (anime_no == 5)
            {
                BelvevexGame.GetHUD().setEnable(kyHudList.EnemyInfo, false);
            } else if (anime_no == 6)
            {
                BelvevexGame.GetHUD().setEnable(kyHudList.EnemyInfo2, false);
            } else if (anime_no == 7)
            {
                BelvevexGame.GetHUD().setEnable(kyHudList.EnemyInfo3, false);
            }
        }
    }

    public virtual bool isActive()
    {
        return active_flg;
    }

    /// <summary>
    /// Restarts the sequence from shot 0 with stage_ani; unlike Start, it does not play the
    /// StageInfo panel.
    /// </summary>
    public virtual void CameraActive()
    {
        active_flg = true;
        anime_no = 0;
        main_camera.enabled = false;
        cam_tbl[anime_no].camera.enabled = true;
        stage_ani.AnimaPlay();
    }

    /// <summary>
    /// Returns 0–3 for the character on shots 3–6 once char_ani has finished; for example, shot 5
    /// gives 2. It returns -1 while inactive, while char_ani plays, or on stage shots.
    /// </summary>
    public virtual int CharaIntoNo()
    {
        var cha_no = -1;
        if (!active_flg)
        {
            return -1;
        }

        if (!char_ani.IsPlay())
        {
            if (anime_no == 3)
            {
                cha_no = 0;
            } else if (anime_no == 4)
            {
                cha_no = 1;
            } else if (anime_no == 5)
            {
                cha_no = 2;
            } else if (anime_no == 6)
            {
                cha_no = 3;
            }
        }

        return cha_no;
    }
}
