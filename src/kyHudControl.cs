/*
 * Drives the in-battle HUD: number digits, gauges, sprite toggles and timed panels, plus a pause
 * menu, a yes/no dialog, tutorial and result panels, each run by one shared state machine in
 * m_Flow that Update advances one stage per frame or per finished animation. The open* methods
 * only set the starting stage and reset the status fields, and the results are read back through
 * getEndPause, getEndDialog and getPauseQuitBattle. Working choices go into the *Sub fields and
 * are copied to the public status only after the closing animation ends. Panels started through
 * play are recorded in m_Mode so that Update can disable them once they finish.
 */
using System;
using UnityEngine;

[Serializable]
public class kyHudControl : MonoBehaviour
{
	public kyPackSprObj[] m_SprObj;

	public bool m_Off;

	public kyHudList m_Mode;

	public kyHudFlow m_Flow;

	/// <summary>
	/// m_eStatusSub holds the pause choice while menus animate, and getEndPause keeps returning
	/// NowOpen until PauseEnd_Wait copies it here.
	/// </summary>
	public kyHudPauseStatus m_eStatus;

	public kyHudPauseStatus m_eStatusSub;

	/// <summary>
	/// m_eDlgSubStatus holds the button for the dialog, tutorial or result panel, and this field
	/// receives it only once that panel's close animation has stopped.
	/// </summary>
	public kyHudDialogStatus m_eDlgStatus;

	public kyHudDialogStatus m_eDlgSubStatus;

	/// <summary>
	/// Set to Yes or No only by the quit dialog that is opened from the fourth pause button, and it
	/// stays NowOpen otherwise.
	/// </summary>
	public kyHudPauseQuitBattle m_ePauseQuitBattle;

	public Camera m_Camara;

	public kySprNumber[] m_NumberObj;

	public kySpriteControlBase[] m_Control;

	public kySpriteControlBase[] m_Control_en;

	public kyPackSprObj[] m_SprObjOther;

	public kySprFade2 m_Fade;

	public dtGaugeMask m_Gauge;

	public SpriteText[] m_Text;

	public BelvevexGameInfo m_gameInfo;

	public bool m_ControlType;

	public kyPackSprObj[] m_SprDlgButton;

	public string[] m_SystemText;

	public kySoundManager m_SoundManager;

	public bool m_FlashHP;

	/// <summary>
	/// Seconds into the current half-second flash cycle, wrapped back to 0 in updateFlashHP.
	/// </summary>
	public float m_FlashCount;

	public kySprDataObj m_TutorialDlg;

	public kyPackSprObj[] m_TutorialPic;

	public virtual void Awake()
	{
		m_Flow = kyHudFlow.Normal;
		// -1 marks that no played panel is waiting to be auto-disabled by Update.
		m_Mode = (kyHudList)(-1);
		m_SystemText = kySystemMessage.getSystemMessage();
		m_FlashHP = false;
		m_FlashCount = 0f;
		m_gameInfo = BelvevexUserOptions.GetGameInfo();
	}

	public virtual void Start()
	{
		// For any language other than Japanese, the Break and ResultDlg slots are replaced with
		// entries from m_Control_en, so every later lookup of those slots uses the replacement.
		switch (Application.systemLanguage.ToString())
		{
		case "Japanese":
			break;
		default:
			m_Control[(int)kyHudList.Break] = m_Control_en[0];
			m_Control[(int)kyHudList.ResultDlg] = m_Control_en[1];
			break;
		}
		for (int i = 0; i < m_TutorialPic.Length; i++)
		{
			m_TutorialPic[i].setEnable(false);
		}
	}

