/*
 * Sizes and places a GUITexture from inspector settings in screen pixels. Init takes the width as
 * a fraction of the screen width, and the height from the width-to-height ratio or from a fraction
 * of the screen height. The position is a screen fraction plus an absolute pixel offset, and the
 * anchor offset makes that point a corner, edge middle or centre of the texture. UpdateGraphic
 * writes position plus anchor offset into the texture each frame, and can first follow a HUD
 * sprite. The static helpers convert between pixel coordinates and a centred ky system that spans
 * 284 units of screen height.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent (typeof (GUITexture))]
public class BelvevexGraphic2D : BelvevexGUIObject
{
    [Serializable]
    public enum eAnchor
    {
        bottom_left,
        bottom_right,
        bottom_center,
        top_left,
        top_right,
        top_center,
        middle_left,
        middle_right,
        middle_center,

        num
    };

    /// <summary>
    /// Defaults for new components: square aspect, height locked to width, and relative
    /// positioning.
    /// </summary>
    public BelvevexGraphic2D()
    {
		m_widthHeightRatio = 1.0f;
		m_lockScaleToWidth = true;
		m_useRelativeCoords = true;
    }
    #region public variables

    //size
    public Vector2 m_vecRelativeDimensions;
    public float m_widthHeightRatio;
    public bool m_lockScaleToWidth;

    //pos
    public bool m_useRelativeCoords;
    public Vector2 m_vecScreenRelPos;       //pos in screen size relative to center
    public Vector2 m_vecAbsolutePos;        //manual pos
    public eAnchor m_anchor;

    //sprite

    public bool m_bOverrideWithKySprite;
    public kyHudSprite m_kySprite;    //transform from this sprite

    #endregion

    protected Vector2 m_vecPosition;
    protected Vector2 m_vecSize;
    protected Vector2 m_vecAnchorOfs;
    protected Vector2 m_vecAreaMin;
    protected Vector2 m_vecAreaMax;

    #region GUIObject functions

    /// <summary>
    /// Left empty, so the base Awake is not run from here and no sizing happens until Init is
    /// called.
    /// </summary>
    public override void Awake()
    {
    }

    public override void Init() {
		base.Init();

        // Example: 1024 pixel screen and m_vecRelativeDimensions.x 0.1 give 102.4 pixels; with the
        // ratio 1.0 the height is 102.4 too.
        float fPixelWidth = (float)((Screen.width) * (m_vecRelativeDimensions.x));
        Rect inset = guiTexture.pixelInset;
        inset.width = fPixelWidth;
        guiTexture.pixelInset = inset;

        if (m_lockScaleToWidth)
        {
            float fPixelHeight = (float)((guiTexture.pixelInset.width) / (m_widthHeightRatio));
            inset = guiTexture.pixelInset;
            inset.height = fPixelHeight;
            guiTexture.pixelInset = inset;
        }
        else
        {
            float fPixelHeight = (float)((Screen.height) * (m_vecRelativeDimensions.y));
            inset = guiTexture.pixelInset;
            inset.height = fPixelHeight;
            guiTexture.pixelInset = inset;
        }

        //strange, but this is necessary for correct UpdateGraphic() afterwards:
        m_vecSize.x = guiTexture.pixelInset.width;
        m_vecSize.y = guiTexture.pixelInset.height;

        m_vecPosition = new Vector2(0, 0);

		// Example: m_vecScreenRelPos (0.5,0.5) on 1024x768 gives (512,384) before m_vecAbsolutePos
		// is added.
		if (m_useRelativeCoords) {
			m_vecPosition.x = (float)((Screen.width) * (m_vecScreenRelPos.x));
			
			m_vecPosition.y = (float)((Screen.height) * (m_vecScreenRelPos.y));
        }

        m_vecPosition.x = m_vecPosition.x + (m_vecAbsolutePos.x);
        m_vecPosition.y = m_vecPosition.y + (m_vecAbsolutePos.y);

        // Top anchors shift down by the full height and middle ones by half; right anchors shift
        // left by the full width and centre ones by half. Left and bottom anchors need no shift.
        if (m_anchor == eAnchor.top_left || m_anchor == eAnchor.top_right || m_anchor == eAnchor.top_center)
            m_vecAnchorOfs.y = -m_vecSize.y;
        if (m_anchor == eAnchor.middle_left || m_anchor == eAnchor.middle_right || m_anchor == eAnchor.middle_center)
            m_vecAnchorOfs.y = -m_vecSize.y / 2;
        if (m_anchor == eAnchor.top_right || m_anchor == eAnchor.middle_right || m_anchor == eAnchor.bottom_right)
            m_vecAnchorOfs.x = -m_vecSize.x;
        if (m_anchor == eAnchor.top_center || m_anchor == eAnchor.middle_center || m_anchor == eAnchor.bottom_center)
            m_vecAnchorOfs.x = -m_vecSize.x / 2;

        UpdateGraphic();

        // Computed after UpdateGraphic, so the area follows a position already replaced from the
        // followed sprite.
        m_vecAreaMin = m_vecPosition + m_vecAnchorOfs;
        m_vecAreaMax = m_vecAreaMin + m_vecSize;
    }

    public override bool HitTest(Vector2 vec)
    {
        return (guiTexture.HitTest((vec), m_camera));
    }

    public virtual Vector2 GetPosition()
    {
        return m_vecPosition;
    }

	public virtual Vector2 GetSize()
	{
		return m_vecSize;
	}

	public virtual void Update ()
	{
		UpdateGraphic ();
	}

    public virtual void UpdateGraphic()
    {
        // When following a sprite, the ky position replaces m_vecPosition and m_vecAbsolutePos is
        // applied as a pixel offset from it.
        if (m_bOverrideWithKySprite) {
            Vector2 pos = BelvevexGame.GetHUD().getSpritePosition(m_kySprite);
            m_vecPosition = ConvertKyCoordToScreen(pos);
            m_vecPosition += m_vecAbsolutePos;
        }

        float fPixelX = (float)((m_vecPosition.x) + (m_vecAnchorOfs.x));
        Rect inset = guiTexture.pixelInset;
        inset.x = fPixelX;
        guiTexture.pixelInset = inset;
        float fPixelY = (float)((m_vecPosition.y) + (m_vecAnchorOfs.y));
        inset = guiTexture.pixelInset;
        inset.y = fPixelY;
        guiTexture.pixelInset = inset;
    }

    #endregion

	/// <summary>
	/// 中点を原点とした座標(ky準拠座標系)から(ｄｐｉ単位)スクリーン座標系に変換する
	/// </summary>
	public static Vector2 ConvertKyCoordToScreen(Vector2 pos) {
		// Example on a 568 pixel high screen: the scale is 2, so ky (0,142) becomes
		// (Screen.width/2, 284 - 284) = (Screen.width/2, 0), the bottom edge. Ky y grows downward,
		// while screen y grows upward.
		pos *= (float)Screen.height / 284f;
		pos.x += (Screen.width / 2f);
		pos.y = -pos.y + (Screen.height / 2f);
		return pos;
	}

	/// <summary>
	/// Half the screen height in ky units: 284 units span the whole height.
	/// </summary>
	public static float gGetBasisPoint() {
		return 284f / 2f;
	}

	/// <summary>
	/// (ｄｐｉ単位)スクリーン座標系から中点を原点とした座標(ky準拠座標系)に変換する
	/// </summary>
	public static Vector2 ConvertScreenCoordToKy(Vector2 pos) {
		// Inverse of ConvertKyCoordToScreen: the screen bottom centre maps to (0,
		// gGetBasisPoint()) on any screen height.
		pos.x -= (Screen.width / 2f);
		pos.y = -pos.y + (Screen.height / 2f);
		//縦基準をスケールを定数になるように当てはめる
		pos = (pos * 284f) / (float)Screen.height;
		return pos;
	}

	public override void Main ()
	{
	}
}
