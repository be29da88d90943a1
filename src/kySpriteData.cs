/*
 * Holds per-sprite animation state. kyAFData is one frame's position, visibility, angle, scale and
 * colour. kySpriteData wraps one private kyAFData together with a texture and an optional parent.
 * Setters change single fields in place, setAFData copies a whole frame, and getPosition adds each
 * ancestor's position up the m_Parent chain.
 */
using UnityEngine;


[System.Serializable]
public class kyAFData {
	public Vector2 		m_Pos;			// 座標
	public bool 		m_Enable;		// 表示フラグ
	public float 		m_Angle;		// 角度
	public Vector2 		m_Scale;		// 拡大率
	public Color 		m_Color;		// 色
	
	/// <summary>
	/// A new record is visible, while reset hides it; both give unit scale and white.
	/// </summary>
	public kyAFData(){
		m_Pos = new Vector2(0, 0);
		m_Enable = true;
		m_Scale = new Vector2(1, 1);
		m_Color = Color.white;
	}
	
	public virtual void reset(){
		m_Pos = new Vector2(0, 0);
		m_Enable = false;
		m_Angle = 0;
		m_Scale = new Vector2(1, 1);
		m_Color = Color.white;
	}
	
	public virtual void copy(kyAFData data){
		// アニメーションデータのコピーを行う
		m_Pos = data.m_Pos;
		m_Enable = data.m_Enable;
		m_Angle = data.m_Angle;
		m_Scale = data.m_Scale;
		m_Color = data.m_Color;
	}
}

[System.Serializable]
public class kySpriteData {
	public Texture		m_Texture;		// テクスチャ
	/// <summary>
	/// Private, so the whole record is only replaced by copying through setAFData.
	/// </summary>
	private kyAFData	m_AFData;		// アニメーションデーター
	public kySpriteData	m_Parent;		// Spriteデータの親

	public kySpriteData(){
		m_AFData = new kyAFData();
		
	}
	//--------
	public virtual Texture getTexture(){
		// テクスチャの取得
		return m_Texture;
	}
	
	//--------
	public virtual  Vector2 getPosition() {
		// テクスチャの座標の取得
		Vector2 pos = default (Vector2);
		pos = m_AFData.m_Pos;
		if(m_Parent != null)
			pos += m_Parent.getPosition();
		return pos;
	}
	
	public virtual  float getAngle() {
		// テクスチャの角度の取得
		return m_AFData.m_Angle;
	}
	
	public virtual Vector2 getScale(){
		// テクスチャの拡大率の取得
		return m_AFData.m_Scale;
	}
	
	public virtual bool getEnable()
	{
		return m_AFData.m_Enable;
	}

	public virtual Color getColor(){
		return m_AFData.m_Color;
	}
	
	public virtual float getAlpha(){
		return m_AFData.m_Color.a;
	}

	public virtual kyAFData getAFData()
	{
		// Returns the live record, so changes made through it show up in later getter calls.
		return m_AFData;
	}
	
	//--------
	public virtual void setPosition(Vector2 pos) {
		// テクスチャの座標を設定する
		m_AFData.m_Pos = pos;
	}
	
	public virtual void setAngle(float angle) {
		// テクスチャの角度を設定する
		m_AFData.m_Angle = angle;
	}
	
	public virtual void setEnable(bool enable)
	{
		m_AFData.m_Enable = enable;
	}
	
	public virtual void setScale(Vector2 scale){
		m_AFData.m_Scale = scale;
	}
	
	public virtual void setColor(Color color){
		// This also replaces alpha, so callers that need a specific alpha set it afterwards.
		m_AFData.m_Color = color;
	}
	
	public virtual void setAlpha(float alpha){
		m_AFData.m_Color.a = alpha;
	}

	
	public virtual void setAFData(kyAFData data)
	{
		copyAFData(data);
	}

	public virtual void copyAFData(kyAFData data)
	{
		m_AFData.copy(data);
	}
	
	public virtual void setParent(kySpriteData parent){
		m_Parent = parent;
	}
}
