/*
 * Each GUI frame rewrites the attached GUIText with a heading, then adds one line per current
 * touch showing the GUI manager's locked ID for that index.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexDebugLog : MonoBehaviour
{
	public BelvevexGUIManager	m_GUIManager;


	public virtual void  OnGUI ()
	{
		guiText.text = "Use Touch";
		BelvevexInput.BelvevexTouch[]		touches = BelvevexInput.GetTouches();
		for(int i=0; i<touches.Length; i++)		guiText.text += "\n" + m_GUIManager.GetLockedID(i);
	}


	public virtual void  Main (){}
}
