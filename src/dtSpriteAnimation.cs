/*
 * Plays a flipbook from an m_x_num by m_y_num sprite sheet over m_anima_end_time seconds by moving
 * the main texture offset of the renderer's material. OnEnable calls SetInit, which resets the
 * timer, shows frame 0 and activates the object. Update then turns elapsed time into a frame
 * index, and at the end it either deactivates the object or wraps back to frame 0.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dtSpriteAnimation : MonoBehaviour
{
    public int m_x_num;
    public int m_y_num;
    public float m_anima_end_time;
    public edtAnimaMove m_anima_move;
    public bool m_loop;
    private float m_timer;
    private int m_sprite_num;
    private Vector2 m_ofs_vec;
    private float m_sprite_time;
    private int m_view_no;

    public dtSpriteAnimation()
    {
        m_x_num = 4;
        m_y_num = 4;
        m_anima_end_time = 1f;
        m_anima_move = edtAnimaMove.left_down;
        m_sprite_num = 1;
    }

    public virtual void Start()
    {
    }

    public virtual void SetInit()
    {
        m_timer = 0;
        m_ofs_vec.x = 1f / m_x_num;
        m_ofs_vec.y = 1f / m_y_num;
        m_sprite_num = m_x_num * m_y_num;
        // Each frame's share of the total time; a 4x4 sheet over 1 s gives 16 frames of 0.0625 s
        // each.
        m_sprite_time = m_anima_end_time / m_sprite_num;
        SetTextureUV(0);
        m_view_no = 0;
        gameObject.SetActiveRecursively(true);
    }

    private void SetTextureUV(int no)
    {
        var offset_vec = default(Vector2);
        var x_no = default(int);
        var y_no = default(int);
        // Frames run row by row: with 4 columns, frame 6 is column 2 of row 1.
        x_no = no % m_x_num;
        y_no = no / m_x_num;
        switch (m_anima_move)
        {
            case edtAnimaMove.left_down:
                offset_vec.x = x_no * m_ofs_vec.x;
                // Rows step downward as negative y offsets; for left_down on a 4x4 sheet, frame 6
                // gives the offset (0.5, -0.25).
                offset_vec.y = (0 - y_no) * m_ofs_vec.y;
                break;
            case edtAnimaMove.right_down:
                offset_vec.x = (m_x_num - 1 - x_no) * m_ofs_vec.x;
                offset_vec.y = (0 - y_no) * m_ofs_vec.y;
                break;
            case edtAnimaMove.left_up:
                offset_vec.x = x_no * m_ofs_vec.x;
                offset_vec.y = -((m_y_num - 1 - y_no) * m_ofs_vec.y);
                break;
            case edtAnimaMove.right_up:
                offset_vec.x = (m_x_num - 1 - x_no) * m_ofs_vec.x;
                offset_vec.y = -((m_y_num - 1 - y_no) * m_ofs_vec.y);
                break;
        }

        renderer.material.mainTextureOffset = offset_vec;
    }

    public virtual void OnEnable()
    {
        SetInit();
    }

    public virtual void Update()
    {
        var view_no = default(int);
        view_no = (int) (m_timer / m_sprite_time);
        // The index only moves forward, so the texture is set once per new frame; the wrap below
        // resets m_view_no so counting starts again from 0.
        if (view_no > m_view_no)
        {
            m_view_no = view_no;
            SetTextureUV(m_view_no);
        }

        m_timer = m_timer + Time.deltaTime;
        if (!(m_timer < m_anima_end_time))
        {
            if (!m_loop)
            {
                // Once deactivated, reactivating the object runs OnEnable and SetInit again, so
                // the animation restarts from frame 0.
                gameObject.SetActiveRecursively(false);
            } else
            {
                // Subtracting the end time keeps the overshoot, so the next loop does not lose the
                // extra time.
                m_timer = m_timer - m_anima_end_time;
                m_view_no = 0;
                SetTextureUV(m_view_no);
            }
        }
    }
}
