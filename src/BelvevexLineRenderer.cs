/*
 * Inherits the billboard quad and camera facing; its own Update does nothing.
 */
using System;
using UnityEngine;
using Boo.Lang; 

[Serializable]
public class BelvevexLineRenderer : BelvevexBillboard
{
    //! 更新
    public virtual void Update ()
    {
    	
    }
	
	//! メイン
	public override void Main() {}
}