	public virtual void Update()
	{
		int picNo = 0;
		// A Fire1 press over the first HUD sprite flips m_Off.
		if (m_SprObj[0].isHit(Input.mousePosition))
		{
			if (Input.GetButtonDown("Fire1"))
			{
				if (!m_Off)
				{
					m_Off = true;
				}
				else
				{
					m_Off = false;
				}
			}
		}
		switch (m_Flow)
		{
		case kyHudFlow.PauseOpen:
			m_Control[(int)kyHudList.PauseMenu].play(0);
			// The pause overlay sits at z 45 and fades to 0.7 alpha over half a second.
			m_Fade.setZPosition(45);
			m_Fade.setTargetAlpha(0.7f);
			m_Fade.setFadeTime(0.5f);
			m_Control[(int)kyHudList.Fade].play(3);
			m_Text[0].Text = m_SystemText[57];
			m_Text[1].Text = m_SystemText[58];
			m_Text[3].Text = m_SystemText[59];
			m_Text[5].Text = m_SystemText[62];
			m_Text[6].Text = m_SystemText[63];
			setControlText();
			m_Flow = kyHudFlow.PauseOpen_Wait;
			break;
		case kyHudFlow.PauseOpen_Wait:
			// The four buttons become hittable only after the menu's opening animation has
			// stopped. This stage is also the return point after the control-type and
			// second-button dialogs.
			if (!m_Control[(int)kyHudList.PauseMenu].isPlay())
			{
				m_Control[(int)kyHudList.PauseButton01].setHit(true);
				m_Control[(int)kyHudList.PauseButton02].setHit(true);
				m_Control[(int)kyHudList.PauseButton03].setHit(true);
				m_Control[(int)kyHudList.PauseButton04].setHit(true);
				m_Flow = kyHudFlow.Pause_Input;
			}
			break;
		case kyHudFlow.Pause_Input:
			if (m_Control[(int)kyHudList.PauseButton01].getPushUp())
			{
				playSE(kySoundList.CMN_OK_e);
				m_eStatusSub = kyHudPauseStatus.Push01;
				m_Flow = kyHudFlow.PauseEnd;
			}
			else if (m_Control[(int)kyHudList.PauseButton02].getPushUp())
			{
				playSE(kySoundList.CMN_OK_e);
				m_eStatusSub = kyHudPauseStatus.Push02;
				m_Flow = kyHudFlow.PauseEnd;
				// Button 2 opens a one-button dialog, so the first dialog button sprite is pushed
				// back to z 200, and DialogEnd_Wait restores it to z -60.
				m_SprDlgButton[0].setZPosition(200);
			}
			else if (m_Control[(int)kyHudList.PauseButton03].getPushUp())
			{
				playSE(kySoundList.CMN_OK_e);
				m_eStatusSub = kyHudPauseStatus.Push03;
				m_Flow = kyHudFlow.PauseEnd;
			}
			else if (m_Control[(int)kyHudList.PauseButton04].getPushUp())
			{
				playSE(kySoundList.CMN_OK_e);
				m_eStatusSub = kyHudPauseStatus.Push04;
				m_Flow = kyHudFlow.PauseEnd;
			}
			break;
		case kyHudFlow.PauseEnd:
			// Hits are turned off right away, but the next stage waits for every button animation
			// to stop.
			m_Control[(int)kyHudList.PauseButton01].setHit(false);
			m_Control[(int)kyHudList.PauseButton02].setHit(false);
			m_Control[(int)kyHudList.PauseButton03].setHit(false);
			m_Control[(int)kyHudList.PauseButton04].setHit(false);
			if (!m_Control[(int)kyHudList.PauseButton01].isPlay() && !m_Control[(int)kyHudList.PauseButton02].isPlay() && !m_Control[(int)kyHudList.PauseButton03].isPlay() && !m_Control[(int)kyHudList.PauseButton04].isPlay())
			{
				// Buttons 2, 3 and 4 open a confirmation dialog over the still-open pause menu,
				// with a message chosen by the button. Button 1 closes the pause menu by reversing
				// its animation and fading the overlay out with clip 2.
				if (m_eStatusSub == kyHudPauseStatus.Push03)
				{
					m_Flow = kyHudFlow.DialogOpen;
					// The message for button 3 depends on the control type that setControlText
					// last read from the options.
					if (m_ControlType)
					{
						m_Text[4].Text = m_SystemText[149];
					}
					else
					{
						m_Text[4].Text = m_SystemText[148];
					}
				}
				else if (m_eStatusSub == kyHudPauseStatus.Push04)
				{
					m_Flow = kyHudFlow.DialogOpen;
					m_Text[4].Text = m_SystemText[150];
				}
				else if (m_eStatusSub == kyHudPauseStatus.Push02)
				{
					m_Flow = kyHudFlow.DialogOpen;
					m_Text[4].Text = m_SystemText[56];
				}
				else
				{
					m_Control[(int)kyHudList.PauseMenu].reverse(0);
					m_Control[(int)kyHudList.Fade].play(2);
					m_Flow = kyHudFlow.PauseEnd_Wait;
				}
			}
			break;
		case kyHudFlow.PauseEnd_Wait:
			if (!m_Control[(int)kyHudList.PauseMenu].isPlay())
			{
				// The pause choice is published only at this point, after the menu has fully
				// closed.
				m_eStatus = m_eStatusSub;
				m_Control[(int)kyHudList.PauseMenu].setEnable(false);
				m_Control[(int)kyHudList.PauseButton01].setEnable(false);
				m_Control[(int)kyHudList.PauseButton02].setEnable(false);
				m_Control[(int)kyHudList.PauseButton03].setEnable(false);
				m_Control[(int)kyHudList.PauseButton04].setEnable(false);
				m_Flow = kyHudFlow.Normal;
			}
			break;
		case kyHudFlow.DialogOpen:
			m_Control[(int)kyHudList.CommonDlg].play(100);
			m_Text[5].Text = m_SystemText[62];
			m_Text[6].Text = m_SystemText[63];
			m_Flow = kyHudFlow.DialogOpen_Wait;
			break;
		case kyHudFlow.DialogOpen_Wait:
			if (!m_Control[(int)kyHudList.CommonDlg].isPlay())
			{
				// In the button-2 dialog only Button02 is made hittable, and its label is swapped
				// for a single-answer text.
				if (m_eStatusSub != kyHudPauseStatus.Push02)
				{
					m_Control[(int)kyHudList.CommonButton01].setHit(true);
				}
				else
				{
					m_Text[6].Text = m_SystemText[60];
				}
				m_Control[(int)kyHudList.CommonButton02].setHit(true);
				m_Flow = kyHudFlow.Dialog_Input;
			}
			break;
		case kyHudFlow.Dialog_Input:
			if (m_Control[(int)kyHudList.CommonButton01].getPushUp())
			{
				playSE(kySoundList.CMN_OK_e);
				m_eDlgSubStatus = kyHudDialogStatus.Push01;
				m_Flow = kyHudFlow.DialogEnd;
				// Only the quit dialog from button 4 records a Yes or No result.
				if (m_eStatusSub == kyHudPauseStatus.Push04)
				{
					m_ePauseQuitBattle = kyHudPauseQuitBattle.Yes;
				}
				m_Control[(int)kyHudList.CommonButton01].setHit(false);
				m_Control[(int)kyHudList.CommonButton02].setHit(false);
			}
			else if (m_Control[(int)kyHudList.CommonButton02].getPushUp())
			{
				playSE(kySoundList.CMN_OK_e);
				m_eDlgSubStatus = kyHudDialogStatus.Push02;
				if (m_eStatusSub == kyHudPauseStatus.Push04)
				{
					m_ePauseQuitBattle = kyHudPauseQuitBattle.No;
				}
				m_Flow = kyHudFlow.DialogEnd;
				m_Control[(int)kyHudList.CommonButton01].setHit(false);
				m_Control[(int)kyHudList.CommonButton02].setHit(false);
			}
			break;
		case kyHudFlow.DialogEnd:
			if (!m_Control[(int)kyHudList.CommonButton01].isPlay() && !m_Control[(int)kyHudList.CommonButton02].isPlay())
			{
				m_Control[(int)kyHudList.CommonDlg].play(101);
				m_Flow = kyHudFlow.DialogEnd_Wait;
			}
			break;
		case kyHudFlow.DialogEnd_Wait:
			if (!m_Control[(int)kyHudList.CommonDlg].isPlay())
			{
				m_eDlgStatus = m_eDlgSubStatus;
				m_Control[(int)kyHudList.CommonDlg].setEnable(false);
				m_Control[(int)kyHudList.CommonButton01].setEnable(false);
				m_Control[(int)kyHudList.CommonButton02].setEnable(false);
				// Button 3 toggles the cursor-drag option when the first button is chosen.
				// setControlText then rereads the option so the label and m_ControlType stay in
				// step, and the menu returns to input. Button 4 closes the pause menu whichever
				// answer was given. A dialog from openDialog has NoSelect and simply ends.
				if (m_eStatusSub == kyHudPauseStatus.Push03)
				{
					if (m_eDlgSubStatus == kyHudDialogStatus.Push01)
					{
						BelvevexUserOptions.SetCursorDragEnabled(!m_ControlType);
					}
					setControlText();
					m_Flow = kyHudFlow.PauseOpen_Wait;
				}
				else if (m_eStatusSub == kyHudPauseStatus.Push02)
				{
					// Undoes the z 200 push and the single-answer label set up for the button-2
					// dialog.
					m_SprDlgButton[0].setZPosition(-60);
					m_Text[5].Text = m_SystemText[62];
					m_Text[6].Text = m_SystemText[63];
					m_Flow = kyHudFlow.PauseOpen_Wait;
				}
				else if (m_eStatusSub == kyHudPauseStatus.Push04)
				{
					m_Control[(int)kyHudList.PauseMenu].reverse(0);
					m_Control[(int)kyHudList.Fade].play(2);
					m_Flow = kyHudFlow.PauseEnd_Wait;
				}
				else
				{
					m_Flow = kyHudFlow.Normal;
				}
			}
			break;
		case kyHudFlow.TutorialOpen:
			m_Control[(int)kyHudList.TutorialDlg].play(100);
			m_Flow = kyHudFlow.TutorialOpen_Wait;
			break;
		case kyHudFlow.TutorialOpen_Wait:
			if (!m_Control[(int)kyHudList.TutorialDlg].isPlay())
			{
				m_Control[(int)kyHudList.TutorialButton].setHit(true);
				m_Flow = kyHudFlow.Tutorial_Input;
			}
			break;
		case kyHudFlow.Tutorial_Input:
			if (m_Control[(int)kyHudList.TutorialButton].getPushUp())
			{
				playSE(kySoundList.CMN_OK_e);
				m_eDlgSubStatus = kyHudDialogStatus.Push01;
				m_Flow = kyHudFlow.TutorialEnd;
			}
			break;
		case kyHudFlow.TutorialEnd:
			// Hit is turned off only once the button animation has stopped. Tutorial_Input does
			// not disable it, so later presses can only reassign Push01.
			if (!m_Control[(int)kyHudList.TutorialButton].isPlay())
			{
				m_Control[(int)kyHudList.TutorialButton].setHit(false);
				m_Control[(int)kyHudList.TutorialDlg].play(101);
				m_Flow = kyHudFlow.TutorialEnd_Wait;
			}
			break;
		case kyHudFlow.TutorialEnd_Wait:
			if (!m_Control[(int)kyHudList.TutorialDlg].isPlay())
			{
				m_eDlgStatus = m_eDlgSubStatus;
				m_Control[(int)kyHudList.TutorialDlg].setEnable(false);
				m_Control[(int)kyHudList.TutorialButton].setEnable(false);
				// Every tutorial picture is disabled on close, including the two that openTutorial
				// placed in the dialog.
				picNo = 0;
				for (; picNo < m_TutorialPic.Length; picNo++)
				{
					m_TutorialPic[picNo].setEnable(false);
				}
				m_Flow = kyHudFlow.Normal;
			}
			break;
		case kyHudFlow.ResultOpen:
			m_Control[(int)kyHudList.ResultDlg].play(100);
			m_Flow = kyHudFlow.ResultOpen_Wait;
			break;
		case kyHudFlow.ResultOpen_Wait:
			if (!m_Control[(int)kyHudList.ResultDlg].isPlay())
			{
				m_Flow = kyHudFlow.Result_Input;
			}
			break;
		case kyHudFlow.Result_Input:
			// Any key counts as confirmation, and the close clip starts here instead of in
			// ResultEnd.
			if (Input.anyKeyDown)
			{
				m_eDlgSubStatus = kyHudDialogStatus.Push01;
				m_Control[(int)kyHudList.ResultDlg].play(101);
				m_Flow = kyHudFlow.ResultEnd;
			}
			break;
		case kyHudFlow.ResultEnd:
			if (!m_Control[(int)kyHudList.ResultDlg].isPlay())
			{
				m_eDlgStatus = m_eDlgSubStatus;
				m_Control[(int)kyHudList.ResultDlg].setEnable(false);
				m_Flow = kyHudFlow.Normal;
			}
			break;
		}
		// Only a mode whose integer value is 12 to 19 is disabled automatically once its animation
		// stops, and m_Mode is then cleared to -1. Other modes stay enabled until setEnable is
		// called.
		if (m_Mode != (kyHudList)(-1) && (int)m_Mode <= 19 && (int)m_Mode >= 12 && !isPlay(m_Mode))
		{
			m_Control[(int)m_Mode].setEnable(false);
			m_Mode = (kyHudList)(-1);
		}
		updateFlashHP();
		// The gauge fades as the overlay darkens: at overlay alpha 0.7 the gauge alpha is 0.3.
		m_Gauge.SetAlpha(1f - m_Fade.m_Alpha);
	}

