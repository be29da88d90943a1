/*
 * Draws a set of kySpriteData textures through the immediate-mode GUI and tests mouse hits against
 * the first one. Each enabled sprite is centred on its own position plus m_Pos plus the parent's
 * m_Pos, measured from the screen centre. It is then rotated and scaled around that point and
 * drawn with its colour and m_Depth.
 */
using UnityEngine;

[System.Serializable]
public class kySpriteObj : MonoBehaviour {
	// キャラクター管理オブジェクト
	public kySpriteData[] m_SprData;	// スプライトデータの取得
	public int m_Depth;					// 奥行き
	public Vector2	m_Pos;				// 中心点
	public kySpriteObj	m_Parent;		// 親キャラ
	
	// Use this for initialization
   public virtual void Awake (){
		if (m_SprData == null){
			Debug.LogError("Assign a Texture in the inspector.");
			return;
		}
		
	}

	public virtual void OnGUI () {
		if (m_SprData == null){
			Debug.LogError("Assign a Texture in the inspector.");
			return;
		}
		
		int j;
		for(j = 0; j < m_SprData.Length; j++)
		{
			if(!m_SprData[j].getEnable())
			{
				continue;
			}
				
			Rect rect = new Rect();	
			Vector2 pos = new Vector2();	
			pos = m_SprData[j].getPosition();
			pos += m_Pos;
			// Only the direct parent's m_Pos is added, not the positions of further ancestors.
			if(m_Parent)
				pos += m_Parent.m_Pos;
				
			rect.width = m_SprData[j].getTexture().width;
			rect.height = m_SprData[j].getTexture().height;
			// Example: on an 800x600 screen, a 64x32 texture at (10, 20) gives a rect at (378,
			// 304).
			rect.x = pos.x + Screen.width/2 - rect.width/2;
			rect.y = pos.y + Screen.height/2 - rect.height/2;
			
			// The matrix is reset for each sprite, so rotation and scale from the previous sprite
			// don't carry over.
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, Vector3.one * 1f);
			Vector2 pivot = new Vector2(pos.x+ Screen.width/2 , pos.y+ Screen.height/2);
			GUIUtility.RotateAroundPivot(m_SprData[j].getAngle(), pivot);
			Vector2 scale = m_SprData[j].getScale();
			// A zero scale skips drawing, and the next sprite's matrix reset clears the rotation
			// already applied.
			if(scale.x == 0 || scale.y == 0)
				continue;
			GUIUtility.ScaleAroundPivot(scale, pivot);
			GUI.color = m_SprData[j].getColor();
			GUI.depth = m_Depth;
			GUI.DrawTexture(rect, m_SprData[j].getTexture());
			
		}
			
	}
	
	public virtual bool isHit(Vector3 position){
   		// kySpriteObj Hit Check
   		bool _bHit = false;
   		Vector2 pos = default (Vector2);
		pos.x = position.x;
		pos.y = position.y;
		// Mouse y grows upward and GUI y downward, so y is flipped while both axes are centred:
		// mouse (500, 200) on 800x600 becomes (100, 100).
		pos.x = pos.x - Screen.width / 2 ;		// mouseをスクリーン座標に直す
		pos.y = Screen.height / 2 - pos.y ;		// ☆HIT矩形を中央を[0,0]として判定する

   		Vector2 objPosition = default (Vector2);
		int width = 0;
		int height = 0;
		// Only sprite 0's position and texture size form the hit box, whether or not that sprite
		// is visible.
		objPosition = m_SprData[0].getPosition();
		width = m_SprData[0].getTexture().width;
		height = m_SprData[0].getTexture().height;
		objPosition += m_Pos;
		if(m_Parent)
			objPosition += m_Parent.m_Pos;
		
		if(pos.x > objPosition.x - width/2 &&
			pos.x < objPosition.x + width/2 &&
			pos.y > objPosition.y - height/2 &&
			pos.y < objPosition.y + height/2){
			_bHit = true;
		}
   		
   		return _bHit;
    }
}
