/*
 * Logs each contact point of collisions with objects on the StageCollider, StageWall or Stage
 * layers, prefixed by the layer that matched.
 */
using UnityEngine;

[System.Serializable]
public class hit_pos_test : MonoBehaviour {
	public virtual void Update () {
	}

	public virtual void OnCollisionEnter (Collision other) {
		foreach ( ContactPoint contact in other.contacts) {
			// NameToLayer returns -1 for an undefined layer name, so this test can never match in
			// that case.
			if(other.gameObject.layer == LayerMask.NameToLayer("StageCollider"))
				Debug.Log("Col" + contact.point);
			if(other.gameObject.layer == LayerMask.NameToLayer("StageWall"))
				Debug.Log("Wall" + contact.point);
			if(other.gameObject.layer == LayerMask.NameToLayer("Stage"))
				Debug.Log("Stage" + contact.point);
		}
	}
}