	/// <summary>
	/// Fills the text fields for the info panels before playing the control, then records the mode
	/// so Update can disable the panel when it finishes.
	/// </summary>
	public virtual void play(kyHudList mode)
	{
		int index = 0;
		int control = (int)mode;
		switch (mode)
		{
		case kyHudList.StageInfo:
			index = (int)m_gameInfo.m_stage;
			// The stage name is looked up at 12 plus the stage index, and the second line combines
			// a class label, a separator text and the rank name from getTnmtRankName.
			m_Text[7].Text = m_SystemText[12 + index];
			string text = string.Empty;
			index = Garage.getTnmtClass(Garage.vUserEventFlow);
			text = m_SystemText[index];
			// Event flow 1600 is the one value given a separate text, and getTnmtRankName treats
			// it the same way.
			if (Garage.vUserEventFlow == 1600)
			{
				text += m_SystemText[65] + "  ";
			}
			else
			{
				text += m_SystemText[64] + "  ";
			}
			text += getTnmtRankName(Garage.vUserEventFlow);
			m_Text[8].Text = text;
			break;
		case kyHudList.CharaInfo:
			m_Text[9].Text = m_gameInfo.m_playerName;
			index = (int)m_gameInfo.m_playerWepLeft;
			// Weapon names start at 32 and OTM names at 24 in the system text table, each offset
			// by its enum value. The enemy branch uses the same layout.
			m_Text[11].Text = m_SystemText[32 + index];
			index = (int)m_gameInfo.m_playerWepRight;
			m_Text[10].Text = m_SystemText[32 + index];
			index = (int)m_gameInfo.m_playerOTM;
			m_Text[12].Text = m_SystemText[24 + index];
			break;
		case kyHudList.EnemyInfo:
		case kyHudList.EnemyInfo2:
		case kyHudList.EnemyInfo3:
		{
			// Enemy modes are taken to be consecutive enum values starting at EnemyInfo, giving enemy
			// slot 0, 1 or 2.
			int enemyNo = (int)mode - (int)kyHudList.EnemyInfo;
			m_Text[9].Text = m_gameInfo.m_enemyNames[enemyNo];
			index = (int)m_gameInfo.m_enemyWepL[enemyNo];
			m_Text[11].Text = m_SystemText[32 + index];
			index = (int)m_gameInfo.m_enemyWepR[enemyNo];
			m_Text[10].Text = m_SystemText[32 + index];
			index = (int)m_gameInfo.m_enemyOTMs[enemyNo];
			m_Text[12].Text = m_SystemText[24 + index];
			break;
		}
		}
		m_Control[control].play(0);
		m_Mode = (kyHudList)control;
	}

