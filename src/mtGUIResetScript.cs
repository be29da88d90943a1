/*
 * Draws Back and Restart buttons in a column near the right edge of the screen; Back loads
 * m_PreGameName and Restart reloads m_SceneName. Button size and position are computed once in
 * Awake from screen fractions.
 */
using System;
using UnityEngine;

[Serializable]
public class mtGUIResetScript : MonoBehaviour
{
	public string m_SceneName;
	public string m_PreGameName;
	public Vector2 m_screenRelSize;
	protected Vector2 m_vecSize;
	protected Vector2 m_vecPos;

	public mtGUIResetScript()
	{
	}

	public virtual void Awake()
	{
		// A 1000x600 screen with fractions (0.2,0.1) gives 200x60 buttons at x = 1000 - 200 - 10 =
		// 790 and y = (600 - 120) / 3 = 160.
		this.m_vecSize.x = Screen.width * this.m_screenRelSize.x;
		this.m_vecSize.y = Screen.height * this.m_screenRelSize.y;
		this.m_vecPos.x = Screen.width - Screen.width * this.m_screenRelSize.x - 10f;
		this.m_vecPos.y = (Screen.height - this.m_vecSize.y * 2f) / 3f;
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// The area is five button heights tall, and the two buttons fill its top.
		GUILayout.BeginArea(new Rect(this.m_vecPos.x, this.m_vecPos.y, this.m_vecSize.x, this.m_vecSize.y * 5f));
		if (GUILayout.Button("Back", new GUILayoutOption[] { GUILayout.Height(this.m_vecSize.y) }))
		{
			Application.LoadLevel(this.m_PreGameName);
		}
		if (GUILayout.Button("Restart", new GUILayoutOption[] { GUILayout.Height(this.m_vecSize.y) }))
		{
			Application.LoadLevel(this.m_SceneName);
		}
		GUILayout.EndArea();
	}
}
