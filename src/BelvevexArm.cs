/*
 * A component whose Update and Main methods both do nothing.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexArm : MonoBehaviour {
	public virtual void Update(){
	}
	public virtual void Main(){
		return;
	}
}