	/// <summary>
	/// Unlike the single-argument play, this overload sets no text fields.
	/// </summary>
	public virtual void play(kyHudList mode, float deltaTime)
	{
		m_Control[(int)mode].play(0, deltaTime);
		m_Mode = mode;
	}

	public virtual void reverse(kyHudList mode)
	{
		m_Control[(int)mode].reverse(0);
	}

	public virtual void stop(kyHudList mode)
	{
		m_Control[(int)mode].stop();
	}

	public virtual bool isPlay(kyHudList mode)
	{
		return m_Control[(int)mode].isPlay();
	}

	public virtual void setEnable(kyHudList mode, bool flag)
	{
		m_Control[(int)mode].setEnable(flag);
	}

	public virtual void openPause()
	{
		// The pause flow starts at the next Update, and both statuses read NowOpen until it
		// closes.
		m_Flow = kyHudFlow.PauseOpen;
		m_eStatus = kyHudPauseStatus.NowOpen;
		m_ePauseQuitBattle = kyHudPauseQuitBattle.NowOpen;
	}

	public virtual void openDialog()
	{
		// Setting m_eStatusSub to NoSelect makes the dialog enable both buttons and end at Normal,
		// with no pause-menu follow-up.
		m_Flow = kyHudFlow.DialogOpen;
		m_eStatus = kyHudPauseStatus.NoSelect;
		m_eStatusSub = kyHudPauseStatus.NoSelect;
		m_eDlgStatus = kyHudDialogStatus.NowOpen;
		m_Text[4].Text = m_SystemText[151];
	}

