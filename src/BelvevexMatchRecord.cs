using UnityEngine;

/// <summary>
/// マッチ記録クラス
/// </summary>
[System.Serializable]
public class BelvevexMatchRecord
{	
	public BelvevexMatchRecord()
	{
		// This starts above any real clear time, so any recorded time compares lower.
		m_clearTime		= 999999;	//あり得ない大きな数
	}
	
	public float	m_clearTime;//クリア速度
	public float	m_remainingHP;		//残りHP
	public int		m_retry;		//再挑戦回数
	
	public virtual void Main()
	{
	}
	
}
