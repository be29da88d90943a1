/*
 * Draws a crosshair that chases a target point and locks on when it arrives. TrackScreenPos,
 * TrackCenterPos and TrackObj set m_vecTarget. Each Update runs Run, which draws the target box
 * there and moves the crosshair toward it at m_trackSpd pixels per second. When the crosshair
 * reaches the target while an object is tracked, SetLocked turns the box and diamond red, hides
 * the crosshair and shows "Locked". From then on the crosshair snaps to the target every frame.
 * Targets must lie inside a centred track box and in front of m_Camera. Any change of object, or
 * any loss of it, unlocks again.
 */
using System;
using UnityEngine;

[Serializable]
public class BelvevexHUD : MonoBehaviour
{
    #region public variables

    public GameObject m_Crosshair;
    public GameObject m_TargetBox;
    public GameObject m_LockDiamond;
    public GameObject m_LockedText;
    public GameObject m_Arrow;

    public GameObject m_LifeGauge;
    public Camera m_Camera;
    public Vector2 m_TrackBoxSize;
    public float m_trackSpd;
    public bool m_bLocking;

    #endregion

    #region protected variables

    protected float m_crossWidth;
    protected float m_crossHeight;
    protected float m_tBoxWidth;
    protected float m_tBoxHeight;

    protected Vector2 m_TrackBoxMin;
    protected Vector2 m_TrackBoxMax;

    protected bool m_bVisible;

    protected GameObject m_trackObj;
    protected Vector2 m_vecTarget;      //cross is relative to this vector
    protected Vector2 m_vecCross;
    protected bool m_bTracking;         //main track state
    protected bool m_bLocked;

    #endregion

    /// <summary>
    /// Construction-time defaults; serialized inspector values replace them.
    /// </summary>
    public BelvevexHUD()
    {
        m_TrackBoxSize = new Vector2(0.75f, 0.75f);
        m_trackSpd = 150f;
        m_bLocking = true;
        m_bVisible = true;
    }

    #region MonoBehaviour
    public virtual void Awake()
    {
        Init();
    }

    public virtual void Init()
    {
        // Crosshair and box sizes are read once here; Run and TrackObj keep reusing them.
        m_crossWidth = m_Crosshair.guiTexture.pixelInset.width;
        m_crossHeight = m_Crosshair.guiTexture.pixelInset.height;

        m_tBoxWidth = m_TargetBox.guiTexture.pixelInset.width;
        m_tBoxHeight = m_TargetBox.guiTexture.pixelInset.height;

        // Example: m_TrackBoxSize.x 0.75 on a 1024 pixel screen gives x from 128 to 896, the
        // middle 75 percent.
        m_TrackBoxMin.x = (1f - m_TrackBoxSize.x) * Screen.width / 2f;
        m_TrackBoxMin.y = (1f - m_TrackBoxSize.y) * Screen.height / 2f;

        m_TrackBoxMax.x = (1f + m_TrackBoxSize.x) * Screen.width / 2f;
        m_TrackBoxMax.y = (1f + m_TrackBoxSize.y) * Screen.height / 2f;

        // Integer division, so on odd sizes the centre rounds down.
        m_vecTarget.x = Screen.width / 2;
        m_vecTarget.y = Screen.height / 2;
        m_vecCross.x = Screen.width / 2;
        m_vecCross.y = Screen.height / 2;

        float fPixelX = m_vecCross.x - m_crossWidth / 2;
        float fPixelY = m_vecCross.y - m_crossHeight / 2;
        m_Crosshair.guiTexture.pixelInset = new Rect(fPixelX, fPixelY, m_crossWidth, m_crossHeight);

        //not visible yet
        Color boxColor = m_TargetBox.guiTexture.color;
        boxColor.a = 0.0f;
        m_TargetBox.guiTexture.color = boxColor;
        Color diamondColor = m_LockDiamond.guiTexture.color;
        diamondColor.a = 0.0f;
        m_LockDiamond.guiTexture.color = diamondColor;
    }

    public virtual void OnGUI() { }