	public virtual void openTutorial(kyHudTutorial index)
	{
		m_Flow = kyHudFlow.TutorialOpen;
		m_eStatus = kyHudPauseStatus.NoSelect;
		m_eStatusSub = kyHudPauseStatus.NoSelect;
		m_eDlgStatus = kyHudDialogStatus.NowOpen;
		int tutorialNo = (int)index;
		// The message comes from 152 plus the tutorial number.
		m_Text[13].Text = m_SystemText[152 + tutorialNo];
		// Fills the dialog's two picture slots for the chosen message, with picture 12 used as the
		// second slot for most messages and as both slots for messages not listed.
		switch (index)
		{
		case kyHudTutorial.Msg02:
			m_TutorialDlg.m_PackList[0] = m_TutorialPic[0];
			m_TutorialDlg.m_PackList[1] = m_TutorialPic[1];
			break;
		case kyHudTutorial.Msg03:
			m_TutorialDlg.m_PackList[0] = m_TutorialPic[10];
			m_TutorialDlg.m_PackList[1] = m_TutorialPic[12];
			break;
		case kyHudTutorial.Msg04:
			m_TutorialDlg.m_PackList[0] = m_TutorialPic[3];
			m_TutorialDlg.m_PackList[1] = m_TutorialPic[2];
			break;
		case kyHudTutorial.Msg04_1:
			m_TutorialDlg.m_PackList[0] = m_TutorialPic[4];
			m_TutorialDlg.m_PackList[1] = m_TutorialPic[12];
			break;
		case kyHudTutorial.Msg04_2:
			m_TutorialDlg.m_PackList[0] = m_TutorialPic[5];
			m_TutorialDlg.m_PackList[1] = m_TutorialPic[12];
			break;
		case kyHudTutorial.Msg07:
			m_TutorialDlg.m_PackList[0] = m_TutorialPic[6];
			m_TutorialDlg.m_PackList[1] = m_TutorialPic[12];
			break;
		case kyHudTutorial.Msg09:
			m_TutorialDlg.m_PackList[0] = m_TutorialPic[7];
			m_TutorialDlg.m_PackList[1] = m_TutorialPic[12];
			break;
		case kyHudTutorial.Msg12:
			m_TutorialDlg.m_PackList[0] = m_TutorialPic[8];
			m_TutorialDlg.m_PackList[1] = m_TutorialPic[11];
			break;
		case kyHudTutorial.Msg13:
			m_TutorialDlg.m_PackList[0] = m_TutorialPic[9];
			m_TutorialDlg.m_PackList[1] = m_TutorialPic[12];
			break;
		default:
			m_TutorialDlg.m_PackList[0] = m_TutorialPic[12];
			m_TutorialDlg.m_PackList[1] = m_TutorialPic[12];
			break;
		}
	}

