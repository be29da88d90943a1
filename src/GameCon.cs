/*
 * Holds pointer state for up to five touches and two mouse buttons in static arrays. Init
 * allocates these arrays and must run before Calc or any getter. Calc reads Input and records the
 * start, current and end positions with a status: 0 idle, 1 began, 2 moving or held, 3 ended. The
 * getters return these values, or zero when the status does not fit.
 */
using System;
using UnityEngine;

[Serializable]
public class GameCon
{
	public static Vector3[] pointStart;

	public static Vector3[] pointNow;

	public static Vector3[] pointEnd;

	public static int[] pointStatus;

	public static void Init()
	{
		pointStart = new Vector3[5];
		pointNow = new Vector3[5];
		pointEnd = new Vector3[5];
		pointStatus = new int[5];
	}

	public static void Calc()
	{
		int i = default(int);
		int fcnt = default(int);
		fcnt = Input.touchCount;
		if (fcnt > 5)
		{
			fcnt = 5;
		}
		// Slots follow the touch order that Input reports this frame. Stationary and cancelled
		// touches fall to the last branch and read as idle. Slots at or beyond touchCount keep
		// their old values.
		for (i = 0; i < fcnt; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				pointStart[i] = Input.GetTouch(i).position;
				pointNow[i] = Input.GetTouch(i).position;
				pointEnd[i] = Input.GetTouch(i).position;
				pointStatus[i] = 1;
			}
			else if (Input.GetTouch(i).phase == TouchPhase.Moved)
			{
				pointNow[i] = Input.GetTouch(i).position;
				pointStatus[i] = 2;
			}
			else if (Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				pointEnd[i] = Input.GetTouch(i).position;
				pointStatus[i] = 3;
			}
			else
			{
				pointStatus[i] = 0;
			}
		}
		// This loop runs after the touch loop, so mouse buttons 0 and 1 overwrite slots 0 and 1.
		// With no button activity, those slots become 0 even if a touch had set them.
		for (i = 0; i < 2; i++)
		{
			if (Input.GetMouseButtonDown(i))
			{
				pointStart[i].x = Input.mousePosition.x;
				pointStart[i].y = Input.mousePosition.y;
				pointNow[i].x = Input.mousePosition.x;
				pointNow[i].y = Input.mousePosition.y;
				pointEnd[i].x = Input.mousePosition.x;
				pointEnd[i].y = Input.mousePosition.y;
				pointStatus[i] = 1;
			}
			else if (Input.GetMouseButton(i))
			{
				pointNow[i].x = Input.mousePosition.x;
				pointNow[i].y = Input.mousePosition.y;
				pointStatus[i] = 2;
			}
			else if (Input.GetMouseButtonUp(i))
			{
				pointNow[i].x = Input.mousePosition.x;
				pointNow[i].y = Input.mousePosition.y;
				pointEnd[i].x = Input.mousePosition.x;
				pointEnd[i].y = Input.mousePosition.y;
				pointStatus[i] = 3;
			}
			else
			{
				pointStatus[i] = 0;
			}
		}
	}

	public static int GetStatus(int no)
	{
		return pointStatus[no];
	}

	public static Vector3 GetStartPos(int no)
	{
		Vector3 result = default(Vector3);
		if (pointStatus[no] != 0)
		{
			result = pointStart[no];
		}
		return result;
	}

	public static Vector3 GetNowPos(int no)
	{
		Vector3 result = default(Vector3);
		if (pointStatus[no] != 0)
		{
			result = pointNow[no];
		}
		return result;
	}

	public static Vector3 GetEndPos(int no)
	{
		Vector3 result = default(Vector3);
		// An end position is returned only for ended or idle slots, so an idle slot gives its last
		// end point.
		if (pointStatus[no] == 0 || pointStatus[no] == 3)
		{
			result = pointEnd[no];
		}
		return result;
	}

	public static double GetLRVec(int no)
	{
		double result = default(double);
		if (pointStatus[no] == 2)
		{
			// This is the horizontal distance from the start in pixels; for example, start x 100
			// and now x 160 gives 60.
			result = pointNow[no].x - pointStart[no].x;
		}
		return result;
	}

	public static double GetUDVec(int no)
	{
		double result = default(double);
		if (pointStatus[no] == 2)
		{
			result = pointNow[no].y - pointStart[no].y;
		}
		return result;
	}

	public virtual void Main()
	{
	}
}
