/*
 * Fades a single kyPackSprObj by writing colour and alpha into its frame record while the
 * kySpriteControlBase on this object plays. The length comes from m_FadeTime and the peak from
 * m_TargetAlpha, and both can be set before play. Modes 0 to 3 fade between 0 and the target, in
 * white (0, 1) or black (2, 3). Modes 4 and 5 move between the target and full opacity. Time still
 * advances while the game is paused, and m_Alpha holds the last alpha written.
 */
using UnityEngine;

[System.Serializable]
public class kySprFade2 : MonoBehaviour {

	public kyPackSprObj m_SpriteObj;
	public float m_Frame;
	public kyAFData[] m_AFData;					// Animationデーター
	
	public float	m_TargetAlpha;
	public float	m_FadeTime;
	public float	m_Alpha;

	public virtual void Awake()
	{
		m_SpriteObj.setAFData(m_AFData[0]);
		setZPosition(-50);
		// Awake overrides any inspector values for target alpha, fade time and current alpha.
		m_TargetAlpha = 1;
		m_FadeTime = 1;
		m_Alpha = 0;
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
					float maxFrame = m_FadeTime;		// Fadeするまでの時間
					Color color = Color.black;
					
					int i = SpCont.getMode();
					if(i == 0)
					{
						alpha = m_TargetAlpha * (maxFrame - m_Frame) / maxFrame;
						color = Color.white;
					}
					else if(i == 1)
					{
						alpha = m_TargetAlpha * m_Frame / maxFrame;
						color = Color.white;
					}
					else if(i == 2)
					{
						alpha = m_TargetAlpha * (maxFrame - m_Frame) / maxFrame;
					}
					else if(i == 3)
					{
						alpha = m_TargetAlpha * m_Frame / maxFrame;
					}else if(i == 4)	// Alpha指定→消去
					{
						// Mode 4 falls from 1 and stops at the target. With target 0.3 and time 1,
						// m_Frame 0.5 gives 0.5, while m_Frame 0.8 gives 0.2, raised to 0.3.
						alpha = 1 * (maxFrame - m_Frame) / maxFrame;
						if(alpha < m_TargetAlpha)
							alpha = m_TargetAlpha;
						color = Color.white;
					}else if(i == 5)	// Alpha指定→追加
					{
						// Mode 5 rises from the target and is capped at 1: with target 0.3,
						// m_Frame 0.5 gives 0.8.
						alpha = m_TargetAlpha + 1 * m_Frame / maxFrame;
						if(alpha > 1)
							alpha = 1;
						color = Color.white;
					}
					
					// Colour comes first, because assigning it also replaces alpha.
					m_SpriteObj.getAFData().m_Color = color;
					m_SpriteObj.getAFData().m_Color.a = alpha;
					m_SpriteObj.getAFData().m_Enable = true;
					m_Frame += getDeltaTime();
					m_Alpha = alpha;
					if(m_Frame >= maxFrame)
					{
						m_Frame = 0;
						SpCont.stop();
					}
				}else
				{
					// Modes 0 and 2 fade out, so the sprite is hidden once play stops; other modes
					// leave it shown.
					if(SpCont.getMode() == 0 || SpCont.getMode() == 2)
						m_SpriteObj.getAFData().m_Enable = false;
				}
			}
			
		}
	}
	
	public virtual void setZPosition(int z){
		Vector3 position = m_SpriteObj.transform.localPosition;
		position.z = z;
		m_SpriteObj.transform.localPosition = position;
	}
	
   public virtual void setTargetAlpha(float alpha){
		m_TargetAlpha = alpha;
	}
	
   public virtual void setFadeTime(float time){
		m_FadeTime = time;
	}
	
   public virtual  float  getDeltaTime (){
		float deltaTime;
		// A timeScale of 0 still steps a fixed 0.0333 s, so fades finish while the game is paused.
		if(Time.timeScale > 0)
			deltaTime = Time.deltaTime;
		else
			deltaTime = 0.0333f;
		
		return deltaTime;
	}
}