	public virtual void Update ()
	{
		Run ();
	}
	#endregion

    public virtual void Run()
    {
        // The target box is moved to the target every frame, even while it is invisible.
        float fPixelX = m_vecTarget.x - m_tBoxWidth / 2;
        float fPixelY = m_vecTarget.y - m_tBoxHeight / 2;

        m_TargetBox.guiTexture.pixelInset = new Rect(fPixelX, fPixelY, m_tBoxWidth, m_tBoxHeight);

        if (m_bLocked) {
            // The diamond uses the box width for both sides, so it is square.
            m_LockDiamond.guiTexture.pixelInset = new Rect(fPixelX, fPixelY, m_tBoxWidth, m_tBoxWidth);

            //directly sync
            m_vecCross = m_vecTarget;

            fPixelX = m_vecTarget.x - m_crossWidth / 2f;
            fPixelY = m_vecTarget.y - m_crossHeight / 2f;
            m_Crosshair.guiTexture.pixelInset = new Rect(fPixelX, fPixelY, m_crossWidth, m_crossHeight);
        } else {
            // Example: m_trackSpd 150 and deltaTime 0.02 give a 3 pixel step; once the target is 3
            // pixels away or closer, the crosshair snaps onto it.
            Vector2 drand = m_vecTarget - m_vecCross;
            if (drand.magnitude <= m_trackSpd * Time.deltaTime) {
                m_vecCross = m_vecTarget;

                // Arrival only locks when an object is tracked, not when the target was set by
                // screen position.
                if (m_bTracking)
                    SetLocked(true);
            }
            else
                m_vecCross += drand.normalized * m_trackSpd * Time.deltaTime;

            fPixelX = m_vecCross.x - (float)m_crossWidth / 2f;
            fPixelY = m_vecCross.y - (float)m_crossHeight / 2f;
            m_Crosshair.guiTexture.pixelInset = new Rect(fPixelX, fPixelY, (float)m_crossWidth, (float)m_crossHeight);
        }
    }

    public virtual void TrackScreenPos(Vector2 vec)
    {
        // Clamping keeps the target inside the track box, so the crosshair never chases it out of
        // the centre region.
        m_vecTarget.x = Mathf.Clamp (vec.x, m_TrackBoxMin.x, m_TrackBoxMax.x);
        m_vecTarget.y = Mathf.Clamp (vec.y, m_TrackBoxMin.y, m_TrackBoxMax.y);
    }

    public virtual void TrackCenterPos()
    {
        m_vecTarget.x = Screen.width / 2;
        m_vecTarget.y = Screen.height / 2;
    }

    public virtual bool TrackObj(GameObject target)
    {
        // A positive z means the point is in front of the camera; behind it, x and y would be
        // mirrored.
        Vector3 trackvec = m_Camera.WorldToScreenPoint(target.transform.position);
        
        //within the box?
        if (trackvec.x > m_TrackBoxMin.x && trackvec.x < m_TrackBoxMax.x
         && trackvec.y > m_TrackBoxMin.y && trackvec.y < m_TrackBoxMax.y
         && trackvec.z > 0) 
        {
            //move it to the target!
            m_vecTarget = trackvec;
            m_bTracking = true;

            float col = 0.313f;
            Color boxColor = m_TargetBox.guiTexture.color;
            boxColor.a = col;
            m_TargetBox.guiTexture.color = boxColor;

            float fPixelX = m_vecTarget.x - (float)m_tBoxWidth / 2f;
            float fPixelY = m_vecTarget.y - (float)m_tBoxHeight / 2f;
            m_TargetBox.guiTexture.pixelInset = new Rect(fPixelX, fPixelY, m_tBoxWidth, m_tBoxHeight);

            // Changing to a different object drops the lock, so the crosshair has to reach the new
            // target again.
            if (target != m_trackObj)
                SetLocked(false);

            m_trackObj = target;
        }
        else {
            // The object is outside the box or behind the camera: stop tracking and fall back to
            // the screen centre.
            m_bTracking = false;
            SetLocked(false);

            m_vecTarget.x = Screen.width / 2;
            m_vecTarget.y = Screen.height / 2;
            // The alpha is cleared after SetLocked(false), because SetLocked had just set the box
            // to opaque green.
            Color boxColor = m_TargetBox.guiTexture.color;
            boxColor.a = 0.0f;
            m_TargetBox.guiTexture.color = boxColor;
        }

        return m_bTracking;
    }

