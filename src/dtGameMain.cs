/*
 * Runs dtGameManager's static init on Start and calc every frame, and calls delete when Z is
 * pressed.
 */
using UnityEngine;

[System.Serializable]
public class dtGameMain : MonoBehaviour
{
	dtGameManager manager;
	
	public dtGameMain(){
	}
	
	public virtual void Start (){
		dtGameManager.init();
	}
	
	public virtual void Update (){
		dtGameManager.calc();
		//debug
		if(Input.GetKeyDown(KeyCode.Z)){
			dtGameManager.delete();
			Debug.Log("delete");
		}
	}
}
