/*
 * Shows HP and BP values as text on child GUIText objects named "HPText" and "BPText", found once
 * on Awake. Each setter stores its value and updates the text only if that child's GUIText exists.
 */
using System;
using UnityEngine;

[Serializable]
public class BelvevexLifeIndicator : MonoBehaviour
{
	public BelvevexLifeIndicator()
	{
	}
    protected float m_hp;
    protected float m_bp;
    protected GUIText m_hpText;
    protected GUIText m_bpText;

    public virtual void Awake()
	{
		Init ();
	}
	
	public virtual void Init()
	{
		m_hpText = transform.FindChild("HPText").guiText;
		m_bpText = transform.FindChild("BPText").guiText;
	}
	
	public virtual void SetHPValue(float hp)
	{
		m_hp = hp;
		if (m_hpText) {
			m_hpText.text = "HP : " + m_hp;
		}
	}
	
	public virtual void SetBPValue(float bp)
	{
		m_bp = bp;
		if (m_bpText) {
			m_bpText.text = "BP : " + m_bp;
		}
	}
	
	public virtual void Main ()
	{
	}
}
