/*
 * Moves an on-screen pointer with a touch and mirrors it onto two HUD sprites. When no finger
 * holds it, Run captures the first pressed touch within m_centerRelRad of the pointer that no
 * other control has locked, and switches to the fire state. If none is found, Run can instead take
 * over the finger currently held by m_shareDownWith. While held, the pointer glides toward the
 * finger plus m_dragOffset at no more than m_movSpd pixels per second. On release or loss of the
 * finger it clears its down flags, reports tap or double tap from the timestamps, and returns to
 * neutral. Init must run first, because the speed, radius and bounds come from the screen and
 * pointer size.
 */
using System;
using UnityEngine;

[Serializable]
public class BelvevexGUIPointer : BelvevexGUIButton
{
	public Texture m_textureNeutral;
	public Texture m_textureMove;
	public Texture m_textureFiring;

	[Serializable]
	public enum ePointerState  {
		neutral,
		fire,
		
		num
	};

	/// <summary>
	/// Capture radius as a fraction of half the pointer width; m_screenWidthRelMovSpeed below is
	/// the movement speed as a fraction of the screen width per second.
	/// </summary>
	public float m_vecCenterRelRad;
	public float m_screenWidthRelMovSpeed;
	
	protected ePointerState m_ptrState;

	protected float m_movSpd;
	protected float m_centerRelRad;
	protected Vector2 m_maxPos;
	protected Vector2 m_minPos;
	protected Vector3 m_vecNeutralPos;

	/// <summary>
	/// m_bDownOnCenter marks a down captured near the pointer and m_bDownOnOutside marks one taken
	/// from m_shareDownWith; both are cleared when the finger stops.
	/// </summary>
	protected bool m_bDownOnCenter;
	protected bool m_bDownOnOutside;
	
	protected float m_minDist;

	public override void Init()
	{
		base.Init();
		
		// Example: m_vecCenterRelRad 0.5 with a 100 pixel wide pointer gives 25, so only touches
		// within 25 pixels of m_vecPosition can capture it.
		m_centerRelRad = m_vecCenterRelRad * m_vecSize.x / 2;
		
		// Example: 0.5 on a 1024 pixel wide screen gives 512 pixels per second.
		m_movSpd = m_screenWidthRelMovSpeed * Screen.width;
		// Length of the drag offset used when the down is borrowed from m_shareDownWith without a
		// fixed offset.
		m_minDist = m_vecSize.x;
		
		m_vecNeutralPos.x = Screen.width * 0.5f;
		m_vecNeutralPos.y = Screen.height * 0.5f;
		
		// Bounds applied only by MoveBySpeed and MoveByVec.
		m_maxPos.x = Screen.width;
		m_maxPos.y = Screen.height;
		m_minPos = new Vector2(0, 0);
		
		if (m_bFixedDragOffset) {
			m_dragOffset.x = m_vecFixedRelDragOffset.x * m_vecSize.x;
			m_dragOffset.y = m_vecFixedRelDragOffset.y * m_vecSize.y;
		}
	}

