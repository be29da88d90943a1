using UnityEngine;

/// <summary>
/// Button state machine: pressing starts mode 0 (press), and for m_ButtonType 0, releasing over the
/// button starts mode 1 (release).
/// </summary>
[System.Serializable]
public class kySpriteControlBase : MonoBehaviour {
	public int m_ButtonType;	// ボタンの種類
	
	
	
	private bool	m_bPlay;	// 再生中フラグ
	private int		m_nMode = 0;		// アニメーションモード
	private bool	m_bPush = false;	// アニメーション再生を開始するフラグ
	private bool	m_bPushDown = false;
	private bool	m_bPushUp = false;	// プッシュから、ボダン離しの動作をした
	private bool	m_bReverse = false;	// 逆再生　true
	private bool	m_bPushAndUp = false;	// 退避先に移動する場合は、ボタンが押された時に
	private bool	m_bReset = false;		// リセットを行う
	private bool	m_bHit = false;			// ボタン操作
	private bool	m_bUpWait = false;		// A release that came while the press animation played
	private kyAFData	m_ResetAfData;
	private kySpriteObj		SprObj;			// SpriteObj
	private kySprDataObj	SprDataObj;		// binaryアニメーションオブジェクト
	
	public kySpriteControlBase(){
   		m_ResetAfData = new kyAFData();
	}
	
	// Use this for initialization
	public virtual void Awake () {
		SprObj = (kySpriteObj)this.GetComponent(typeof(kySpriteObj));
		SprDataObj = (kySprDataObj)this.GetComponent(typeof(kySprDataObj));
		// Values written to sprites by reset(): hidden, at the origin, unscaled and white.
		m_ResetAfData.reset();		// 画面外の初期値をセットする。
	}
	
	
	// Update is called once per frame
	public virtual void Update () {
		// 再生中でない
		if((SprObj)&& m_bHit)
		{
			// Clicks are ignored until setHit(true) and while an animation is playing.
			if(!m_bPlay && SprObj.isHit(Input.mousePosition) && Input.GetButtonDown("Fire1"))
			{
				play(0);
				m_bPlay = true;
				m_bPush = true;		// プッシュから、離す動作の場合は、こちらをつかう
			}
		}

		
		if(SprDataObj && m_bHit)
		{
			if(!m_bPlay && Input.GetButtonDown("Fire1") && SprDataObj.isHit(Input.mousePosition))
			{
				play(0);
				m_bPlay = true;
				m_bPush = true;		// プッシュから、離す動作の場合は、こちらをつかう
				m_bPushDown = true;
			}
			// A release while the press animation (mode 0) plays is kept until it ends.
			if(m_bPlay && m_bPushDown && Input.GetButtonUp("Fire1"))
				m_bUpWait = true;
			// Push
			if(!m_bPlay && m_ButtonType == 0 && (Input.GetButtonUp("Fire1") || m_bUpWait))
			{
				// Releasing away from the button, or without a recorded press, requests a reset
				// instead of playing mode 1.
				if(SprDataObj.isHit(Input.mousePosition) && m_bPushDown)
				{
					play(1);
					m_bPlay = true;
					m_bPushUp = true;
				}else
					setReset(true);	// 初期値に戻す。	
				
				m_bPushDown = false;
				m_bUpWait = false;
			}
		}
	}
	
	//--------------
	public virtual bool isPlay(){
		// アニメーション再生中かどうかを判別する
		// Play = true, Stop = false
		return m_bPlay;
	}

	public virtual void play(int mode){
		// アニメーションを再生する
		m_bPlay = true;
		m_nMode = mode;
		m_bReverse = false;
	}
	
   public virtual void play(int mode, float deltaTime){
		// アニメーションを再生する
		m_bPlay = true;
		m_nMode = mode;
		m_bReverse = false;
		
		// Sets the elapsed time so playback can start partway through.
		if(SprDataObj && isPlay())
			SprDataObj.setDeltaTime(deltaTime);
	}
	
	public virtual void reverse(int mode){
		// アニメーションを逆再生する
		m_bPlay = true;
		m_nMode = mode;
		m_bReverse = true;
	}
	
	public virtual int getMode(){
		// アニメーション再生モードを取得する
		return m_nMode;
	}
	
	public virtual bool isReverse(){
		// 逆再生かどうかをチェック　false　順再生、true 逆再生
		return m_bReverse;
	}
	
	public virtual void setMode(int mode){
		// アニメーション再生モードを設定する
		m_nMode = mode;
	}

	/// <summary>
	/// Stopping clears the press flags but keeps the mode, which the fade scripts read afterwards.
	/// </summary>
	public virtual void stop(){
		// ストップ
		m_bPlay = false;
		m_bPush = false;
		m_bPushUp = false;
	}
	
	public virtual void setPush(bool push){
		// プッシュフラグを設定する
		m_bPush = push;
	}
	
	public virtual bool getPush(){
		// プッシュフラグを取得する
		return m_bPush;
	}
	
	public virtual bool getPushUp(){
		// ボタン離しフラグを取得する
		return m_bPushUp;
	}
	
	public virtual bool getPushAndUp(){
		return m_bPushAndUp;
	}
	
	public virtual void setReset(bool reset){
		// リセットフラグを設定する
		m_bReset = reset;
	}
	
	public virtual bool getReset(){
		// リセットフラグを取得する
		return m_bReset;
	}
	
	public virtual void setHit(bool hit){
		// Hitフラグを設定する
		m_bHit = hit;
	}
	
	public virtual bool getHit(){
		// Hitフラグを取得する
		return m_bHit;
	}
	
	public virtual void reset(){
		// kySpriteを初期値にする
		if(SprObj)
		{
			int i;
			for(i = 0; i < SprObj.m_SprData.Length; i++)
				SprObj.m_SprData[i].setAFData(m_ResetAfData);
		}
	}
       
    public virtual void setEnable(bool enable){
		// kySpriteを非表示にする
		if(SprObj)
		{
			int i;
			for(i = 0; i < SprObj.m_SprData.Length; i++)
				SprObj.m_SprData[i].setEnable(enable);
		}
		
		if(SprDataObj)
			SprDataObj.setEnable(enable);
	}
}
