/*
 * Stores two RGB colours, given as 0 to 255 integers, as floats from 0 to 1.
 */
using UnityEngine;

[System.Serializable]
public struct SdtAITypeColor{
	public float m_red1;
	public float m_green1;
	public float m_blue1;
	public float m_red2;
	public float m_green2;
	public float m_blue2;

	public SdtAITypeColor(int r1, int g1, int b1, int r2, int g2, int b2){

		// Dividing by 255f forces float division, so 51 becomes 0.2. Inputs are not clamped.
		m_red1 = r1/255f;
		m_green1 = g1/255f;
		m_blue1 = b1/255f;
		m_red2 = r2/255f;
		m_green2 = g2/255f;
		m_blue2 = b2/255f;
	}
}
