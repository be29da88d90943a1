/*
 * Finds the point on an infinite line nearest a given point by projecting onto the normalized
 * direction; a zero direction returns linePt.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexMath
{
	
	/// <summary>
	/// 点pから直線する垂直な点の座標
	/// refer wiki
	/// </summary>
	public static Vector3 LinePointClosestPoint( Vector3 linePt ,  Vector3 direction ,   Vector3 point )
	{
		Vector3 lhs = point - linePt;
		direction.Normalize();
		float d = Vector3.Dot( lhs, direction );
		return linePt + d * direction;
	}
	
	
	public virtual void  Main (){}
}
