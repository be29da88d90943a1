/*
 * Fades the first kySpriteData of a kySpriteObj over one second while its kySpriteControlBase
 * plays. Modes 0 and 1 use white and modes 2 and 3 use black; even modes fade out and odd modes
 * fade in. When play stops after mode 0 or 2, the sprite is hidden.
 */
using UnityEngine;

[System.Serializable]
public class kySprFade : MonoBehaviour {

	public kySpriteObj m_SpriteObj;
	public float m_Frame;
	public kyAFData[] m_AFData;					// Animationデーター
	
	public virtual void Awake()
	{
		// Seeds the sprite with the first inspector frame before any fade runs.
		m_SpriteObj.m_SprData[0].setAFData(m_AFData[0]);
	}
   public virtual void LateUpdate (){
		if(!m_SpriteObj)
		{
			Debug.Log("Error SpriteObj missing!");
		}else{
			if(m_AFData == null)
			{
				Debug.Log("Error m_AFData missing!");
			}else{
				kySpriteControlBase SpCont;
				SpCont = (kySpriteControlBase)this.GetComponent(typeof(kySpriteControlBase));
				if(SpCont.isPlay())
				{
					float alpha = 0;
					float maxFrame = 1;		// Fadeするまでの時間
					Color color = Color.black;
					
					int i = SpCont.getMode();
					if(i == 0)
					{
						// Halfway through, m_Frame 0.5 gives alpha 0.5 in all four modes.
						alpha = (maxFrame - m_Frame) / maxFrame;
						color = Color.white;
					}
					else if(i == 1)
					{
						alpha = m_Frame / maxFrame;
						color = Color.white;
					}
					else if(i == 2)
					{
						alpha = (maxFrame - m_Frame) / maxFrame;
					}
					else if(i == 3)
					{
						alpha = m_Frame / maxFrame;
					}
					
					// setColor replaces alpha too, which is why alpha is set afterwards.
					m_SpriteObj.m_SprData[0].setColor(color);
					m_SpriteObj.m_SprData[0].setAlpha(alpha);
					m_SpriteObj.m_SprData[0].setEnable(true);
					// Time advances after drawing. Once it reaches 1 s, it resets to 0 and the
					// controller stops.
					m_Frame += Time.deltaTime;
					if(m_Frame >= maxFrame)
					{
						m_Frame = 0;
						SpCont.stop();
					}
				}else
				{
					if(SpCont.getMode() == 0 || SpCont.getMode() == 2)
						m_SpriteObj.m_SprData[0].setEnable(false);
				}
			}
			
		}
	}
}
