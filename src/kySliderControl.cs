/*
 * Drags a knob sprite along one axis while Fire1 is held after a press on it. A press on
 * m_SprObj[1] stores the mouse point minus the current offset, so the drag resumes from where the
 * knob sits. While the drag lasts, the offset is rebuilt each frame and clamped, and it is written
 * to m_SprObj[0] on every enabled frame. isUpdate reports whether a drag step ran in the current
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class kySliderControl : MonoBehaviour {

	public kyPackSprObj[] m_SprObj;
	public bool m_bHit = false;
	public Vector2 m_MouseStartPos = new Vector2();
	public Vector2 m_Pos = new Vector2();
	public kySliderType m_SliderType;
	public bool m_Enable;
	public bool m_Update;
	
	public virtual void Start () {
		m_Enable = true;
		m_Pos.x = 0;
		m_Pos.y = 0;
		m_Update = false;
		
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(!m_Enable) return;
		
		m_Update = false;
		if (Input.GetButtonDown("Fire1"))
		{
			if(m_SprObj[1].isHit(Input.mousePosition))
			{
				m_MouseStartPos.x = Input.mousePosition.x;
				m_MouseStartPos.y = Input.mousePosition.y;
				m_MouseStartPos.x -= m_Pos.x;
				// Y is added, not subtracted, because m_Pos.y is stored negated relative to mouse
				// y.
				m_MouseStartPos.y += m_Pos.y;
				m_bHit = true;
			}
		}
		if (Input.GetButtonUp("Fire1"))
			m_bHit = false;
		
		if (Input.GetButton("Fire1"))
		{
			if(m_bHit)
			{
				if(m_SliderType == kySliderType.Horizon)
				{
					m_Pos.x = Input.mousePosition.x - m_MouseStartPos.x;
					m_Pos.y = 0;
					// The horizontal range is -120..120.
					if(m_Pos.x > 120)
						m_Pos.x = 120;
					if(m_Pos.x < -120)
						m_Pos.x = -120;
				}
				else
				{
					m_Pos.x = 0;
					m_Pos.y =  Input.mousePosition.y - m_MouseStartPos.y;
					// Mouse y grows upward, so dragging down gives a positive m_Pos.y, clamped to
					// 0..120.
					m_Pos.y = -m_Pos.y;
					if(m_Pos.y > 120)
						m_Pos.y = 120;
					if(m_Pos.y < 0)
						m_Pos.y = 0;
				}
				
				m_Update = true;
			}
		}
		
		// This runs on every enabled frame, even when no drag is in progress.
		m_SprObj[0].setPosition(m_Pos);
	}
	public virtual void  setEnable ( bool flag  ){
		m_Enable = flag;
		
		int i;
		if(!flag)
		{
			// Disabling pushes every sprite to z 500 and enabling returns them to 0; m_Enable
			// separately stops input handling.
			for(i = 0; i < m_SprObj.Length; i ++)
			{
				m_SprObj[i].setZPosition(500);
			}
		}
		else
		{
			for(i = 0; i < m_SprObj.Length; i ++)
			{
				m_SprObj[i].setZPosition(0);
			}
		}
	}
	
	public virtual bool isUpdate(){
		// Slider Update Check.
		return m_Update;
	}
}
