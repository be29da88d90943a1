/*
 * Holds timing, chance and limit settings for switching AI parameter sets, together with exactly
 * four eAILevel entries.
 */
using UnityEngine;

[System.Serializable]
public struct SdtAITypeChange{
	public float m_ai_change_time;							// 上限切り替え時間
	public float m_ai_change_par;							// 上限切り替え確率
	public float m_ai_change_limit_time;					// 識別切り替えが制限される時間(行動分岐経過時間)
	public int m_ai_change_limit_hp;						// 識別切り替えが制限されるHP量(ダメージ判定)
	public eAILevel[] m_ai_type; 	// AI設定する回数で使うAIパラメータ
	public SdtAITypeChange(float time, float par, float limit_time, int limit_hp, eAILevel[] ai_type){
		m_ai_change_time = time;
		m_ai_change_par = par;
		m_ai_change_limit_time = limit_time;
		m_ai_change_limit_hp = limit_hp;
		// A fresh array keeps later edits to the caller's array from reaching this struct. ai_type
		// needs at least four entries, and any extras are ignored.
		m_ai_type = new eAILevel[4];
		for(int i = 0; i < 4; i++)m_ai_type[i] = ai_type[i];
	}
}
