/*
 * Turns a held touch into a joystick vector. Init takes the pad centre and radius from the
 * graphic's GUITexture, or from its own, and sets a dead-zone radius. Each Run lets the base
 * button follow the touch, then maps the finger offset to a vector of length 0 to 1. On release it
 * returns zero and recentres the down point. It also moves an inner HUD sprite toward the finger,
 * limited to m_maxPosRelRad radii.
 */
using System;
using UnityEngine;

[Serializable]
public class BelvevexPad : BelvevexGUIButton
{
    protected Vector2 m_vecCenter;
    protected Vector2 m_padVec;
    protected float m_padRadius;
    protected float m_respMinRad;
	public float m_minRespRelRad;
	public float m_maxPosRelRad; //larger makes inner sprite resposive around outside of pad
	
	public kyHudSprite m_kyOuterSprite;
	public kyHudSprite m_kyInnerSprite;
	
	public float m_trackSensitivity;
	
	public BelvevexPad()
	{
		m_trackSensitivity = 1.0f;
	}

	public override void Awake()
    {
        //nothing yet
    }

    public override void Init()
    {
		base.Init();
		
        m_padVec = new Vector2(0, 0);

        if (m_graphic) {
			//update center vec:
			m_vecCenter.x = m_graphic.guiTexture.pixelInset.x + m_graphic.guiTexture.pixelInset.width / 2;
			m_vecCenter.y = m_graphic.guiTexture.pixelInset.y + m_graphic.guiTexture.pixelInset.height / 2;
			
			m_padRadius = m_graphic.guiTexture.pixelInset.width / 2;
        }
        else {
			//update center vec:
			m_vecCenter.x = guiTexture.pixelInset.x + guiTexture.pixelInset.width / 2;
			m_vecCenter.y = guiTexture.pixelInset.y + guiTexture.pixelInset.height / 2;
			
			m_padRadius = guiTexture.pixelInset.width / 2;
        }

		// Dead zone: offsets shorter than this give a zero vector.
		m_respMinRad = m_minRespRelRad * m_padRadius;

		Vector2 kypos;
		kypos = default(Vector2);

		kypos = BelvevexGraphic2D.ConvertScreenCoordToKy(m_vecCenter);

		if (m_kyInnerSprite != kyHudSprite.Num && m_kyInnerSprite != m_kyOuterSprite)
			BelvevexGame.GetHUD().setSpritePosition(m_kyInnerSprite, kypos);
    }

	public override void Run()
	{
		base.Run ();
		
		if (m_bDown)
			CalcPadVec(m_vecDown);
		else {
			m_padVec = new Vector2(0, 0);
			// Resetting the down point to the centre pulls the inner sprite back to the middle.
			m_vecDown = m_vecCenter;
		}
		
		//adjust ky inner circle pos:
		if (m_kyInnerSprite != kyHudSprite.Num && m_kyInnerSprite != m_kyOuterSprite) {
			Vector2 vecdiff = m_vecDown - m_vecCenter;
			// Example: radius 100 and m_maxPosRelRad 0.8 keep the inner sprite within 80 pixels of
			// the centre.
			float mag = Mathf.Clamp(vecdiff.magnitude, 0, m_maxPosRelRad * m_padRadius);
			Vector2 convpos = m_vecCenter + vecdiff.normalized * mag;
			convpos = BelvevexGraphic2D.ConvertScreenCoordToKy(convpos);
			BelvevexGame.GetHUD().setSpritePosition(m_kyInnerSprite, convpos);
		}
	}

	public virtual Vector2 GetPadVec()
	{
		return m_padVec;
	}

	public virtual Vector2 GetPadRelDownPos()
	{
		Vector2 vec;
		vec = default(Vector2);
		
		// Down point relative to m_vecPosition, in units of the control's width and height.
		vec = m_vecDown - m_vecPosition;
		
		vec.x = vec.x / m_vecSize.x;
		vec.y = vec.y / m_vecSize.y;
		
		return vec;
	}

	public virtual Vector2 GetRelTrackVec()
	{
		Vector2 vec;
		vec = default(Vector2);
		
		Vector2 vecdiff = m_vecDown - m_vecStartDown;
		vecdiff *= m_trackSensitivity;
		
		// Each call consumes the movement since the previous call, so calling it twice in a frame
		// returns zero the second time.
		m_vecStartDown = m_vecDown;
		
		vec.x = vecdiff.x / m_vecSize.x;
		vec.y = vecdiff.y / m_vecSize.y;
		
		return vec;
	}

    protected virtual void CalcPadVec(Vector2 vec)
    {
        Vector2 vecdiff = vec - m_vecCenter;
        float fMag = Mathf.Clamp(vecdiff.magnitude, m_respMinRad, m_padRadius);
        Vector2 vecNorm = vecdiff.normalized;
        
        // Example: radius 100 and dead zone 20. A finger 60 pixels out gives (60-20)/80 = 0.5, 10
        // pixels gives 0, and 150 pixels is clamped to 1.
        m_padVec = vecNorm * ((fMag - m_respMinRad) / (m_padRadius - m_respMinRad));

    }
	
	public override void Main ()
	{
	}
}
