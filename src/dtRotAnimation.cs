/*
 * Each frame adds rot_vec times rot_speed (default 1) to the local Euler angles, so the spin rate
 * follows the frame rate.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dtRotAnimation : MonoBehaviour
{
    public double rot_speed;
    public Vector3 rot_vec;

    public dtRotAnimation()
    {
        rot_speed = 1f;
    }

    public virtual void Update()
    {
        transform.localEulerAngles = transform.localEulerAngles + rot_vec * (float)rot_speed;
    }
}
