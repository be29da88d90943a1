/*
 * Adds a two-sprite HUD indicator to BelvevexPad: Init shows m_kyBallSprite1 and hides
 * m_kyBallSprite2, and Run swaps them while m_bDown is set, leaving them untouched during the
 * balance game state. A sprite set to kyHudSprite.Num is skipped.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexTrackball : BelvevexPad {
	
	
	public kyHudSprite m_kyBallSprite1;
	public kyHudSprite m_kyBallSprite2;

	//----------------------------	
	public override void Init(){
		base.Init();
		
		var _vDelta = new Vector2();
		// Offset of m_vecCenter from the screen center with y flipped; Screen.width/2 is integer
		// division.
		_vDelta.x = m_vecCenter.x - Screen.width/2;
		_vDelta.y = -m_vecCenter.y + Screen.height/2;
		
		_vDelta = _vDelta *gGetBasisPoint()*2 / Screen.height;
		
		if(m_kyBallSprite1 != kyHudSprite.Num){ BelvevexGame.GetHUD().setSpriteEnable(m_kyBallSprite1, true);}
		if(m_kyBallSprite2 != kyHudSprite.Num){ BelvevexGame.GetHUD().setSpriteEnable(m_kyBallSprite2, false);}

	}

	//---------------------------
	public override void Run()
	{
		base.Run();
		// The else binds to the inner if, so in the balance state neither branch runs.
		if(BelvevexGame.GetState() != BelvevexGame.eGameState.balance)
			if(m_bDown)
			{
				if(m_kyBallSprite1 != kyHudSprite.Num){ BelvevexGame.GetHUD().setSpriteEnable(m_kyBallSprite1, false);}
				if(m_kyBallSprite2 != kyHudSprite.Num){ BelvevexGame.GetHUD().setSpriteEnable(m_kyBallSprite2, true);}
			}
			else
			{
				if(m_kyBallSprite1 != kyHudSprite.Num){ BelvevexGame.GetHUD().setSpriteEnable(m_kyBallSprite1, true);}
				if(m_kyBallSprite2 != kyHudSprite.Num){ BelvevexGame.GetHUD().setSpriteEnable(m_kyBallSprite2, false);}
			}
	}

	public override void Main(){
		return;
	}
}
