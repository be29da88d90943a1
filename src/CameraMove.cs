/*
 * Places this object as a camera orbiting the player at an offset turned by pitch and yaw, and
 * turns the player's yaw to match. A sideways drag from a press that began in the lower right of
 * the screen changes the yaw. Pointer data comes from GameCon's static arrays, so GameCon.Init
 * must run first.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraMove : MonoBehaviour
{
	public GameObject player;

	public double rlen;

	public double rlen2;

	private double rotx;

	private double roty;

	private GameCon control;

	public CameraMove()
	{
		// This is the starting pitch in degrees. The clamp in Update keeps it within -15 to 30.
		rotx = 7.0;
	}

	public virtual void Update()
	{
		int no = default(int);
		no = -1;
		int i = 0;
		while (i < 4)
		{
			Vector3 stpos = GameCon.GetStartPos(i);
			// This skips idle slots and presses that started outside the region where x is over
			// 60% of the width and y is under 40% of the height; screen y grows upward. Only the
			// first slot that fits is used.
			if (GameCon.GetStatus(i) == 0 || (!(stpos.y < (float)Screen.height * 0.4f) || !(stpos.x > (float)Screen.width * 0.6f)))
			{
				i++;
				continue;
			}
			no = i;
			break;
		}
		if (no >= 0)
		{
			// GetLRVec is nonzero only in state 2. The drag is clamped to ±200 px and scaled by
			// 0.01, so a 350 px drag adds 2 degrees of yaw on each frame it is held.
			double dis = GameCon.GetLRVec(no);
			if (dis > 0.0)
			{
				if (dis > 200.0)
				{
					dis = 200.0;
				}
			}
			else if (dis < 0.0 && dis < -200.0)
			{
				dis = -200.0;
			}
			dis *= (double)0.01f;
			roty += dis;
		}
		if (rotx > 30.0)
		{
			rotx = 30.0;
		}
		else if (rotx < -15.0)
		{
			rotx = -15.0;
		}
		Quaternion qt = Quaternion.Euler((float)rotx, (float)roty, 0f);
		Vector3 vec = new Vector3(0f, (float)rlen2, (float)rlen);
		float qy = qt.eulerAngles.y;
		Vector3 eulerAngles = base.transform.eulerAngles;
		eulerAngles.y = qy;
		base.transform.eulerAngles = eulerAngles;
		float qx = qt.eulerAngles.x;
		Vector3 eulerAngles2 = base.transform.eulerAngles;
		eulerAngles2.x = qx;
		base.transform.eulerAngles = eulerAngles2;
		// The offset (0, rlen2, rlen) is turned by the same rotation, so the camera keeps its
		// distance from the player as it orbits.
		vec = qt * vec;
		float px = player.transform.position.x + vec.x;
		Vector3 position = base.transform.position;
		position.x = px;
		base.transform.position = position;
		float py = player.transform.position.y + vec.y;
		Vector3 position2 = base.transform.position;
		position2.y = py;
		base.transform.position = position2;
		float pz = player.transform.position.z + vec.z;
		Vector3 position3 = base.transform.position;
		position3.z = pz;
		base.transform.position = position3;
		float qy2 = qt.eulerAngles.y;
		Vector3 eulerAngles3 = player.transform.eulerAngles;
		eulerAngles3.y = qy2;
		player.transform.eulerAngles = eulerAngles3;
	}

	public virtual void Main()
	{
	}
}