	public override void Run()
	{
		if (!BeginRun())
			return;

		// These flags hold for a single Run, so a click, tap or release is reported in just one
		// frame.
		m_bClicked = false;
		m_bDblTap = false;
		m_bTap = false;
		m_bUp = false;
		
		Vector2 vecScreenPos = new Vector2();
		
		if (m_bDown) {
			bool bStopped = false;
			bool bFound = false;
			
			// Only the touch whose finger id was captured at down time is followed.
			foreach (BelvevexInput.BelvevexTouch t in BelvevexInput.GetTouches()) {
				if (t.fingerId == m_fingerId) {
					bFound = true;
					
					if (t.phase == eTouchPhase.UP) {
						bStopped = true;
						
						// A click needs the release to be inside the area only when m_clickInArea
						// is set.
						if (!m_clickInArea) {
							m_bClicked = true;
							vecScreenPos = t.position;
						}
						else {
							vecScreenPos = t.position;
							if (HitTest(vecScreenPos))
								m_bClicked = true;
						}
					}
					else {
						// Unless m_keepDownOutsideArea is set, sliding off the hit area ends the
						// hold as if the finger had lifted.
						if (!m_keepDownOutsideArea) {
							vecScreenPos = t.position;
							if (!HitTest(vecScreenPos))
								bStopped = true;
						}
						else
							vecScreenPos = t.position;
					}
					
					break;
				}
			}
			
			//no touch in list anymore
			if (!bFound)
				bStopped = true;

			// A hold also ends when the captured finger is no longer in the touch list.
			if (bStopped) {
				m_bDown = false;
				m_bDblTapDown = false;
				m_bDownOnCenter = false;
				m_bDownOnOutside = false;
				
				if (m_lockTouch)
					m_GUIManager.SetTouchLock(m_fingerId, false);
				
				m_bUp = true;
				
				// Example: with m_tapMaxTime 0.3, a hold of 0.2 seconds is a tap. If the previous
				// tap was within m_dblTapMaxTime, it is also a double tap.
				if (Time.time - m_lastDownTime <= m_tapMaxTime) {
					m_bTap = true;
					
					if (Time.time - m_lastTapTime <= m_dblTapMaxTime)
						m_bDblTap = true;
					
					// Only taps refresh this time, so a long hold does not start a double tap
					// window.
					m_lastTapTime = Time.time;
				}
				
				SetState(ePointerState.neutral);
			}
			else {
				m_vecDown = vecScreenPos;

				if (m_movable) {
					// Vector from the pointer to the point it should reach, which is the finger
					// shifted by m_dragOffset.
					Vector2 dragvec = m_vecDown + m_dragOffset - m_vecPosition;

					Vector2 drag1frame = dragvec.normalized * m_movSpd * Time.deltaTime;
						
					// Example: m_movSpd 512 and deltaTime 0.02 give a 10.24 pixel step. A
					// remaining distance of 6 snaps exactly to the goal, and one of 40 moves just
					// 10.24.
					if (dragvec.magnitude < drag1frame.magnitude)
					       m_vecPosition = m_vecPosition + dragvec; 
					else
						m_vecPosition = m_vecPosition + dragvec.normalized * m_movSpd * Time.deltaTime;
					       
					UpdateGraphic();
				}
			}
		}
		else {
			bool bFound = false;
			
			foreach (BelvevexInput.BelvevexTouch t in BelvevexInput.GetTouches()) {
				// A touch qualifies when it is pressed this frame, or, with m_downOnAreaOnly off,
				// in any active phase; the loop stops at the first one accepted.
				if (t.phase != eTouchPhase.NONE) {
					if (t.phase == eTouchPhase.DOWN || !m_downOnAreaOnly) {
						vecScreenPos = t.position;
					
						Vector2 minvector = vecScreenPos - m_vecPosition;
					
						// Too far from the pointer's position.
						if (minvector.magnitude > m_centerRelRad) {
							continue;
						}
						// Already locked by another control.
						if (m_GUIManager.IsTouchLocked(t.fingerId)) {
							continue;
						}
					
						bFound = true;
						m_bDown = true;
						m_vecDown = vecScreenPos;
						m_vecStartDown = vecScreenPos;
						m_fingerId = t.fingerId;
						
						if (m_lockTouch)
							m_GUIManager.SetTouchLock(m_fingerId, true);
					
						// A down soon after the last tap already counts as a double tap and marks
						// m_bDblTapDown.
						if (Time.time - m_lastTapTime <= m_dblTapMaxTime) {
							m_bDblTap = true;
							m_bDblTapDown = true;
						}
					
						m_lastDownTime = Time.time;
					
						// Keeping the offset from the finger to the pointer stops the pointer
						// jumping under the finger when the drag starts.
						m_dragOffset = m_vecPosition - m_vecDown;
					
						m_bDownOnCenter = true;
						SetState(ePointerState.fire);
						break;
					}
				}
			}

			// With no touch of its own, the pointer runs the partner control and adopts its finger
			// and down position while that control is held; this path does not switch to the fire
			// state.
			if (!bFound && m_shareDownWith) {
				m_shareDownWith.Run();
				
				if (m_shareDownWith.GetDown()) {
					m_bDown = true;
					m_fingerId = m_shareDownWith.GetFingerId();
					
					if (Time.time - m_lastTapTime <= m_dblTapMaxTime) {
						m_bDblTap = true;
						m_bDblTapDown = true;
					}
					
					m_lastDownTime = Time.time;
					
					m_vecDown = m_shareDownWith.GetDownPosition();
					
					if (m_bFixedDragOffset) {
						m_dragOffset.x = m_vecFixedRelDragOffset.x * m_vecSize.x;
						m_dragOffset.y = m_vecFixedRelDragOffset.y * m_vecSize.y;
					}
					else {
						m_dragOffset = m_vecPosition - m_vecDown;
						// Example: pointer at (300,200), finger at (100,200) and width 64 give an
						// offset of (64,0), so the pointer heads 64 pixels right of the finger. If
						// the finger sits exactly on the pointer, the normalized vector is zero
						// and so is the offset.
						m_dragOffset = m_dragOffset.normalized * m_minDist;
					}
					
					m_bDownOnOutside = true;
				}
			}
		}
	}

