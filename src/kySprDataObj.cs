/*
 * Loads keyframe tables from binary assets and plays them with the kySpriteControlBase on the same
 * object. Each frame goes to either kySpriteData entries or kyPackSprObj objects, one per sprite.
 * Awake decodes all frames into a flat array indexed sprite * m_Frame + frame. Update advances
 * elapsed time only while the controller plays in mode m_Mode, stepping forward or backward, and
 * runs a separate alpha fade for modes of 100 and above. Start resets the controller and the packs
 * and hides the packs until the first played frame.
 */
using UnityEngine;

[System.Serializable]
public class kySprDataObj : MonoBehaviour {
	// アニメーションScript
	
	// スプライトデータの取得
	public kySpriteObj m_SpriteObj;
	// アニメーションデータの取得
	public TextAsset[] m_BinaryData;	// Binaryデータ
	public int	m_Mode;					// アニメーション遷移モード
	public bool	m_bPack;				// Pack Sprite
	public kyPackSprObj[]	m_PackList;	// Pack
	public int	m_HitIndex = 0;			// Hitに使用するIndex番号
	public bool m_bNo_Pause;
	
	
	private float m_Delta;						// 経過時間
	private kyAFData[] m_AFData;					// Animationデーター
	private int m_SpriteNum;					// Sprite数
	private int m_Frame;
	private kySpriteControlBase SpCont;
    
	// Use this for initialization
   public virtual void Awake (){
		if(m_BinaryData == null)
			return;
		
		int offset = 0;
		m_SpriteNum = m_BinaryData.Length;

		// 全フレーム数
		m_Frame = (int)System.BitConverter.ToUInt32(m_BinaryData[0].bytes,offset); 
		offset += 4;

		// Sprite幅
		int SprWidth = (int)System.BitConverter.ToUInt32(m_BinaryData[0].bytes,offset);
		offset += 4;
		
		// Sprite高さ
		int SprHeight = (int)System.BitConverter.ToUInt32(m_BinaryData[0].bytes,offset);
		offset += 4;
		
		// Object幅
		int ObjWidth = System.BitConverter.ToInt16(m_BinaryData[0].bytes,offset);
		offset += 2;
		
		// Object高さ
		int ObjHeight = System.BitConverter.ToInt16(m_BinaryData[0].bytes,offset);
		
		
		m_AFData = new kyAFData[m_SpriteNum * m_Frame];
		for(int i = 0; i < m_SpriteNum; i++)
		{
			// Binaryの解析
			offset = 16;		// Headerサイズ分ずらす
			for(int j = 0; j < m_Frame; j++)
			{
				kyAFData AFData = new kyAFData();
				int index =0;
				byte[] byteData = m_BinaryData[i].bytes;
				AFData.m_Pos.x = System.BitConverter.ToSingle(byteData,offset + index);
				index +=4;
				AFData.m_Pos.y = System.BitConverter.ToSingle(byteData,offset + index);
				index +=8;	// XYとその拡張データ分ずらす
				
				// Positions are shifted by half the object size; with ObjWidth 480, an x of 240
				// becomes 0.
				AFData.m_Pos.x -= (ObjWidth/2f);		// 座標軸を画面左上から調整する
				AFData.m_Pos.y -= (ObjHeight/2f);	// 画面上の座標で配置したものを、座標軸を左上から中央に補正する
		
				// Scale is stored as a percentage, so 150 becomes 1.5.
				AFData.m_Scale.x = System.BitConverter.ToSingle(byteData,offset + index)  / 100;		// X拡大率
				index +=4;
				AFData.m_Scale.y = System.BitConverter.ToSingle(byteData,offset + index) / 100;		// Y拡大率
				index +=8;
				index +=8;									// 反転と拡張データをずらす
				AFData.m_Angle = System.BitConverter.ToSingle(byteData,offset + index);				// 角度
				index +=4;
				
				// Colour bytes are also percentages: 100 gives 1.0 and 255 gives 2.55.
				int col = byteData[offset + index];			// カラー
				AFData.m_Color.r = (float)col/100;
				index +=1;
				col = byteData[offset + index];
				AFData.m_Color.g = (float)col/100;
				index +=1;
				col = byteData[offset + index];
				AFData.m_Color.b = (float)col/100;;
				index +=1;
				col = byteData[offset + index];
				AFData.m_Color.a = (float)col/100;
				// Alphas below 0.1 become 0, which kyPackSprObj.calc treats as hidden.
				if(AFData.m_Color.a < 0.1f)	// アルファカット
					AFData.m_Color.a = 0;
				index +=1;
				
				int flag = byteData[offset + index];			// 非表示フラグ
				if(flag == 0)
					AFData.m_Enable = false;
				else
					AFData.m_Enable = true;
				
				
				m_AFData[i * m_Frame + j] = AFData;
				
				offset += 48;
			}
		}
	}

	// アニメーション再生処理
   public virtual void Start (){
		SpCont = (kySpriteControlBase)this.GetComponent(typeof(kySpriteControlBase));
		SpCont.reset();
		
		if(m_bPack)
		{
			int i = 0;
			for(i = 0; i < m_SpriteNum; i++)
				m_PackList[i].reset();
		}
		
		// The packs stay hidden until Update sees m_Delta at 0 during play.
		setEnable(false);	// 0番目のフレームは排他処理。
	}
	