	public virtual void openResultDlg()
	{
		m_Flow = kyHudFlow.ResultOpen;
		m_eStatus = kyHudPauseStatus.NoSelect;
		m_eStatusSub = kyHudPauseStatus.NoSelect;
		m_eDlgStatus = kyHudDialogStatus.NowOpen;
		// The score is computed and written back to game info when the panel opens, not when it
		// closes.
		updateResultMessage();
	}

	public virtual kyHudPauseStatus getEndPause()
	{
		return m_eStatus;
	}

	public virtual kyHudPauseQuitBattle getPauseQuitBattle()
	{
		return m_ePauseQuitBattle;
	}

	public virtual kyHudDialogStatus getEndDialog()
	{
		return m_eDlgStatus;
	}

	public virtual Vector2 getSpritePosition(kyHudSprite index)
	{
		return m_SprObj[(int)index].getPosition();
	}

	public virtual void setSpritePosition(kyHudSprite index, Vector2 pos)
	{
		m_SprObj[(int)index].setPosition(pos);
	}

	public virtual void setSpriteEnable(kyHudSprite index, bool flag)
	{
		m_SprObj[(int)index].setEnable(flag);
	}

	public virtual void setSpriteSize(kyHudSprite index, int width, int height)
	{
		m_SprObj[(int)index].setSize(width, height);
	}

	public virtual void setNumber(kyHudNumber index, int nValue)
	{
		// Negative values are ignored, so the digits keep their previous values.
		if (nValue < 0)
		{
			return;
		}
		switch (index)
		{
		case kyHudNumber.HP:
			// Each digit object receives the plain quotient: 1234 gives 1, 12, 123 and 4.
			m_NumberObj[0].setValue(nValue / 1000);
			m_NumberObj[1].setValue(nValue / 100);
			m_NumberObj[2].setValue(nValue / 10);
			m_NumberObj[3].setValue(nValue % 10);
			break;
		case kyHudNumber.Timer:
			// For 125 the four objects receive 0, 2, 0 and 5, that is 125/600, 125/60, 5/10 and 5.
			m_NumberObj[4].setValue(nValue / 600);
			m_NumberObj[5].setValue(nValue / 60);
			m_NumberObj[6].setValue(nValue % 60 / 10);
			m_NumberObj[7].setValue(nValue % 10);
			break;
		case kyHudNumber.ArmsL:
			m_NumberObj[8].setValue(nValue / 100);
			m_NumberObj[9].setValue(nValue / 10);
			m_NumberObj[10].setValue(nValue % 10);
			// The arms counts also overwrite the ArmsPoint digits at 14–16 and 17–19, although
			// setNumberEnable for ArmsL and ArmsR toggles only 8–10 and 11–13.
			m_NumberObj[14].setValue(nValue / 100);
			m_NumberObj[15].setValue(nValue / 10);
			m_NumberObj[16].setValue(nValue % 10);
			break;
		case kyHudNumber.ArmsR:
			m_NumberObj[11].setValue(nValue / 100);
			m_NumberObj[12].setValue(nValue / 10);
			m_NumberObj[13].setValue(nValue % 10);
			m_NumberObj[17].setValue(nValue / 100);
			m_NumberObj[18].setValue(nValue / 10);
			m_NumberObj[19].setValue(nValue % 10);
			break;
		case kyHudNumber.ArmsPointL:
			m_NumberObj[14].setValue(nValue / 100);
			m_NumberObj[15].setValue(nValue / 10);
			m_NumberObj[16].setValue(nValue % 10);
			break;
		case kyHudNumber.ArmsPointR:
			m_NumberObj[17].setValue(nValue / 100);
			m_NumberObj[18].setValue(nValue / 10);
			m_NumberObj[19].setValue(nValue % 10);
			break;
		}
	}