	public virtual bool GetDownOnCenter()
	{
		return m_bDownOnCenter;
	}
	
	/// <summary>
	/// vec is a direction scaled by m_movSpd per second; the result is kept inside the screen.
	/// </summary>
	public virtual void MoveBySpeed(Vector2 vec)
	{
		m_vecPosition = m_vecPosition + vec * m_movSpd * Time.deltaTime;
		
		m_vecPosition.x = Mathf.Clamp (m_vecPosition.x, m_minPos.x, m_maxPos.x);
		m_vecPosition.y = Mathf.Clamp (m_vecPosition.y, m_minPos.y, m_maxPos.y);
		
		UpdateGraphic();
	}

	//positions the pointer back to screen center smoothly
	public virtual void MoveToCenter()
	{
		// The Vector3 cast lets the neutral position be subtracted, and z is dropped. The step
		// runs at twice m_movSpd and snaps once the centre is within one step.
		Vector2 vdrag = m_vecNeutralPos - (Vector3)m_vecPosition;
		Vector2 drag1frame = vdrag.normalized * m_movSpd * 2 * Time.deltaTime;
		
		if (vdrag.magnitude < drag1frame.magnitude)
			m_vecPosition += vdrag; 
		else
			m_vecPosition += vdrag.normalized * m_movSpd * 2 * Time.deltaTime; 
		
		UpdateGraphic();
	}

	/// <summary>
	/// Sets the position directly, without the screen clamp used by MoveByVec.
	/// </summary>
	public virtual void MoveToVec(Vector2 vec)
	{
		m_vecPosition = vec;
		UpdateGraphic();
	}

	public virtual void MoveByVec(Vector2 vec)
	{
		m_vecPosition = m_vecPosition + vec;
		
		m_vecPosition.x = Mathf.Clamp (m_vecPosition.x, m_minPos.x, m_maxPos.x);
		m_vecPosition.y = Mathf.Clamp (m_vecPosition.y, m_minPos.y, m_maxPos.y);
		
		UpdateGraphic();
	}

	/// <summary>
	/// The state is stored even during the balance game state, when the HUD sprites are left
	/// untouched. SetState() can reapply it later.
	/// </summary>
	public virtual void SetState(ePointerState state) {
		m_ptrState = state;
		
		if (BelvevexGame.GetState() == BelvevexGame.eGameState.balance)
			return;
		
		if (state == ePointerState.fire) {
			BelvevexGame.GetHUD().setSpriteEnable(kyHudSprite.Point01, false);
			BelvevexGame.GetHUD().setSpriteEnable(kyHudSprite.Point03, true);
		}
		else if (state == ePointerState.neutral) {
			BelvevexGame.GetHUD().setSpriteEnable(kyHudSprite.Point01, true);
			BelvevexGame.GetHUD().setSpriteEnable(kyHudSprite.Point03, false);
		}
	}
	
	public virtual void SetState()	{
		SetState (m_ptrState);
	}

	/// <summary>
	/// Both HUD sprites follow the pointer, so whichever one SetState shows is in place. pixelInset
	/// gives a copy of its Rect, so each change is written back.
	/// </summary>
	public override void UpdateGraphic() {
		Vector2 kypos = m_vecPosition;
		kypos = BelvevexGraphic2D.ConvertScreenCoordToKy(kypos);
		BelvevexGame.GetHUD().setSpritePosition(kyHudSprite.Point01, kypos);
		BelvevexGame.GetHUD().setSpritePosition(kyHudSprite.Point03, kypos);
		
		float fPixelX = (float)((m_vecPosition.x) + (m_vecAnchorOfs.x));
		Rect inset = guiTexture.pixelInset;
		inset.x = fPixelX;
		guiTexture.pixelInset = inset;
		float fPixelY = (float)((m_vecPosition.y) + (m_vecAnchorOfs.y));
		inset = guiTexture.pixelInset;
		inset.y = fPixelY;
		guiTexture.pixelInset = inset;
	}

	public override void Main ()
	{
	}
}