   public virtual void Update (){
		int i;
		
		
		if(m_BinaryData == null)
			return;
		
		if(SpCont.isPlay() && SpCont.getMode() == m_Mode)
		{
			// m_Delta is 0 only when a play starts or after the previous one finished, so this is
			// where the sprites appear.
			if(m_Delta == 0)
				setEnable(true);
			
   			m_Delta += getDeltaTime();
   			int frame = 0;
   			if(!SpCont.isReverse())
   			{//順再生
   				// Frames step every 0.0333 s, so 0.1 s gives frame 3. Past the last frame, time
   				// resets, the last frame is held and the controller stops.
   				frame = (int)(m_Delta / 0.0333f); 
   				if(frame >= m_Frame){
   					m_Delta = 0;
   					frame = m_Frame -1;
   					SpCont.stop();
   				}
				
				
				if(!m_bPack)
				{
					for(i = 0; i < m_SpriteNum; i++){
			   			m_SpriteObj.m_SprData[i].setAFData(m_AFData[m_Frame * i + frame]);
			   		}
				}
				else
				{
					for(i = 0; i < m_SpriteNum; i++){
			   			m_PackList[i].setAFData(m_AFData[m_Frame * i + frame]);
			   		}
				}
	   			
		   	}
		   	else
		   	{//逆再生
		   		// Reverse play counts down from the last frame: with 10 frames and m_Delta 0.1,
		   		// frame = 9 - 3 = 6.
		   		frame = (int)(m_Delta / 0.0333f);
				frame = m_Frame -1 - frame;
				if(frame < 0){
   					m_Delta = 0;
   					frame = 0;
   					SpCont.stop();
   				}

				if(!m_bPack)
				{
					for(i = 0; i < m_SpriteNum; i++){
			   			m_SpriteObj.m_SprData[i].setAFData(m_AFData[m_Frame * i + frame]);
			   		}
				}
				else
				{
					for(i = 0; i < m_SpriteNum; i++){
			   			m_PackList[i].setAFData(m_AFData[m_Frame * i + frame]);
			   		}
				}
   			}
   		}
		// Here alpha counts 0.0333 s steps up to 5. Mode 100 fades from 0 to 1, and any other mode
		// of 100 or more fades from 1 to 0. At m_Delta 0.0666, alpha is about 2, so mode 100 gives
		// 0.4. At alpha 0, each pack first gets its frame 0.
		if(SpCont.isPlay() && SpCont.getMode() >= 100)
		{
			if(m_Delta == 0)
				setEnable(true);
			
   			float alpha = m_Delta / 0.0333f; 
   			
   			if(alpha == 0)
   			{
   				for(i = 0; i < m_SpriteNum; i++)
		   			m_PackList[i].setAFData(m_AFData[m_Frame * i + 0]);
   			}
   			
   			if(alpha >= 5)
   			{
   				m_Delta = 0;
   				alpha = 5;
   				SpCont.stop();
   			}else
   				m_Delta += getDeltaTime();

   			if(SpCont.getMode() == 100){//増加　
   				alpha = alpha/5;
   			}else{		//減少	
   				alpha = (5-alpha)/5;
   			}
			for(i = 0; i < m_SpriteNum; i++)
	   			m_PackList[i].setAlpha(alpha);
		}
		
		// Only an object with m_Mode 0 consumes the reset flag, and clearing it makes the packs
		// reset once.
		if(SpCont.getReset() && m_Mode == 0)
		{//リセット
			for( i = 0; i < m_PackList.Length; i ++)
			{
				m_PackList[i].reset();
			}
			SpCont.setReset(false);
		}
   }
   
   private  float  getDeltaTime (){
		float deltaTime;
		// With m_bNo_Pause, a timeScale of 0 still advances a fixed 0.0333 s, so the animation
		// keeps moving while the game is paused.
		if(m_bNo_Pause)
		{
			if(Time.timeScale > 0)
				deltaTime = Time.deltaTime;
			else
				deltaTime = 0.0333f;
		}else
			deltaTime = Time.deltaTime;
		
		return deltaTime;
	}
	
	//-----------------------
	public virtual kyAFData getAFData(int index){
		if(m_bPack)
			return m_PackList[index].getAFData();
		
		return m_SpriteObj.m_SprData[index].getAFData();
	}
	
	public virtual void  setEnable (  bool flag  ){
		int i;
		// This always acts on m_PackList, whatever m_bPack is.
		for(i = 0; i < m_PackList.Length; i ++)
			m_PackList[i].setEnable(flag);
	}
	
   public virtual bool isHit(Vector3 position){
   		// kyPackSprObj Hit Check
   		bool _bHit = false;

   		// Outside pack mode this never reports a hit, and in pack mode only the entry at
   		// m_HitIndex is tested.
   		if(m_bPack)
   			_bHit = m_PackList[m_HitIndex].isHit(position);

   		return _bHit;
   }
   
   public virtual void setDeltaTime(float deltaTime){
		// Sets elapsed time directly, so play can start partway through. A nonzero value also
		// skips the show-on-start step in Update.
		m_Delta = deltaTime;
   }
}
