/*
 * Gatling shots use the base projectile behaviour unchanged.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexProjGatling : BelvevexProjBase {
	public override void Main(){
	}
}
