/*
 * Positions and tints one UIButton sprite, plus an optional SpriteText, from a frame record, and
 * tests whether a mouse position falls inside it. Its final position is its own offset plus the
 * frame's offset plus each parent's getPosition, taken recursively. calc writes that position,
 * scale, angle and colour to the Transform in Start and then every LateUpdate, unless m_bNoMove is
 * set. Start caches the Transform that calc needs, so m_UIButton must be assigned before the
 * object first draws.
 */
using UnityEngine;

[System.Serializable]
public class kyPackSprObj : MonoBehaviour {

	public UIButton m_UIButton;			// UIButton.
	public Vector2 m_Pos;				// Position.
	public bool m_bNoMove = false;		// No Move.
	/// <summary>
	/// The frame record this object displays; setAFData copies into it, so the caller's instance is
	/// never held.
	/// </summary>
	public kyAFData m_AFData = new kyAFData();
	public SpriteText	m_Text;
	private Transform trans;
	public kyPackSprObj	m_Parent;
	
	// Use this for initialization
   public virtual void Start(){
		if(!m_UIButton)
   			Debug.LogError("m_UIButton is Null.");
   		else{
	   		trans = (Transform)this.GetComponent(typeof(Transform));
	   		calc();
			
			// The text starts fully transparent, and calc later gives it the frame colour, alpha
			// included.
			if(m_Text){
				Color textColor = m_Text.Color;
				textColor.a = 0;
				m_Text.Color = textColor;
			}
		}
	}

   public virtual void LateUpdate(){
		if(m_bNoMove) return;
		
   		calc();
	}
	
	//-----------------------
   public virtual void setAFData(kyAFData data){
		m_AFData.copy(data);
	}

   public virtual kyAFData getAFData(){
		return m_AFData;
	}

   public virtual Vector2 getPosition(){
		Vector2 pos = default (Vector2);
		pos = m_Pos;
		pos += m_AFData.m_Pos;
		// The recursion walks the whole m_Parent chain, so nested packs add every ancestor's
		// offset.
		if(m_Parent)
			pos += m_Parent.getPosition();
		return pos;
	}
	
   public virtual void reset(){
		m_AFData.reset();
	}
	
   public virtual void setEnable(bool flag){
		m_AFData.m_Enable = flag;
		this.gameObject.active = m_AFData.m_Enable;
		
		if(m_Text)
			m_Text.Hide(!flag);
	}
	
   public virtual void setPosition(Vector2 pos){
		m_Pos = pos;
	}
	
   public virtual void setSize(int width,int height){
		m_UIButton.SetSize(width, height);
	}
	
   public virtual void setAlpha(float alpha){
		m_AFData.m_Color.a = alpha;
	}
   
   public virtual  void  calc(){
   		// Hide.
   		if(m_AFData.m_Color.a == 0 || !m_AFData.m_Enable)
			m_UIButton.Hide(true);
		else
			m_UIButton.Hide(false);

		// For Enable.
		if(!m_AFData.m_Enable) return;
		
   		Vector2 pos = default (Vector2);
   		pos += getPosition();
   		// Y is negated, so a positive frame y moves the sprite down on screen; z is kept as it
   		// was.
   		trans.position = new Vector3(pos.x, -pos.y, trans.position.z);
   		trans.localScale = new Vector3(m_AFData.m_Scale.x, m_AFData.m_Scale.y, 1);
   		// An angle of 0 leaves the current rotation untouched rather than setting it back to zero.
   		if(m_AFData.m_Angle != 0)
   			trans.eulerAngles = new Vector3(0, 0, -m_AFData.m_Angle);
   		m_UIButton.Color = m_AFData.m_Color;
   		
   		if(m_Text)
   			m_Text.Color = m_AFData.m_Color;
   }
   
   public virtual bool isHit(Vector3 position){
   		// kyPackSprObj Hit Check
   		bool _bHit = false;
   		
   		Vector2 pos = default (Vector2);
		pos.x = position.x / Screen.width;
		pos.y = position.y / Screen.height ;
		float width = Screen.width;
		float height =  Screen.height;
		
		// The mouse is normalized to 0..1, centred, and scaled into getPosition units, with the x
		// factor chosen by aspect ratio. Example on 800x600: 600/800 = 0.75 is above the
		// threshold, so mouse x 600 gives (0.75 - 0.5) * 426 = 106.5.
		if(0.600939f < height/width)	//Width
			pos.x = (pos.x - 0.5f) * 426;
		else							//Height
			pos.x = (pos.x - 0.5f) * 478;
			
		// Input.mousePosition grows upward, so y is flipped: mouse y 150 on that screen gives
		// -(0.25 - 0.5) * 284 = 71.
		pos.y = -(pos.y - 0.5f ) * 142 * 2;  

   		Vector2 objPosition = default (Vector2);
		int buttonWidth = 0;
		int buttonHeight = 0;
		objPosition = getPosition();
		buttonWidth = (int)m_UIButton.width;
		buttonHeight = (int)m_UIButton.height;
		// The edges are exclusive, and integer halving drops half a unit on odd sizes.
		if((pos.x > objPosition.x - buttonWidth/2) &&
			(pos.x < objPosition.x + buttonWidth/2) &&
			(pos.y > objPosition.y - buttonHeight/2) &&
			(pos.y < objPosition.y + buttonHeight/2)){
			_bHit = true;
		}
   		
   		return _bHit;
   }
   
   public virtual void setZPosition(int z){
   		// The Transform is fetched again here so this works even before Start has cached it.
   		trans = (Transform)this.GetComponent(typeof(Transform));
   		Vector3 position = trans.position;
   		position.z = z;
   		trans.position = position;
   }
}
