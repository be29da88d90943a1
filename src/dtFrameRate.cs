/*
 * Sets Application.targetFrameRate to fps, which is 30 unless changed, on Awake.
 */
using UnityEngine;

[System.Serializable]
public class dtFrameRate : MonoBehaviour
{
	public int fps;
	
	public dtFrameRate(){
		fps = 30;
	}
	
	public virtual void Update (){
	}
	
	public virtual void Awake(){
		Application.targetFrameRate = fps;
	}
	
}