	public virtual void setNumberEnable(kyHudNumber index, bool flag)
	{
		switch (index)
		{
		case kyHudNumber.HP:
			m_NumberObj[0].setEnable(flag);
			m_NumberObj[1].setEnable(flag);
			m_NumberObj[2].setEnable(flag);
			m_NumberObj[3].setEnable(flag);
			break;
		case kyHudNumber.Timer:
			m_NumberObj[4].setEnable(flag);
			m_NumberObj[5].setEnable(flag);
			m_NumberObj[6].setEnable(flag);
			m_NumberObj[7].setEnable(flag);
			break;
		case kyHudNumber.ArmsL:
			m_NumberObj[8].setEnable(flag);
			m_NumberObj[9].setEnable(flag);
			m_NumberObj[10].setEnable(flag);
			break;
		case kyHudNumber.ArmsR:
			m_NumberObj[11].setEnable(flag);
			m_NumberObj[12].setEnable(flag);
			m_NumberObj[13].setEnable(flag);
			break;
		case kyHudNumber.ArmsPointL:
			m_NumberObj[14].setEnable(flag);
			m_NumberObj[15].setEnable(flag);
			m_NumberObj[16].setEnable(flag);
			break;
		case kyHudNumber.ArmsPointR:
			m_NumberObj[17].setEnable(flag);
			m_NumberObj[18].setEnable(flag);
			m_NumberObj[19].setEnable(flag);
			break;
		}
	}

	public virtual Camera getCamera()
	{
		return m_Camara;
	}

	public virtual void setHUDEnable(bool flag)
	{
		int i = 0;
		for (i = 0; i < m_SprObj.Length; i++)
		{
			m_SprObj[i].setEnable(flag);
		}
		for (i = 0; i < m_NumberObj.Length; i++)
		{
			m_NumberObj[i].setEnable(flag);
		}
		for (i = 0; i < m_SprObjOther.Length; i++)
		{
			m_SprObjOther[i].setEnable(flag);
		}
		m_Gauge.SetView(flag);
	}

	/// <summary>
	/// A full fade goes to z 40 and alpha 1 over 3 seconds. Recording Fade in m_Mode replaces any
	/// pending panel in m_Mode, so that panel is no longer disabled by Update.
	/// </summary>
	public virtual void fade(ekyFadeType type)
	{
		m_Fade.setZPosition(40);
		m_Fade.setTargetAlpha(1f);
		m_Fade.setFadeTime(3f);
		m_Control[(int)kyHudList.Fade].play((int)type);
		m_Mode = kyHudList.Fade;
	}

	public virtual void setGauge(kyHudGauge index, float fValue)
	{
		switch (index)
		{
		case kyHudGauge.BP:
			// Callers pass a 0–1 fraction that is scaled to a percentage: 0.35 becomes 35.
			m_Gauge.SetGauge(fValue * 100f);
			break;
		case kyHudGauge.Body:
			m_Gauge.SetMainGauge(fValue * 100f);
			break;
		case kyHudGauge.ArmsL:
			m_Gauge.SetArmGauge(fValue * 100f, true);
			break;
		case kyHudGauge.ArmsR:
			m_Gauge.SetArmGauge(fValue * 100f, false);
			break;
		case kyHudGauge.HP:
			m_Gauge.SetHpGauge(fValue * 100f);
			break;
		}
	}

	public virtual void setGaugeEnable(bool flag)
	{
		m_Gauge.SetBalanceView(flag);
	}

