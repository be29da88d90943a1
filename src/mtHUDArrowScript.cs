/*
 * Stores a radius and a rotation; SetRotation only records the angle, and Update and OnGUI do
 * nothing with it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class mtHUDArrowScript : MonoBehaviour
{
    public float m_radius;
    public float m_rotation;

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
    }

    public virtual void SetRotation(float rot)
    {
        m_rotation = rot;
    }

    public virtual void Main()
    {
    }
}
