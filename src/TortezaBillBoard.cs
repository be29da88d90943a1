/*
 * Turns this object every frame so that its forward axis points away from the current camera, with
 * world up kept.
 */
using System;
using UnityEngine;

[Serializable]
public class TortezaBillBoard : MonoBehaviour
{
	public Camera m_camera;

	public virtual void Awake()
	{
		Init();
	}

	public virtual void Init()
	{
		// Falls back to the main camera only when none was assigned.
		if (!m_camera)
		{
			m_camera = Camera.mainCamera;
		}
	}

	public virtual void LateUpdate()
	{
		// Rotation comes from BelvevexGame.GetCurrentCamera(), not from m_camera.
		Vector3 toCamera = base.transform.position - BelvevexGame.GetCurrentCamera().transform.position;
		base.transform.rotation = Quaternion.LookRotation(toCamera, Vector3.up);
	}

	public virtual void Main()
	{
	}
}