    public virtual void ClearTracking()
    {
        m_bTracking = false;
        SetLocked(false);

        m_vecTarget.x = Screen.width / 2;
        m_vecTarget.y = Screen.height / 2;
        // Same order as in TrackObj: the box is hidden only after SetLocked has recoloured it.
        Color boxColor = m_TargetBox.guiTexture.color;
        boxColor.a = 0.0f;
        m_TargetBox.guiTexture.color = boxColor;
    }

    /// <summary>
    /// Same box and z test as TrackObj, but with no change to tracking state.
    /// </summary>
    public virtual bool InTrackBox(Vector3 vec)
    {
        Vector3 vec2 = m_Camera.WorldToScreenPoint(vec);

        if (vec2.x > m_TrackBoxMin.x && vec2.x < m_TrackBoxMax.x
         && vec2.y > m_TrackBoxMin.y && vec2.y < m_TrackBoxMax.y
         && vec2.z > 0)
            return true;

        return false;
    }

    public virtual void SetVisible(bool visible)
    {
        m_bVisible = visible;
    }

    public virtual Camera GetCamera()
    {
        return m_Camera;
    }

    public virtual void SetCamera(Camera cam)
    {
        m_Camera = cam;
    }

    public virtual void ShowArrow(System.Object vec)
    {
    }

    public virtual bool GetLocked()
    {
        return m_bLocked;
    }

    public virtual void SetLocked(bool locked)
    {
        // The lock flag is stored even when m_bLocking is off. In that case the visuals stay
        // green, but Run still snaps the crosshair to the target.
        m_bLocked = locked;

        if (locked && m_bLocking) {
            // Color.red has full alpha, so the box is fully opaque; only the diamond's alpha is
            // then lowered to 0.313.
            m_TargetBox.guiTexture.color = Color.red;
            m_LockDiamond.guiTexture.color = Color.red;
            float lockedColor = 0.313f;
            Color diamondColor = m_LockDiamond.guiTexture.color;
            diamondColor.a = lockedColor;
            m_LockDiamond.guiTexture.color = diamondColor;
            float tragetColor = 0.0f;
            Color crossColor = m_Crosshair.guiTexture.color;
            crossColor.a = tragetColor;
            m_Crosshair.guiTexture.color = crossColor;

            // m_bLocked is already true, so this Run takes the locked branch and cannot call
            // SetLocked again.
            Run(); //force one run to sync the boxes

            m_LockedText.guiText.text = "Locked";
        } else {
            // Unlocked look: green, diamond hidden, crosshair partly visible.
            m_TargetBox.guiTexture.color = Color.green;
            m_LockDiamond.guiTexture.color = Color.green;
            Color diamondColor = m_LockDiamond.guiTexture.color;
            diamondColor.a = 0.0f;
            m_LockDiamond.guiTexture.color = diamondColor;
            float crosshairColor = 0.313f;
            Color crossColor = m_Crosshair.guiTexture.color;
            crossColor.a = crosshairColor;
            m_Crosshair.guiTexture.color = crossColor;

            m_LockedText.guiText.text = String.Empty;
        }
    }

    /// <summary>
    /// The 2D crosshair point is widened with z = 0.
    /// </summary>
    public virtual Vector3 GetCrossVec()
    {
        return m_vecCross;
    }

    #region player HP-BP

	public virtual void SetHPBPVal(float hp, float bp)
	{
	}

    #endregion

    #region player arm automatic reloading func

    public virtual void SetReload(eArm arm, bool val) {
    }
    #endregion
	
	public virtual void Main ()
	{
	}
}
