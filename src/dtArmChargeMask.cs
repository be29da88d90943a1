/*
 * Drives four HUD mask bars that cover the spent part of two arm gauges and one main gauge, which
 * is drawn as two halves.
 */
using System;
using UnityEngine;

[Serializable]
public class dtArmChargeMask : MonoBehaviour
{
	public GameObject m_left_arm;

	public GameObject m_right_arm;

	public GameObject m_main_wep_L;

	public GameObject m_main_wep_R;

	private Vector3 m_hud_pos;

	public float m_left_par;

	public float m_right_par;

	public float m_main_par;

	private float m_arm_length;

	private float m_main_length;

	public dtArmChargeMask()
	{
		// These are the defaults: all gauges full at 100, arm bars 32.5 units at most, main bars
		// 43.5.
		m_hud_pos = new Vector3(0f, -107f, 5020f);
		m_left_par = 100f;
		m_right_par = 100f;
		m_main_par = 100f;
		m_arm_length = 32.5f;
		m_main_length = 43.5f;
	}

	public virtual void Start()
	{
		// Positions and scales are applied once at start. Nothing in Update reapplies them.
		ResetPos();
	}

	public virtual void Update()
	{
	}
	
	public virtual void SetPos(Vector2 pos)
	{
		// Only stores the anchor. The bars move when ResetPos next runs, and here that happens
		// only in Start.
		m_hud_pos = new Vector3(pos.x, pos.y, 5020f);
	}
	
	protected virtual void ResetPos()
	{
		Vector3 pos = default(Vector3);
		pos = m_hud_pos;

		// Each bar sits at a fixed offset from the anchor: arm bars about 103 units to the left
		// and right, main halves about 55.5 units.
		pos.x -= 103f;
		pos.y -= 1f;
		m_left_arm.transform.position = pos;

		pos = m_hud_pos;
		pos.x += 103.5f;
		pos.y -= 1f;
		m_right_arm.transform.position = pos;

		pos = m_hud_pos;
		pos.x -= 55.5f;
		pos.y -= 2.3f;
		m_main_wep_L.transform.position = pos;

		pos = m_hud_pos;
		pos.x += 55.75f;
		pos.y -= 2.3f;
		m_main_wep_R.transform.position = pos;

		// Reapplies the stored percentages so that scale and visibility match the new positions.
		SetArmGauge(m_left_par, true);
		SetArmGauge(m_right_par, false);
		SetMainGauge(m_main_par);
	}
	
	public virtual void SetArmGauge(float par, bool left)
	{
		float chg = default(float);
		float len = default(float);
		if (left)
		{
			m_left_par = par;
		}
		else
		{
			m_right_par = par;
		}
		// The mask length is the spent share times the bar length; for example, par 40 gives 60,
		// and 60/100 × 32.5 = 19.5. At par 100 or above, or at par 0 or below, the mask is hidden.
		chg = 100f - par;
		if (chg > 0.0 && chg < 100.0)
		{
			if (left)
			{
				m_left_arm.active = true;
				len = chg / 100f * m_arm_length;
				Vector3 scale = m_left_arm.transform.localScale;
				scale.x = len;
				m_left_arm.transform.localScale = scale;
			}
			else
			{
				m_right_arm.active = true;
				len = chg / 100f * m_arm_length;
				Vector3 scale2 = m_right_arm.transform.localScale;
				scale2.x = len;
				m_right_arm.transform.localScale = scale2;
			}
		}
		else if (left)
		{
			m_left_arm.active = false;
		}
		else
		{
			m_right_arm.active = false;
		}
	}
	
	public virtual void SetMainGauge(float par)
	{
		float chg = default(float);
		float len = default(float);
		m_main_par = par;
		chg = 100f - par;
		// Unlike the arm gauges, 100 is included here, so par 0 shows a full mask of 43.5. For
		// example, par 75 gives 25/100 × 43.5 = 10.875, and both halves get the same scale.
		if (chg > 0.0 && chg <= 100.0)
		{
			m_main_wep_L.active = true;
			m_main_wep_R.active = true;
			len = chg / 100f * m_main_length;
			Vector3 scale = m_main_wep_L.transform.localScale;
			scale.x = len;
			m_main_wep_L.transform.localScale = scale;
			Vector3 scale2 = m_main_wep_R.transform.localScale;
			scale2.x = len;
			m_main_wep_R.transform.localScale = scale2;
		}
		else
		{
			m_main_wep_L.active = false;
			m_main_wep_R.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
