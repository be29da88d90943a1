/*
 * Sets every camera in m_Camera to an orthographic size of 142 at Start. The aspect test assigns
 * 142 in both cases, so screen shape does not change the result.
 */
using UnityEngine;

[System.Serializable]
public class kyCamaraControl : MonoBehaviour {

	public Camera[] m_Camera;
	public kyCamaraControl()
	{
	
	}
    public virtual void Start()
    {
		float szsiz = 142;
		
		float width = Screen.width;
		float height = Screen.height;
		
		 // ターゲットアスペクト比から、現在のアスペクト比を割ることで、
		 // 対象領域のセット
		float change =(height/ width);
		if (change > 0.600939f) szsiz = 142;
		
		for (int i = 0;i<m_Camera.Length; i++){	
			m_Camera[i].orthographicSize=szsiz;
		}
    }
}
