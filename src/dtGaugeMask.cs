
/// <summary>
/// Drives a HUD of masked gauge pieces: a sliding main bar, an HP bar, left and right arm bars, and
/// a two-part gauge made of a rotating piece and a scaled base. Each setter stores its value on a
/// 0–100 scale, then moves, scales or rotates its pieces after calling PolyCreate on their
/// dtMaskPoly components. Awake runs ResetPos, which derives the piece positions from the
/// constructor's layout vectors. SetView and SetBalanceView replay the stored values after changing
/// visibility.
/// </summary>
[System.SerializableAttribute()]
public class dtGaugeMask:UnityEngine.MonoBehaviour
{
	/// <summary>
	/// The z values stack the backing planes at 5080, the moving pieces at 5030 and the HUD anchor
	/// at 5020.
	/// </summary>
	public dtGaugeMask()
	{
		m_scale=new UnityEngine.Vector2(1,1);
		m_par=100;
		m_center_pos=new UnityEngine.Vector3(- 47,- 94,5030);
		m_left_wep_pos=new UnityEngine.Vector3(148,- 2,5030);
		m_right_wep_pos=new UnityEngine.Vector3(187,- 2,5030);
		m_hp_center_pos=new UnityEngine.Vector3(160,115,5030);
		m_b_atk_pos=new UnityEngine.Vector3(108,- 48,5080);
		m_hud_pos=new UnityEngine.Vector3(0,- 107,5020);
		m_left_par=100;
		m_right_par=100;
		m_main_par=100;
		m_hp_par=100;
		m_arm_length=27f;
		m_main_length=42.5f;
	}
	public virtual void  Awake()
	{
		ResetPos();
	}
	public virtual void  Update()
	{
	}
	public virtual void  SetGauge(float par)
	{
		float offset;
		float length=0;
		float x;
		float y;
		m_par=par;
		// offset is how far the value sits below 100, clamped to 0–100 by the checks below: 100 or
		// more gives 0, and a negative value gives 100.
		offset=100 - par;
		if ((length <= 30))		{
			
		}else{
			length=30;
		}
		if ((offset >= 0))		{
			
		}else{
			offset=0;
		}
		if ((offset <= 100))		{
			
		}else{
			offset=100;
		}
		((dtMaskPoly)((UnityEngine.Component)m_gauge_left.GetComponent(typeof(dtMaskPoly)))).PolyCreate();
		// The mask slides right as the value drops. par 100 puts it at center minus 32, and par 75
		// gives x = 1 + 0.25 × 66 = 17.5, which is center minus 15.5. par 0 puts it at center plus
		// 34. m_left_length stays 0 until ResetPos sets it.
		x=1 + offset / 100 * m_left_length;
		UnityEngine.Vector3 gaugePos = m_gauge_left.transform.position;
		float gaugeX = m_center_pos.x - 33 + x;
		gaugePos.x = gaugeX;
		UnityEngine.Vector3 gaugeNewPos = gaugePos;
		m_gauge_left.transform.position = gaugeNewPos;
		m_gauge_left.active=true;
	}
	public virtual void  SetHpGauge(float par)
	{
		float offset;
		float length=0;
		float x;
		float y;
		m_hp_par=par;
		offset=100 - par;
		if ((length <= 30))		{
			
		}else{
			length=30;
		}
		if ((offset >= 0))		{
			
		}else{
			offset=0;
		}
		if ((offset <= 100))		{
			
		}else{
			offset=100;
		}
		((dtMaskPoly)((UnityEngine.Component)m_gauge_hp.GetComponent(typeof(dtMaskPoly)))).PolyCreate();
		// Same slide over 80 units from m_hp_pos, which is 40 left of the HP center: par 100 lands
		// at center minus 39 and par 0 at center plus 41.
		x=1 + offset / 100 * 80;
		UnityEngine.Vector3 hpPos = m_gauge_hp.transform.position;
		float hpX = m_hp_pos.x + x;
		hpPos.x = hpX;
		UnityEngine.Vector3 hpNewPos = hpPos;
		m_gauge_hp.transform.position = hpNewPos;
		m_gauge_hp.active=true;
	}
	public virtual void  SetArmGauge(float par, System.Boolean left)
	{
		float offset;
		float length;
		float x;
		float y;
		if (left)		{
			m_left_par=par;
		}else{
			m_right_par=par;
		}
		((dtMaskPoly)((UnityEngine.Component)m_right_arm.GetComponent(typeof(dtMaskPoly)))).PolyCreate();
		((dtMaskPoly)((UnityEngine.Component)m_left_arm.GetComponent(typeof(dtMaskPoly)))).PolyCreate();
		// The chosen arm shows only for a value strictly between 0 and 100, and its scale grows
		// with the missing part: par 60 gives x scale 0.4 × 27 = 10.8. A value of 0 or 100 hides
		// that arm.
		offset=100 - par;
		if (((offset > 0) && (offset < 100))) {
			if (left) {
				m_left_arm.active=true;
				length=(offset / 100) * m_arm_length;
				x=length;
				UnityEngine.Vector3 armScale = m_left_arm.transform.localScale;
				float armX = x;
				armScale.x = armX;
				UnityEngine.Vector3 armNewScale = armScale;
				m_left_arm.transform.localScale = armNewScale;
			}else{
				m_right_arm.active=true;
				length=(offset / 100) * m_arm_length;
				y=length;
				UnityEngine.Vector3 armScale = m_right_arm.transform.localScale;
				float armX = y;
				armScale.x = armX;
				UnityEngine.Vector3 armNewScale = armScale;
				m_right_arm.transform.localScale = armNewScale;
			}
		}else{
			if (left) {
				m_left_arm.active=false;
			}else{
				m_right_arm.active=false;
			}
		}
	}
	public virtual void  SetMainGauge(float par)
	{
		float offset;
		float length_rot;
		float length_base;
		float z;
		float x;
		m_main_par=par;
		offset=100 - par;
		// The first 10 points fill the base piece and the remaining 90 turn the rotating piece.
		// par 55 gives length_rot 45 and length_base 10; par 5 gives 0 and 5.
		length_rot=par - 10;
		if ((length_rot <= 90))		{
			
		}else{
			length_rot=90;
		}
		if ((length_rot >= 0))		{
			
		}else{
			length_rot=0;
		}
		length_base=par;
		if ((length_base <= 10))		{
			
		}else{
			length_base=10;
		}
		if ((length_base >= 0))		{
			
		}else{
			length_base=0;
		}
		((dtMaskPoly)((UnityEngine.Component)m_bp_gauge_rot.GetComponent(typeof(dtMaskPoly)))).PolyCreate();
		((dtMaskPoly)((UnityEngine.Component)m_bp_gauge_right.GetComponent(typeof(dtMaskPoly)))).PolyCreate();
		// At par 10 or less the rotating piece is hidden; above that it turns up to -180 degrees,
		// so length_rot 45 sets z to -90.
		if ((length_rot <= 0))		{
			m_bp_gauge_rot.active=false;
		}else{
			m_bp_gauge_rot.active=true;
			z=(length_rot / 90) * - 180;
			UnityEngine.Vector3 rotAngles = m_bp_gauge_rot.transform.eulerAngles;
			float rotZ = z;
			rotAngles.z = rotZ;
			UnityEngine.Vector3 rotNewAngles = rotAngles;
			m_bp_gauge_rot.transform.eulerAngles = rotNewAngles;
		}
		m_bp_gauge_right.active=true;
		// The base piece always stays active and scales from 0 to 18; length_base 5 gives 9.
		x=(length_base / 10) * 18;
		UnityEngine.Vector3 rightScale = m_bp_gauge_right.transform.localScale;
		float rightX = x;
		rightScale.x = rightX;
		UnityEngine.Vector3 rightNewScale = rightScale;
		m_bp_gauge_right.transform.localScale = rightNewScale;
	}
	public virtual void  SetPos(UnityEngine.Vector2 pos)
	{
		// SetGauge reads m_center_pos, so the main mask follows the new position on its next call.
		m_gauge_plane.transform.position=new UnityEngine.Vector3(pos.x,pos.y,5080);
		m_center_pos=new UnityEngine.Vector3(pos.x,pos.y,5030);
	}
	public virtual void  SetHpPos(UnityEngine.Vector2 pos)
	{
		// The HP pieces sit 10 right of and 6 above the given point, and m_hp_pos keeps
		// SetHpGauge's start point 40 units left of that.
		m_hp_gauge_plane.transform.position=new UnityEngine.Vector3(pos.x + 10,pos.y + 6,5080);
		m_hp_center_pos=new UnityEngine.Vector3(pos.x + 10,pos.y + 6,5030);
		m_hp_pos=m_hp_center_pos;
		m_hp_pos.x -= 40;
	}
	public virtual void  SetHudPos(UnityEngine.Vector2 pos)
	{
		m_hud_pos=new UnityEngine.Vector3(pos.x,pos.y,5020);
	}
	protected virtual void  ResetPos()
	{
		UnityEngine.Vector3 pos;
		m_left_pos=m_center_pos;
		m_left_pos.x -= 33;
		m_hp_pos=m_hp_center_pos;
		m_hp_pos.x -= 40;
		m_left_length=66;
		m_gauge_left.transform.position=m_left_pos;
		m_gauge_hp.transform.position=m_hp_pos;
		m_par=0;
		SetGauge(m_par);
		pos=m_left_wep_pos;
		pos.x -= 13.5f;
		pos.y += 0;
		m_left_arm.transform.position=pos;
		pos=m_right_wep_pos;
		pos.x += 12.5f;
		pos.y += 0;
		m_right_arm.transform.position=pos;
		pos=m_b_atk_pos;
		pos.x += 4.5f;
		pos.y += 0;
		pos.z=5030;
		m_bp_gauge_rot.transform.position=pos;
		pos=m_b_atk_pos;
		pos.x += 22;
		pos.y -= 19;
		pos.z=5030;
		m_bp_gauge_right.transform.position=pos;
		// Starting state is 0 for the main, arm and two-part gauges and 100 for HP. This hides
		// both arms and the rotating piece, and slides the main mask fully right.
		m_left_par=0;
		m_right_par=0;
		m_main_par=0;
		m_hp_par=100;
		SetHpGauge(m_hp_par);
		SetArmGauge(m_left_par,true);
		SetArmGauge(m_right_par,false);
		SetMainGauge(m_main_par);
	}
	public virtual void  SetView(System.Boolean flg)
	{
		((UnityEngine.Component)this).gameObject.SetActiveRecursively(flg);
		if (flg)		{
			SetGauge(m_par);
			SetHpGauge(m_hp_par);
			SetArmGauge(m_left_par,true);
			SetArmGauge(m_right_par,false);
			SetMainGauge(m_main_par);
		}
	}
	public virtual void  SetBalanceView(System.Boolean flg)
	{
		m_BalanceFalse.SetActiveRecursively(flg);
		// The HP gauge is replayed whether the balance objects are shown or hidden; the other
		// gauges are replayed only when shown.
		SetHpGauge(m_hp_par);
		if (flg)		{
			SetGauge(m_par);
			SetArmGauge(m_left_par,true);
			SetArmGauge(m_right_par,false);
			SetMainGauge(m_main_par);
		}
	}
	public virtual void  SetAlpha(float alpha)
	{
		m_gauge_plane.renderer.material.color=new UnityEngine.Color(1,1,1,alpha);
		m_hp_gauge_plane.renderer.material.color=new UnityEngine.Color(1,1,1,alpha);
	}
	public virtual void  Main()
	{
	}
	public UnityEngine.GameObject m_gauge_left;
	public UnityEngine.GameObject m_gauge_hp;
	public UnityEngine.GameObject m_gauge_plane;
	public UnityEngine.GameObject m_hp_gauge_plane;
	public UnityEngine.Vector2 m_scale;
	// -----上記はすべてスクリプトからいじらない-----
	// ==============================================
	// -----下記がスクリプトからいじる値-----
	public UnityEngine.GameObject m_left_arm;
	public UnityEngine.GameObject m_right_arm;
	public UnityEngine.GameObject m_bp_gauge_rot;
	public UnityEngine.GameObject m_bp_gauge_right;
	public UnityEngine.GameObject m_BalanceFalse;
	float m_par;
	UnityEngine.Vector3 m_center_pos;
	UnityEngine.Vector3 m_left_wep_pos;
	UnityEngine.Vector3 m_right_wep_pos;
	UnityEngine.Vector3 m_hp_center_pos;
	UnityEngine.Vector3 m_b_atk_pos;
	UnityEngine.Vector3 m_hud_pos;
	UnityEngine.Vector3 m_left_pos;
	UnityEngine.Vector3 m_hp_pos;
	float m_left_par;
	float m_right_par;
	float m_main_par;
	float m_hp_par;
	float m_arm_length;
	float m_main_length;
	float m_left_length;
}
