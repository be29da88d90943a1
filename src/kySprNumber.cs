/*
 * Shows one digit by enabling the m_SpriteObj entry at index m_Value % 10 and disabling all the
 * others. Update redraws only when the value changed and m_Enable is set, and a negative value
 * leaves every digit hidden. The styling methods act on the entry for the current value, but
 * setPosition always moves entry 0.
 */
using UnityEngine;

[System.Serializable]
public class kySprNumber : MonoBehaviour {
	
	public kyPackSprObj[]	m_SpriteObj;		// 画像
	public int m_Value;
	private int m_ValueOld;
	public bool m_Enable;
	
   public virtual void Awake (){
		if(m_SpriteObj == null)
		{
			Debug.Log("Error SpriteObj missing!");
		}else{
			int i;
			for(i = 0; i < m_SpriteObj.Length; i ++)
			{
				m_SpriteObj[i].setEnable(false);
			}
			m_Value = 0;
			// -1 differs from the starting value 0, so the first enabled Update draws.
			m_ValueOld = -1;
		}

	}

   public virtual void Update (){
   		if(m_ValueOld == m_Value || !m_Enable)
   			return; 
   		
		int i;
		for(i = 0; i < m_SpriteObj.Length; i ++)
		{
			m_SpriteObj[i].setEnable(false);
		}
		if(m_Value < 0)
			return;
		
		// Only the last decimal digit shows: 47 enables entry 7.
		m_SpriteObj[m_Value % 10].setEnable(true);
		// This is stored only after drawing, so a negative value is checked again on every frame.
		m_ValueOld = m_Value;
   }
   
	public virtual void setAFData(kyAFData data){
		m_SpriteObj[m_Value % 10].setAFData(data);
	}
	
	public virtual void copyAFData(kyAFData data){
		m_SpriteObj[m_Value % 10].setAFData(data);
	}
	
	public virtual void setPosition(Vector2 pos){
		m_SpriteObj[0].setPosition(pos);
	}
	
	public virtual void setValue(int nValue){
		m_Value = nValue;
	}
	
	public virtual void setEnable(bool flag){
		m_Enable = flag;
		int i;
		for(i = 0; i < m_SpriteObj.Length; i ++)
		{
			m_SpriteObj[i].setEnable(false);
		}
		if(flag && m_Value >= 0)
			m_SpriteObj[m_Value % 10].setEnable(true);
	}
	
	public virtual void setColor(Color col){
		m_SpriteObj[m_Value % 10].m_UIButton.Color = col;
	}
	
	public virtual void resetColor(){
		// 色をリセットする
		int i = 0;
		for(i = 0; i < m_SpriteObj.Length; i ++){
			m_SpriteObj[i].m_UIButton.Color = Color.white;
		}
	}
}
