/*
 * Fires one shot per frame when a slot in state 1 began in the upper part of the screen, y at 45%
 * of the height or more. The shot flies horizontally along the camera ray through a fixed screen
 * point.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickShot : MonoBehaviour
{
	public GameObject shot;

	public Camera cam;

	private GameCon control;

	public virtual void Update()
	{
		bool endloop = true;
		Vector3 stpos = default(Vector3);
		bool isShot = default(bool);
		isShot = false;
		for (int i = 0; i < 4; i++)
		{
			if (GameCon.GetStatus(i) == 1)
			{
				stpos = GameCon.GetStartPos(i);
				if (stpos.y >= (float)Screen.height * 0.45f)
				{
					isShot = true;
					break;
				}
			}
		}
		if (!(isShot != endloop))
		{
			stpos.x = (float)Screen.width * 0.5f;
			stpos.y = (float)Screen.height * 0.15f;
			// The aim point is fixed at half the width and 15% of the height. The tapped position
			// is not used.
			Ray ray = cam.ViewportPointToRay(cam.ScreenToViewportPoint(stpos));
			Vector3 vc = default(Vector3);
			vc = ray.direction;
			// The y part is dropped without normalizing, so the speed is below 120 when the ray
			// points up or down.
			vc.y = 0f;
			vc *= 120f;
			GameObject obj = null;
			obj = (GameObject)UnityEngine.Object.Instantiate(shot, base.transform.position, Quaternion.identity);
			obj.rigidbody.velocity = vc;
		}
	}

	public virtual void Main()
	{
	}
}