	public virtual void setGaugeEnableBalanceError(bool flag)
	{
		m_Gauge.SetBalanceView(flag);
	}

	public virtual void setFlashHP(bool flag)
	{
		// Switching the flash on or off restarts the cycle and resets the four HP digit colours,
		// so a flash that stops does not leave them tinted.
		if (m_FlashHP != flag)
		{
			m_FlashCount = 0f;
			for (int i = 0; i < 4; i++)
			{
				m_NumberObj[0 + i].resetColor();
			}
		}
		m_FlashHP = flag;
	}

	private void setControlText()
	{
		// Refreshes m_ControlType from the options before choosing the label, and DialogEnd_Wait
		// relies on this after changing the option.
		m_ControlType = BelvevexUserOptions.GetCursorDragEnabled();
		if (!m_ControlType)
		{
			m_Text[2].Text = m_SystemText[52];
		}
		else
		{
			m_Text[2].Text = m_SystemText[53];
		}
	}

	private void updateFlashHP()
	{
		if (m_FlashHP)
		{
			Color white = Color.white;
			float halfCycle = 0.25f;
			// Green and blue form a triangle wave: they fall from 1 to 0 over the first 0.25 s and
			// rise back over the next 0.25 s, with red left at 1. At 0.1 s and at 0.4 s both are
			// 0.6.
			if (!(m_FlashCount <= halfCycle))
			{
				white.g = (m_FlashCount - halfCycle) / halfCycle;
				white.b = (m_FlashCount - halfCycle) / halfCycle;
			}
			else
			{
				white.g = (halfCycle - m_FlashCount) / halfCycle;
				white.b = (halfCycle - m_FlashCount) / halfCycle;
			}
			for (int i = 0; i < 4; i++)
			{
				m_NumberObj[0 + i].setColor(white);
			}
			// The wrap happens before the delta is added, so the cycle restarts one frame after it
			// reaches 0.5 s.
			if (!(m_FlashCount < halfCycle * 2f))
			{
				m_FlashCount = 0f;
			}
			m_FlashCount += Time.deltaTime;
		}
	}

	private void updateResultMessage()
	{
		string text = null;
		string valueText = null;
		int kills = m_gameInfo.m_kills;
		int secondsLeft = (int)m_gameInfo.m_timeRemaining;
		int carriedScore = (int)m_gameInfo.m_survivalScore;
		// With 3 kills and 45 seconds left the round score is 600 + 45 = 645, which is added to
		// the carried survival score.
		int roundScore = kills * 200 + secondsLeft;
		int totalScore = carriedScore + roundScore;
		text = "\n\n\n";
		text = text + m_SystemText[172] + "     " + kills + m_SystemText[175] + " x200 =" + "\n" + m_SystemText[173] + " ";
		// Pads the seconds to a three-digit width so the multiplier column lines up.
		if (secondsLeft < 10)
		{
			text += "  ";
		}
		else if (secondsLeft < 100)
		{
			text += " ";
		}
		text = text + secondsLeft + m_SystemText[176] + " x1   =" + "\n\n\n" + m_SystemText[174];
		valueText = "\n\n\n";
		// The values go into a second text block whose line breaks match the label block, so both
		// blocks line up row by row.
		valueText = valueText + kills * 200 + "\n" + secondsLeft + "\n\n" + "+ " + roundScore + "\n" + totalScore;
		m_Text[14].Text = text;
		m_Text[15].Text = valueText;
		// The total is stored back into game info, so each call adds the round score to the stored
		// score again.
		m_gameInfo.m_survivalScore = totalScore;
	}

	private int playSE(kySoundList index)
	{
		int result = -1;
		// Uses Unity's object-to-bool test, so the method returns -1 when no sound manager is
		// assigned or it has been destroyed.
		if ((bool)m_SoundManager)
		{
			result = m_SoundManager.play((int)index, false);
		}
		return result;
	}

	public virtual string getTnmtRankName(int @event)
	{
		string text = null;
		switch (@event)
		{
		default:
			text = m_SystemText[Garage.getTnmtRank(@event)];
			break;
		// For event 1600 the rank is the survival count plus one, combined with a label: Japanese
		// puts the number first ("3" + label for count 2), and other languages put label + " 3".
		case 1600:
			switch (Application.systemLanguage.ToString())
			{
			case "Japanese":
				return string.Empty + (Garage.m_SurvivalCount + 1) + m_SystemText[11];
			default:
				return m_SystemText[11] + " " + (Garage.m_SurvivalCount + 1);
			}
		}
		return text;
	}
}
