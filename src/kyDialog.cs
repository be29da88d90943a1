/*
 * Runs a modal message box as a per-frame state machine: openDialog stores the message and type
 * and sets m_Flow to Start, then Update moves through the open animation, the input wait, the
 * button release and the close animation. It advances one stage per frame, or once the animation
 * for that stage has finished. The chosen button is kept in m_eStatusTmp and copied to m_eStatus
 * only when the close animation ends, so getDialogStatus reports NowOpen until then. Because Start
 * sets m_Flow to End, openDialog has to be called after Start has run.
 */
using System;
using UnityEngine;

[Serializable]
public class kyDialog : MonoBehaviour
{
	public kySpriteControlBase[] m_Control;

	public kySprFade2 m_Fade;

	public SpriteText[] m_Text;

	public kySoundManager m_SoundMng;

	public ekyDialogStatus m_eStatus;

	public ekyDialogStatus m_eStatusTmp;

	public ekyDialogFlow m_Flow;

	public ekyDialogType m_Type;

	public string[] m_SystemText;

	public kyPackSprObj[] m_SprDlgButton;

	public virtual void Start()
	{
		m_Flow = ekyDialogFlow.End;
		m_SystemText = kySystemMessage.getSystemMessage();
	}

	public virtual void Update()
	{
		switch (m_Flow)
		{
		case ekyDialogFlow.Start:
			// Opening and closing use clips 100 and 101 on the same control, and the overlay is
			// drawn at z 0 and eased to 0.7 alpha over half a second.
			m_Control[(int)ekyDialogSprControl.Open].play(100);
			m_Fade.setZPosition(0);
			m_Fade.setTargetAlpha(0.7f);
			m_Fade.setFadeTime(0.5f);
			m_Control[(int)ekyDialogSprControl.Fade].play(3);
			if (m_Type == ekyDialogType.YesNo)
			{
				m_SprDlgButton[0].setZPosition(-1);
				m_SprDlgButton[1].setZPosition(-1);
				m_Text[1].Text = m_SystemText[62];
				m_Text[2].Text = m_SystemText[63];
			}
			else if (m_Type == ekyDialogType.OK)
			{
				// The OK type pushes the first button sprite back to z 200 and fills in only the
				// second button's label.
				m_SprDlgButton[0].setZPosition(200);
				m_Text[2].Text = m_SystemText[60];
			}
			m_Flow = ekyDialogFlow.Start_In;
			break;
		case ekyDialogFlow.Start_In:
			if (!m_Control[(int)ekyDialogSprControl.Open].isPlay())
			{
				m_Control[(int)ekyDialogSprControl.Button01].setHit(true);
				m_Control[(int)ekyDialogSprControl.Button02].setHit(true);
				// Button01 was just made hittable above, and the OK type turns it off again so
				// that only Button02 can answer.
				if (m_Type == ekyDialogType.OK)
				{
					m_Control[(int)ekyDialogSprControl.Button01].setHit(false);
				}
				m_Flow = ekyDialogFlow.Input_Wait;
			}
			break;
		case ekyDialogFlow.Input_Wait:
			// A press disables both buttons at once, so a later press cannot overwrite
			// m_eStatusTmp before the dialog closes.
			if (m_Control[(int)ekyDialogSprControl.Button01].getPushUp())
			{
				m_eStatusTmp = ekyDialogStatus.PushButton01;
				m_Flow = ekyDialogFlow.End_In;
				playSE(kySoundList.CMN_OK_e);
				m_Control[(int)ekyDialogSprControl.Button01].setHit(false);
				m_Control[(int)ekyDialogSprControl.Button02].setHit(false);
			}
			else if (m_Control[(int)ekyDialogSprControl.Button02].getPushUp())
			{
				m_eStatusTmp = ekyDialogStatus.PushButton02;
				m_Flow = ekyDialogFlow.End_In;
				if (m_Type == ekyDialogType.OK)
				{
					playSE(kySoundList.CMN_OK_e);
				}
				else
				{
					playSE(kySoundList.CMN_OK_e);
				}
				m_Control[(int)ekyDialogSprControl.Button01].setHit(false);
				m_Control[(int)ekyDialogSprControl.Button02].setHit(false);
			}
			break;
		case ekyDialogFlow.End_In:
			// The close waits until both button animations have stopped, so clip 101 does not cut
			// off the press animation.
			if (!m_Control[(int)ekyDialogSprControl.Button01].isPlay() && !m_Control[(int)ekyDialogSprControl.Button02].isPlay())
			{
				m_Control[(int)ekyDialogSprControl.Open].play(101);
				m_Control[(int)ekyDialogSprControl.Fade].play(2);
				m_Flow = ekyDialogFlow.End_Wait;
			}
			break;
		case ekyDialogFlow.End_Wait:
			if (!m_Control[(int)ekyDialogSprControl.Open].isPlay())
			{
				m_Control[(int)ekyDialogSprControl.Open].setEnable(false);
				m_Control[(int)ekyDialogSprControl.Button01].setEnable(false);
				m_Control[(int)ekyDialogSprControl.Button02].setEnable(false);
				m_eStatus = m_eStatusTmp;
				m_Flow = ekyDialogFlow.End;
			}
			break;
		case ekyDialogFlow.End:
			break;
		}
	}

	public virtual void openDialog(string message, ekyDialogType type)
	{
		m_eStatus = ekyDialogStatus.NowOpen;
		m_Flow = ekyDialogFlow.Start;
		m_Type = type;
		m_Text[0].Text = message;
	}

	public virtual ekyDialogStatus getDialogStatus()
	{
		return m_eStatus;
	}

	private int playSE(kySoundList index)
	{
		return m_SoundMng.play((int)index, false);
	}
}
